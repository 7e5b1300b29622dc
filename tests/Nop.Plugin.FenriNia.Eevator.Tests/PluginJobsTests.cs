/*
 * Integration tests that start the whole host for each test on a fresh SQLite file through
 * HostFactory, seed rows straight into that file, drive the app over HTTP with a client that does
 * not follow redirects, and then read rows back from the file to check the outcome. One group runs
 * the plugin's scheduled tasks through the admin run-now action and checks the queued emails or
 * the rows left. Another checks the menu and the configure page. The lifecycle tests post to the
 * plugin update and uninstall actions, and the import tests post CSV files to the customer import
 * page. Each test builds and disposes its own host, so tests share no database state.
 */
using System.Net;
using Nop.Core.Domain.Configuration;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Messages;
using Nop.Core.Domain.ScheduleTasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class PluginJobsTests
{
    /// <summary>
    /// Finds the schedule task row whose Type equals the given type and runs it through the admin
    /// run-now action. Single throws if no such task was registered or if there are several. The
    /// client does not follow redirects, so the redirect status can be checked directly, and a
    /// failed request stops the test here before its effects are checked.
    /// </summary>
    private static async Task RunTaskAsync(HostFactory host, HttpClient client, string type)
    {
        var task = (await host.RowsAsync<ScheduleTask>()).Single(t => t.Type == type);
        Assert.Equal(HttpStatusCode.Redirect, (await client.PostAsync($"/Admin/ScheduleTask/RunNow/{task.Id}", null)).StatusCode);
    }

    [Fact]
    public async Task TheMenuReachesThePluginsScreensAndTheConfigurePage()
    {
        using var host = new HostFactory();
        // The menu must carry a link to each of the plugin's three list screens and to its
        // configure page. Matching the whole href attribute means a bare mention of a path in the
        // text does not pass.
        var page = await host.Client().GetStringAsync("/Admin/Menu/Index");
        Assert.Contains("href=\"/Admin/ElevBank/List\"", page);
        Assert.Contains("href=\"/Admin/ElevQuote/List\"", page);
        Assert.Contains("href=\"/Admin/ElevMaterialRequest/List\"", page);
        Assert.Contains("href=\"/Admin/Eevator/Configure\"", page);
    }

    [Fact]
    public async Task TheConfigurePageSavesTheSettings()
    {
        using var host = new HostFactory();
        var client = host.Client();
        Assert.Contains("First quote number", await client.GetStringAsync("/Admin/Eevator/Configure"));
        // RootDir is written before the post and is not among the posted fields, so the last
        // assertion checks that saving the form keeps a setting the form did not send.
        await ElevQuoteTests.SetSettingAsync(host, "EevatorSettings.RootDir", "//fs01/elev/");
        await PostFormAsync(client, "/Admin/Eevator/Configure", ("QuoteAutomaticNumbering", "true"), ("QuoteStartNumber", "Q-100"), ("save", ""));
        var settings = await host.RowsAsync<Setting>();
        // Setting names are read back in lower case, and the posted "true" comes back as "True",
        // the text form of a stored bool.
        Assert.Equal("Q-100", settings.Single(s => s.Name == "eevatorsettings.quotestartnumber").Value);
        Assert.Equal("True", settings.Single(s => s.Name == "eevatorsettings.quoteautomaticnumbering").Value);
        Assert.Equal("//fs01/elev/", settings.Single(s => s.Name == "eevatorsettings.rootdir").Value);
    }

    [Fact]
    public async Task TheInstalmentReminderQueuesAnEmailForEachUnpaidInstalmentFallingDue()
    {
        using var host = new HostFactory();
        var client = host.Client();
        var customer = await host.InsertAsync(new Customer { Email = "buyer@example.com", FirstName = "Sam", Active = true, CreatedOnUtc = DateTime.UtcNow });
        var value = await host.InsertAsync(new elev_art_contract_value { Name = "Price" });
        await host.InsertAsync(new elev_contract { ContractNum = "C-1", CustomerId = customer.Id, ElevArtContractValueId = value.Id, ContractDateUtc = DateTime.UtcNow });
        // Only this instalment is both unpaid and due today. The next one is due today but already
        // paid off, and the last falls due in thirty days, so exactly one email is expected.
        await host.InsertAsync(new elev_art_contract_value_detail { ElevArtContractValueId = value.Id, Name = "Second", Payment = 500, DueDate = DateTime.UtcNow });
        await host.InsertAsync(new elev_art_contract_value_detail { ElevArtContractValueId = value.Id, Payment = 500, DueDate = DateTime.UtcNow, PaidOff = true });
        await host.InsertAsync(new elev_art_contract_value_detail { ElevArtContractValueId = value.Id, Payment = 500, DueDate = DateTime.UtcNow.AddDays(30) });

        await RunTaskAsync(host, client, EevatorDefaults.InformCustomerBeforeInstalmentDueDateTaskType);

        // Assert.Single fails if the task queued an email for each instalment, or none at all. The
        // check for % catches any template token left unreplaced in the subject or body.
        var email = Assert.Single(await host.RowsAsync<QueuedEmail>());
        Assert.Equal("buyer@example.com", email.To);
        Assert.DoesNotContain("%", email.Subject + email.Body);
        // The amount is written with two decimals and the due date as year-month-day of the
        // current UTC day.
        Assert.Contains($"Contract #C-1: the instalment Second of 500.00 falls due on {DateTime.UtcNow:yyyy-MM-dd}", email.Body);
    }

    [Fact]
    public async Task TheMaintenanceReminderSkipsCustomersWhoPaidEverything()
    {
        using var host = new HostFactory();
        var client = host.Client();
        var payer = await host.InsertAsync(new Customer { Email = "payer@example.com", Active = true, CreatedOnUtc = DateTime.UtcNow });
        var debtor = await host.InsertAsync(new Customer { Email = "debtor@example.com", Active = true, CreatedOnUtc = DateTime.UtcNow });
        // the debtor's line of an earlier contract falls due later: the reminder names the line that falls due
        var earlier = await host.InsertAsync(new elev_maintenance_contract_value { Name = "Maintenance" });
        await host.InsertAsync(new elev_maintenance_contract { CustomerId = debtor.Id, ElevMaintenanceContractValueId = earlier.Id, MaintenanceContractNum = "MC-0900" });
        await host.InsertAsync(new elev_maintenance_contract_value_detail { ElevMaintenanceContractValueId = earlier.Id, DueDate = DateTime.UtcNow.AddDays(60) });
        // The payer and the debtor each get a contract with one line named March that fell due
        // yesterday; only the debtor's line is unpaid.
        foreach (var (customer, paid) in new[] { (payer, true), (debtor, false) })
        {
            var value = await host.InsertAsync(new elev_maintenance_contract_value { Name = "Maintenance" });
            await host.InsertAsync(new elev_maintenance_contract { CustomerId = customer.Id, ElevMaintenanceContractValueId = value.Id, MaintenanceContractNum = $"M-{customer.Id}" });
            await host.InsertAsync(new elev_maintenance_contract_value_detail { ElevMaintenanceContractValueId = value.Id, Name = "March", Payment = 80, DueDate = DateTime.UtcNow.AddDays(-1), PaidOff = paid });
        }

        await RunTaskAsync(host, client, EevatorDefaults.InformCustomerBeforeMaintenanceInstalmentDueDateTaskType);

        // The paid-off line yields no email, so only the debtor is reminded. The expected text is
        // the overdue line of the newer contract, not the debtor's line that falls due in sixty
        // days.
        var email = Assert.Single(await host.RowsAsync<QueuedEmail>());
        Assert.Equal("debtor@example.com", email.To);
        Assert.Contains($"Maintenance contract #M-{debtor.Id}: the instalment March of 80.00 falls due on {DateTime.UtcNow.AddDays(-1):yyyy-MM-dd}", email.Body);
    }

    [Fact]
    public async Task TheSupportRequestTaskDeletesOnlyRequestsIdleForAYear()
    {
        using var host = new HostFactory();
        var client = host.Client();
        // Both requests were created two years ago. Only the second has a recent update time, so
        // the task must count idleness from the update time as well as from creation.
        await host.InsertAsync(new support_request { MessageText = "old", CreatedOnUtc = DateTime.UtcNow.AddYears(-2) });
        await host.InsertAsync(new support_request { MessageText = "answered lately", CreatedOnUtc = DateTime.UtcNow.AddYears(-2), UpdatedOnUtc = DateTime.UtcNow });

        await RunTaskAsync(host, client, EevatorDefaults.DeleteSupportRequestsTaskType);

        // Only the recently updated request may remain.
        Assert.Equal(new[] { "answered lately" }, (await host.RowsAsync<support_request>()).Select(r => r.MessageText));
    }
}

