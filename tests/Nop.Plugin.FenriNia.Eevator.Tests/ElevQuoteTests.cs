/*
 * Tests for the quote admin area. They cover CRUD through the forms, number rules, the approval
 * workflow with queued mail to groups and the customer, export to a contract, and the permission
 * check on creating a customer. The helpers change settings and message templates by writing
 * straight to the host's SQLite file with their own data provider. Rows are read back through the
 * host.
 */
using System.Net;
using System.Text.Json;
using LinqToDB;
using LinqToDB.Async;
using Nop.Core.Domain.Configuration;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Messages;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevQuoteTests
{
    /// <summary>Sets a setting the install saved (EevatorSettings rows exist after the start).</summary>
    public static async Task SetSettingAsync(HostFactory host, string name, string value)
    {
        // Opens a separate provider on the host's database file. The name is lower-cased before
        // matching, so a key such as "EevatorSettings.QuoteStartNumber" finds its stored row. If
        // no row matches, nothing is updated.
        using var provider = new SqliteNopDataProvider($"Data Source={host.DatabaseFile}");
        await provider.GetTable<Setting>().Where(s => s.Name == name.ToLowerInvariant()).Set(s => s.Value, value).UpdateAsync();
    }

    /// <summary>Appends the text to every message template's body, as an admin adds a record's tokens to a template.</summary>
    public static async Task AppendToTemplatesAsync(HostFactory host, string text)
    {
        using var provider = new SqliteNopDataProvider($"Data Source={host.DatabaseFile}");
        // One update appends the text to the Body of every template row.
        await provider.GetTable<MessageTemplate>().Set(t => t.Body, t => t.Body + text).UpdateAsync();
    }

    /// <summary>An active customer in the role of that name.</summary>
    public static async Task<Customer> MemberAsync(HostFactory host, string email, string roleName)
    {
        // The customer is active and gets a new Guid. Its creation and activity times are set to
        // now.
        var customer = await host.InsertAsync(new Customer { CustomerGuid = Guid.NewGuid(), Email = email, Active = true, CreatedOnUtc = DateTime.UtcNow, LastActivityDateUtc = DateTime.UtcNow });
        // Single throws if no role, or more than one role, has that name.
        var role = (await host.RowsAsync<CustomerRole>()).Single(r => r.Name == roleName);
        await host.InsertAsync(new CustomerCustomerRoleMapping { CustomerId = customer.Id, CustomerRoleId = role.Id });
        return customer;
    }

    /// <summary>The e-mails queued to that address, by the part of the subject that names the template.</summary>
    public static async Task<List<string>> MailsToAsync(HostFactory host, string email) =>
        (await host.RowsAsync<QueuedEmail>()).Where(m => m.To == email).Select(m => m.Subject.Split(". ", 2)[1]).ToList();

    /// <summary>
    /// Every quote is posted as pending, with the title "Lift for " plus the number and the "save"
    /// button. Any extra fields are added after these.
    /// </summary>
    private static Task<HttpResponseMessage> CreateAsync(HttpClient client, string number, int customerId, params (string, string)[] more) =>
        PostFormAsync(client, "/Admin/ElevQuote/Create", new[] { ("QuoteId", number), ("Title", "Lift for " + number), ("CustomerId", customerId.ToString()), ("Status", EevatorDefaults.StatusPending), ("save", "") }.Concat(more).ToArray());

    [Fact]
    public async Task QuotesAreCreatedListedEditedAndDeletedThroughTheForms()
    {
        using var host = new HostFactory();
        var client = host.Client();

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevQuote/List")).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevQuote/Create")).StatusCode);
        // A successful save redirects to the list.
        Assert.Equal("/Admin/ElevQuote/List", (await CreateAsync(client, "Q-1", 1)).Headers.Location!.OriginalString);
        var id = (await host.RowsAsync<elev_quote>()).Single().Id;

        var list = JsonDocument.Parse(await (await PostFormAsync(client, "/Admin/ElevQuote/List", ("Length", "15"))).Content.ReadAsStringAsync()).RootElement;
        var row = list.GetProperty("data").EnumerateArray().Single();
        Assert.Equal("Q-1", row.GetProperty("quoteId").GetString());
        // Customer 1 in the host is the administrator, so the grid shows that customer's e-mail as
        // the customer name.
        Assert.Equal("admin@yourstore.com", row.GetProperty("customerName").GetString());

        Assert.Contains("Lift for Q-1", await client.GetStringAsync($"/Admin/ElevQuote/Edit/{id}"));
        await PostFormAsync(client, "/Admin/ElevQuote/Edit", ("Id", id.ToString()), ("QuoteId", "Q-1"), ("Title", "Renamed"), ("CustomerId", "1"), ("Status", EevatorDefaults.StatusPending), ("save", ""));
        Assert.Equal("Renamed", (await host.RowsAsync<elev_quote>()).Single().Title);
        // The print page must show the edited title.
        Assert.Contains("Renamed", await client.GetStringAsync($"/Admin/ElevQuote/PrintQuote/{id}"));

        await PostFormAsync(client, $"/Admin/ElevQuote/Delete/{id}");
        Assert.Empty(await host.RowsAsync<elev_quote>());
    }

    [Fact]
    public async Task QuotesAreNumberedAsTheSettingsSayAndAQuoteWithoutCustomerOrWithATakenNumberIsNotSaved()
    {
        using var host = new HostFactory();
        var client = host.Client();

        await CreateAsync(client, "Q-1", 1);
        // A second "Q-1" is not saved. The answer is the Create form again with status 200, not a
        // redirect.
        var taken = await CreateAsync(client, "Q-1", 1);
        Assert.Equal(HttpStatusCode.OK, taken.StatusCode);
        Assert.Contains("action=\"/Admin/ElevQuote/Create\"", await taken.Content.ReadAsStringAsync());
        // A quote with customer id 0 is turned away in the same way.
        Assert.Equal(HttpStatusCode.OK, (await CreateAsync(client, "Q-2", 0)).StatusCode);
        // Of the three posts, only the first quote is stored.
        Assert.Single(await host.RowsAsync<elev_quote>());

        // These rows already exist after the install, so the helper's update finds them.
        await SetSettingAsync(host, "EevatorSettings.QuoteAutomaticNumbering", "True");
        await SetSettingAsync(host, "EevatorSettings.QuoteStartNumber", "OF-0100");
        await CreateAsync(client, "", 1);
        await CreateAsync(client, "typed", 1);
        // With automatic numbering on, the empty number gets the start number "OF-0100". The typed
        // "typed" is replaced by the next number, "OF-0101", so a typed value does not override
        // the setting. The earlier "Q-1" is kept.
        Assert.Equal(new[] { "Q-1", "OF-0100", "OF-0101" }, (await host.RowsAsync<elev_quote>()).Select(q => q.QuoteId));
    }

    [Fact]
    public async Task TheApprovalStepsMoveTheQuoteOnAndTheCustomersSignatureIsMailedToTheCustomerAndTheGroups()
    {
        using var host = new HostFactory();
        var client = host.Client();
        await MemberAsync(host, "owner@lift.test", EevatorDefaults.OwnerRoleName);
        await MemberAsync(host, "contracts@lift.test", EevatorDefaults.ContractsRoleName);
        // The token appended to every template lets the final check confirm that mail bodies show
        // the quote number.
        await AppendToTemplatesAsync(host, "[%elev.Quote.ID%]");

        // the customer made on the fly lands in the installation customers' group
        await CreateAsync(client, "Q-7", 1);
        var id = (await host.RowsAsync<elev_quote>()).Single().Id;
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync($"/Admin/ElevQuote/CreateCustomerPopup?elevQuoteId={id}")).StatusCode);
        // The form field "company_name" is stored as the new customer's Company.
        await PostFormAsync(client, "/Admin/ElevQuote/CreateCustomerPopup", ("Email", "buyer@lift.test"), ("Username", "buyer"), ("FirstName", "Bea"), ("LastName", "Buyer"), ("company_name", "Tower Ltd"));
        var buyer = (await host.RowsAsync<Customer>()).Single(c => c.Email == "buyer@lift.test");
        Assert.Equal("Tower Ltd", buyer.Company);
        // Index 4 is the Status field. It is replaced after each step so the next edit posts the
        // quote's current status.
        var fields = new[] { ("Id", id.ToString()), ("QuoteId", "Q-7"), ("Title", "Tower lift"), ("CustomerId", buyer.Id.ToString()), ("Status", EevatorDefaults.StatusPending) };
        await PostFormAsync(client, "/Admin/ElevQuote/Edit", fields.Append(("save", "")).ToArray());

        // The workflow step answers with a redirect. It moves the quote to waiting for the owner's
        // approval and sets SubmitDate.
        Assert.Equal(HttpStatusCode.Redirect, (await client.GetAsync($"/Admin/ElevQuote/SendToManagerForApprove/{id}")).StatusCode);
        var quote = (await host.RowsAsync<elev_quote>()).Single();
        Assert.Equal(EevatorDefaults.StatusWaitingApprovalOwner, quote.Status);
        Assert.NotNull(quote.SubmitDate);

        fields[4] = ("Status", quote.Status);
        // Approving as owner sets the status to accepted by owner and records the owner role as
        // the last approver.
        await PostFormAsync(client, "/Admin/ElevQuote/Edit", fields.Append(("ApprovedByOwner", "true")).Append(("save", "")).ToArray());
        quote = (await host.RowsAsync<elev_quote>()).Single();
        Assert.Equal((EevatorDefaults.StatusAcceptedByOwner, EevatorDefaults.OwnerRoleName), (quote.Status, quote.LastApprovedByRole));

        Assert.Contains("Tower lift", await client.GetStringAsync($"/Admin/ElevQuote/EditForCustomer/{id}"));
        // The customer form is posted without a button field. It still saves and redirects to the
        // list.
        var signed = await PostFormAsync(client, "/Admin/ElevQuote/EditForCustomer", fields.Append(("ApprovedByOwner", "true")).Append(("ApprovedByCustomer", "true")).ToArray());
        Assert.Equal("/Admin/ElevQuote/List", signed.Headers.Location!.OriginalString);
        quote = (await host.RowsAsync<elev_quote>()).Single();
        Assert.Equal(EevatorDefaults.StatusBackFromCustomer, quote.Status);
        Assert.True(quote.ApprovedByCustomer && quote.ApprovedByOwner);

        // The owner member receives both the owner-group mail and the contract-group mail.
        // MailsToAsync takes the part of each subject after the first ". ".
        Assert.Equal(new[] { "notify ownergroup that customer sign quote template", "notify contractgroup that customer signquote template" },
            await MailsToAsync(host, "owner@lift.test"));
        // The contracts member receives only the contract-group mail.
        Assert.Equal(new[] { "notify contractgroup that customer signquote template" }, await MailsToAsync(host, "contracts@lift.test"));
        Assert.Equal(new[] { "notify customer that owner signquote message template" }, await MailsToAsync(host, "buyer@lift.test"));
        // Every queued mail body must contain "[Q-7]", which shows the appended token was filled
        // with the quote number.
        Assert.All(await host.RowsAsync<QueuedEmail>(), m => Assert.Contains("[Q-7]", m.Body));
    }

    [Fact]
    public async Task AQuoteIsExportedToANumberedContractWithTheDefaultArticles()
    {
        using var host = new HostFactory();
        var client = host.Client();
        // Only this article is marked as default.
        await host.InsertAsync(new elev_art_opening { Name = "Opening", Body = "Between the parties", DefaultRecord = true });
        await SetSettingAsync(host, "EevatorSettings.InstallContractAutomaticNumbering", "True");
        // The contract number starts at "IC-7".
        await SetSettingAsync(host, "EevatorSettings.InstallContractStartNumber", "IC-7");
        await CreateAsync(client, "Q-9", 1);
        var quote = (await host.RowsAsync<elev_quote>()).Single();

        // A GET on the export creates the contract.
        var export = await client.GetAsync($"/Admin/ElevQuote/ExportToContract/{quote.Id}");

        var contract = (await host.RowsAsync<elev_contract>()).Single();
        // The export redirects to the new contract's edit page.
        Assert.Equal($"/Admin/ElevContract/Edit/{contract.Id}", export.Headers.Location!.OriginalString);
        // The contract takes the first number from the settings, and takes the quote id, customer
        // and title from the quote.
        Assert.Equal(("IC-7", quote.Id, 1, "Lift for Q-9"), (contract.ContractNum, contract.QuoteId, contract.CustomerId, contract.Title));
        var opening = (await host.RowsAsync<elev_art_opening>()).Single(a => a.Id == contract.ElevArtOpeningId);
        // The contract points at a row with the same name and body whose DefaultRecord is not
        // true. So the contract gets a copy, and the default article stays separate.
        Assert.Equal(("Opening", "Between the parties", false), (opening.Name, opening.Body, opening.DefaultRecord == true));
        // A general condition is set even though the test inserted none.
        Assert.NotEqual(0, contract.ElevArtGeneralConditionId);
    }

    [Fact]
    public async Task OnlyACustomersManagerCreatesACustomerFromTheQuote()
    {
        using var host = new HostFactory();
        var client = host.Client();
        // The administrator keeps only the quotes-and-contracts permission.
        await host.LimitAdministratorToAsync(Services.SupportRequestsPermissionProvider.ManageQuotesContracts.SystemName);
        await PostFormAsync(client, "/Admin/ElevQuote/CreateCustomerPopup", ("Email", "buyer@lift.test"), ("Username", "buyer"), ("LastName", "Buyer"));
        // Without the customers permission, the popup post creates no customer.
        Assert.DoesNotContain(await host.RowsAsync<Customer>(), c => c.Email == "buyer@lift.test");
    }
}