public class PluginLifecycleTests
{
    [Fact]
    public async Task UpdateFrom2711AddsTheTechnicianRolesAndTheSettingsLocales()
    {
        using var host = new HostFactory();
        var client = host.Client();
        // Posting the current and target versions runs the plugin's upgrade steps. The test then
        // expects both technician roles as system roles, and the new settings locale resource.
        await PostFormAsync(client, "/Admin/Plugin/Update", ("currentVersion", "2.71.1"), ("targetVersion", "2.72"));

        var roles = (await host.RowsAsync<CustomerRole>()).Where(r => r.IsSystemRole).Select(r => r.SystemName).ToList();
        Assert.Contains(Models.SerSupportConstError.ERECTOR_CUSTOMER_ROLE_NAME, roles);
        Assert.Contains(Models.SerSupportConstError.LOADER_CUSTOMER_ROLE_NAME, roles);
        Assert.Contains(await host.RowsAsync<Nop.Core.Domain.Localization.LocaleStringResource>(), r => r.ResourceName == "Plugins.FenriNia.SettingsObject.ShowCreateSupportRequestLink");
    }

    [Fact]
    public async Task UninstallRemovesTheLocalesTasksAndTechnicianPermissionMappings()
    {
        using var host = new HostFactory();
        var client = host.Client();
        // The update runs first so that the loader role exists. A permission mapping is then added
        // for that role, so the uninstall has one to remove.
        await PostFormAsync(client, "/Admin/Plugin/Update", ("currentVersion", "2.71"), ("targetVersion", "2.72"));
        var loader = (await host.RowsAsync<CustomerRole>()).Single(r => r.SystemName == Models.SerSupportConstError.LOADER_CUSTOMER_ROLE_NAME);
        // Any permission record will do; what matters is that the mapping belongs to the loader
        // role.
        var permission = (await host.RowsAsync<Nop.Core.Domain.Security.PermissionRecord>()).First();
        await host.InsertAsync(new Nop.Core.Domain.Security.PermissionRecordCustomerRoleMapping { PermissionRecordId = permission.Id, CustomerRoleId = loader.Id });

        await PostFormAsync(client, "/Admin/Plugin/Uninstall");

        // The uninstall post sends no fields. Afterwards no locale keeps the plugin's resource
        // prefix, no schedule task row is left, and the loader role has no permission mapping.
        Assert.DoesNotContain(await host.RowsAsync<Nop.Core.Domain.Localization.LocaleStringResource>(), r => r.ResourceName.StartsWith("Plugins.Widgets.Eevator"));
        Assert.Empty(await host.RowsAsync<ScheduleTask>());
        Assert.DoesNotContain(await host.RowsAsync<Nop.Core.Domain.Security.PermissionRecordCustomerRoleMapping>(), m => m.CustomerRoleId == loader.Id);
    }
}

public class CustomerImportTests
{
    [Fact]
    public async Task TheImportCreatesTechniciansWithTheirRolesAndHashedPasswords()
    {
        using var host = new HostFactory();
        var client = host.Client();
        // The import page must render the file field named importcsvfile, which is the form field
        // name every post below uses.
        Assert.Contains("importcsvfile", await client.GetStringAsync("/Admin/Eevator/ImportCustomers"));
        // The header and the row are separated by semicolons. TechRole holds a comma-separated
        // list of role system names, and the last column's value 2 is expected back in
        // SeTipoAdmin.
        var csv = "Email;Password;FirstName;LastName;Gender;TechRole;Admin;TypeAdmin\n" +
                  "tech@example.com;secret;Ali;Hassan;M;ServiceTec,Loader;false;2\n";
        using var form = new MultipartFormDataContent { { new ByteArrayContent(System.Text.Encoding.UTF8.GetBytes(csv)), "importcsvfile", "techs.csv" } };
        Assert.Equal(HttpStatusCode.Redirect, (await client.PostAsync("/Admin/Eevator/ImportCustomers", form)).StatusCode);

        var customer = (await host.RowsAsync<Customer>()).Single(c => c.Email == "tech@example.com");
        Assert.Equal(("Ali", 2), (customer.FirstName, customer.SeTipoAdmin));
        var roleIds = (await host.RowsAsync<CustomerCustomerRoleMapping>()).Where(m => m.CustomerId == customer.Id).Select(m => m.CustomerRoleId).ToList();
        var roles = (await host.RowsAsync<CustomerRole>()).Where(r => roleIds.Contains(r.Id)).Select(r => r.SystemName).OrderBy(n => n).ToList();
        // The role names are sorted before comparing. Besides the two roles named in the CSV, the
        // customer also ends up in Guests.
        Assert.Equal(new[] { "Guests", "Loader", "ServiceTec" }, roles);
        var password = Assert.Single(await host.RowsAsync<CustomerPassword>(), p => p.CustomerId == customer.Id);
        // The stored password must not equal the plain text from the CSV.
        Assert.NotEqual("secret", password.Password);
        // The import creates exactly one address for the new customer.
        Assert.Single(await host.RowsAsync<CustomerAddressMapping>(), m => m.CustomerId == customer.Id);

        // Without overwrite an existing technician is kept, and a trailing blank line is passed over.
        using var again = new MultipartFormDataContent { { new ByteArrayContent(System.Text.Encoding.UTF8.GetBytes(csv.Replace("Ali", "Omar") + "\n")), "importcsvfile", "techs.csv" } };
        Assert.Equal(HttpStatusCode.Redirect, (await client.PostAsync("/Admin/Eevator/ImportCustomers", again)).StatusCode);
        Assert.Equal("Ali", (await host.RowsAsync<Customer>()).Single(c => c.Email == "tech@example.com").FirstName);

        // The customer named to take over gets copies of the given customer's addresses and no address of its own.
        using var exchange = new MultipartFormDataContent
        {
            { new ByteArrayContent(System.Text.Encoding.UTF8.GetBytes(csv.Replace("tech@", "new@").Replace("Ali", "Omar"))), "importcsvfile", "techs.csv" },
            { new StringContent("new@example.com"), "ExchangeToCustomer" }, { new StringContent(customer.Id.ToString()), "CustomerId" }
        };
        // This post also sends ExchangeToCustomer and CustomerId, naming the imported customer as
        // the one to take over.
        Assert.Equal(HttpStatusCode.Redirect, (await client.PostAsync("/Admin/Eevator/ImportCustomers", exchange)).StatusCode);
        var taker = (await host.RowsAsync<Customer>()).Single(c => c.Email == "new@example.com");
        var mapping = Assert.Single(await host.RowsAsync<CustomerAddressMapping>(), m => m.CustomerId == taker.Id);
        // The copied address keeps the first name of the original customer's address (Ali)
        // although the taker's CSV row says Omar. This shows the address is a copy and was not
        // built from the import row.
        Assert.Equal("Ali", (await host.RowsAsync<Nop.Core.Domain.Common.Address>()).Single(a => a.Id == mapping.AddressId).FirstName);
    }
}
