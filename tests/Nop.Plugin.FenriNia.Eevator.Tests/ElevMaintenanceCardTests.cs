/*
 * Tests the maintenance card screens: cards tied to a customer, an installation contract, a
 * maintenance contract and an elevator, along with their visits, the printed report and the mails
 * sent when visits are signed. CardAsync builds the customer and linked rows and then posts a card
 * through the create form, and each test starts from that card. JsonAsync and Column are internal
 * so that other test classes can read grid and popup JSON the same way, and CustomerAsync with
 * AddRoleAsync set up customers in the platform's role tables. Order matters in the signing test:
 * the technician signs before the customer, and mails are counted across both saves.
 */
using System.Net;
using System.Text.Json;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Messages;
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevMaintenanceCardTests
{
    /// <summary>
    /// Like a grid read, but returns the whole JSON root, so callers can read either the data array
    /// or a flag such as result from a popup answer. Length 15 is appended to every post, popups
    /// included.
    /// </summary>
    internal static async Task<JsonElement> JsonAsync(HttpClient client, string url, params (string, string)[] fields)
    {
        var response = await PostFormAsync(client, url, fields.Append(("Length", "15")).ToArray());
        response.EnsureSuccessStatusCode();
        return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
    }

    /// <summary>
    /// Yields one property per row as text through JsonElement.ToString, which works for numbers as
    /// well as strings; a row without the property throws.
    /// </summary>
    internal static IEnumerable<string> Column(JsonElement list, string name) =>
        list.GetProperty("data").EnumerateArray().Select(r => r.GetProperty(name).ToString());

    /// <summary>A registered customer with an e-mail address.</summary>
    internal static async Task<Customer> CustomerAsync(HostFactory host, string name)
    {
        // A new Guid keeps each customer distinct, and the e-mail is built from the name; the
        // signing test later compares it with a queued mail's recipient.
        var customer = await host.InsertAsync(new Customer { CustomerGuid = Guid.NewGuid(), Email = $"{name}@example.com", Username = name, FirstName = name, Active = true, CreatedOnUtc = DateTime.UtcNow });
        await AddRoleAsync(host, customer, NopCustomerDefaults.RegisteredRoleName);
        return customer;
    }

    /// <summary>
    /// Looks the role up by SystemName with Single, so this throws unless exactly one such role
    /// exists, then inserts the mapping row directly.
    /// </summary>
    internal static async Task AddRoleAsync(HostFactory host, Customer customer, string roleName) =>
        await host.InsertAsync(new CustomerCustomerRoleMapping { CustomerId = customer.Id, CustomerRoleId = (await host.RowsAsync<CustomerRole>()).Single(r => r.SystemName == roleName).Id });

    /// <summary>A customer with an installation contract, a maintenance contract and an elevator, and a card posted for them.</summary>
    private static async Task<(Customer Customer, int CardId)> CardAsync(HostFactory host, HttpClient client)
    {
        var customer = await CustomerAsync(host, "owner");
        // The contract numbers C-1 and M-1 let the list test tell which contract the grid shows.
        var contract = await host.InsertAsync(new elev_contract { ContractNum = "C-1", CustomerId = customer.Id });
        var maintenanceContract = await host.InsertAsync(new elev_maintenance_contract { MaintenanceContractNum = "M-1", CustomerId = customer.Id });
        var elevator = await host.InsertAsync(new elev_gen_elevator { Name = "Tower lift" });
        // Every link is posted by id, with dates and PaidMaintenanceType set; save-continue makes
        // the response a redirect whose location carries the new card's id.
        var created = await PostFormAsync(client, "/Admin/ElevMaintenanceCard/Create", ("Name", "Card one"), ("CustomerId", customer.Id.ToString()),
            ("InstallContractId", contract.Id.ToString()), ("MaintenanceContractId", maintenanceContract.Id.ToString()), ("ElevGenElevatorId", elevator.Id.ToString()),
            ("MaintenanceStartDateUtc", "2024-01-01"), ("MaintenanceEndDateUtc", "2024-12-31"), ("PaidMaintenanceType", "true"), ("save-continue", ""));
        Assert.Equal(HttpStatusCode.Redirect, created.StatusCode);
        return (customer, IdFromLocation(created));
    }

    [Fact]
    public async Task CardsAreCreatedListedEditedAndDeletedAndGrantTheirCustomerTheRolesOnce()
    {
        using var host = new HostFactory();
        var client = host.Client();
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevMaintenanceCard/Create")).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevMaintenanceCard/List")).StatusCode);
        // A non-numeric CustomerId makes the post invalid, so the create form comes back in place
        // of a redirect.
        var invalid = await PostFormAsync(client, "/Admin/ElevMaintenanceCard/Create", ("Name", "Bad"), ("CustomerId", "not-a-number"), ("save", ""));
        Assert.Contains("action=\"/Admin/ElevMaintenanceCard/Create\"", await invalid.Content.ReadAsStringAsync());
        var (customer, cardId) = await CardAsync(host, client);

        var list = await JsonAsync(client, "/Admin/ElevMaintenanceCard/ElevMaintenanceCardList");
        Assert.Equal(new[] { "Card one" }, Column(list, "name"));
        Assert.Equal(new[] { "Tower lift" }, Column(list, "elevatorName"));
        // The contractName column shows the maintenance contract number, M-1, not the installation
        // contract C-1.
        Assert.Equal(new[] { "M-1" }, Column(list, "contractName"));

        var card = (await host.RowsAsync<elev_maintenance_card>()).Single();
        Assert.Contains("Card one", await client.GetStringAsync($"/Admin/ElevMaintenanceCard/Edit/{cardId}"));
        // Edit resends every link id taken from the stored card and changes only the name; save
        // then redirects to the list.
        var edit = await PostFormAsync(client, "/Admin/ElevMaintenanceCard/Edit", ("Id", cardId.ToString()), ("Name", "Card renamed"), ("CustomerId", customer.Id.ToString()),
            ("InstallContractId", card.InstallContractId.ToString()), ("MaintenanceContractId", card.MaintenanceContractId.ToString()), ("ElevGenElevatorId", card.ElevGenElevatorId.ToString()), ("save", ""));
        Assert.Equal("/Admin/ElevMaintenanceCard/List", edit.Headers.Location!.OriginalString);
        Assert.Equal("Card renamed", (await host.RowsAsync<elev_maintenance_card>()).Single().Name);

        // two saves: each role the card grants is mapped once
        var roles = await host.RowsAsync<CustomerRole>();
        // Turns each of the customer's role mappings into its role's system name, so a duplicate
        // mapping would appear as a repeated name.
        var mapped = (await host.RowsAsync<CustomerCustomerRoleMapping>()).Where(m => m.CustomerId == customer.Id)
            .Select(m => roles.Single(r => r.Id == m.CustomerRoleId).SystemName).ToList();
        // Registered is mapped by CustomerAsync and the other three are the card's, and sorting
        // makes the check independent of the mapping rows' order.
        Assert.Equal(new[] { EevatorDefaults.ContractsRoleName, EevatorDefaults.InstallaionsRoleName, EevatorDefaults.MaintenanceRoleName, NopCustomerDefaults.RegisteredRoleName },
            mapped.OrderBy(n => n));

        await PostFormAsync(client, $"/Admin/ElevMaintenanceCard/Delete/{cardId}");
        Assert.Empty(await host.RowsAsync<elev_maintenance_card>());
        Assert.Equal("/Admin/ElevMaintenanceCard/List", (await client.GetAsync("/Admin/ElevMaintenanceCard/Edit/99")).Headers.Location!.OriginalString);
    }

    [Fact]
    public async Task PrintGoesToTheReportPageWhichAnswersWithTheCardsReport()
    {
        using var host = new HostFactory();
        var client = host.Client();
        var (_, cardId) = await CardAsync(host, client);

        // Print does not build the report itself; it redirects to the report controller's URL for
        // the same card id.
        var print = await client.GetAsync($"/Admin/ElevMaintenanceCard/PrintMaintenanceCardReport/{cardId}");
        Assert.Equal($"/Admin/Report/ReportMaintenanceCard/{cardId}", print.Headers.Location!.OriginalString);
        // The report is served as PDF, and the card and elevator names appear as plain text when
        // its bytes are read as a string.
        var report = await client.GetAsync(print.Headers.Location);
        Assert.Equal("application/pdf", report.Content.Headers.ContentType!.MediaType);
        var pdf = await report.Content.ReadAsStringAsync();
        Assert.Contains("Card one", pdf);
        Assert.Contains("Tower lift", pdf);
        // An id with no card answers 404 here, whereas the card edit page redirects instead.
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("/Admin/Report/ReportMaintenanceCard/99")).StatusCode);
    }

    [Fact]
    public async Task VisitsAreAddedListedEditedInAndOutOfPopupsAndDeleted()
    {
        using var host = new HostFactory();
        var client = host.Client();
        var (_, cardId) = await CardAsync(host, client);

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync($"/Admin/ElevMaintenanceCard/ElevMaintenanceCardVisitCreatePopup?elevMaintenanceCardId={cardId}")).StatusCode);
        // The create popup answers with JSON whose result is true, rather than with a closing
        // page.
        var created = await JsonAsync(client, "/Admin/ElevMaintenanceCard/ElevMaintenanceCardVisitCreatePopup",
            ("ElevMaintenanceCardId", cardId.ToString()), ("VisitDateUtc", "2024-03-01"), ("Notes", "Oiled the doors"));
        Assert.True(created.GetProperty("result").GetBoolean());
        var visitId = (await host.RowsAsync<elev_maintenance_card_visits>()).Single().Id;

        // The visits grid is filtered by the card id posted with the search.
        var grid = await JsonAsync(client, "/Admin/ElevMaintenanceCard/ElevMaintenanceCardVisitss", ("ElevMaintenanceCardId", cardId.ToString()));
        Assert.Equal(new[] { "Oiled the doors" }, Column(grid, "notes"));

        Assert.Contains("Oiled the doors", await client.GetStringAsync($"/Admin/ElevMaintenanceCard/ElevMaintenanceCardVisitEditPopup/{visitId}"));
        // The popup edit answers with JSON, and its change is then seen on the no-popup edit page.
        await JsonAsync(client, "/Admin/ElevMaintenanceCard/ElevMaintenanceCardVisitEditPopup",
            ("Id", visitId.ToString()), ("ElevMaintenanceCardId", cardId.ToString()), ("Notes", "Changed the rope"));
        Assert.Contains("Changed the rope", await client.GetStringAsync($"/Admin/ElevMaintenanceCard/ElevMaintenanceCardVisitsEditNoPopup/{visitId}"));
        // The no-popup edit redirects back to its own page for the same visit rather than to a
        // list.
        var noPopup = await PostFormAsync(client, "/Admin/ElevMaintenanceCard/ElevMaintenanceCardVisitsEditNoPopup",
            ("Id", visitId.ToString()), ("ElevMaintenanceCardId", cardId.ToString()), ("Notes", "Checked the brake"));
        Assert.Equal($"/Admin/ElevMaintenanceCard/ElevMaintenanceCardVisitsEditNoPopup/{visitId}", noPopup.Headers.Location!.OriginalString);
        Assert.Equal("Checked the brake", (await host.RowsAsync<elev_maintenance_card_visits>()).Single().Notes);

        await PostFormAsync(client, $"/Admin/ElevMaintenanceCard/ElevMaintenanceCardVisitsDelete/{visitId}");
        Assert.Empty(await host.RowsAsync<elev_maintenance_card_visits>());
    }

    [Fact]
    public async Task SigningAVisitMailsTheCustomerAndTheGroupsTheyHold()
    {
        using var host = new HostFactory();
        var client = host.Client();
        var (customer, cardId) = await CardAsync(host, client);
        await JsonAsync(client, "/Admin/ElevMaintenanceCard/ElevMaintenanceCardVisitCreatePopup", ("ElevMaintenanceCardId", cardId.ToString()), ("Notes", "Visit"));
        var visitId = (await host.RowsAsync<elev_maintenance_card_visits>()).Single().Id;
        // Adds the visit id token to the message templates, so every queued body must show the id
        // in brackets, as checked at the end.
        await ElevQuoteTests.AppendToTemplatesAsync(host, "[%elev.MaintenanceCardVisit.ID%]");

        // the technician signs: the customer is told they can sign
        await JsonAsync(client, "/Admin/ElevMaintenanceCard/ElevMaintenanceCardVisitEditPopup",
            ("Id", visitId.ToString()), ("ElevMaintenanceCardId", cardId.ToString()), ("TechnicianSignature", "true"));
        var mails = await host.RowsAsync<QueuedEmail>();
        Assert.Equal(customer.Email, Assert.Single(mails).To);
        Assert.Contains("technian sign maintenance visit", mails[0].Subject);

        // the customer signs: the contract and maintenance groups the card put them in, and the thanks
        await JsonAsync(client, "/Admin/ElevMaintenanceCard/ElevMaintenanceCardVisitEditPopup",
            ("Id", visitId.ToString()), ("ElevMaintenanceCardId", cardId.ToString()), ("TechnicianSignature", "true"), ("CustomerSignature", "true"));
        // Skip(1) drops the first queued mail, the technician notice, so only the mails from this
        // save are counted.
        var subjects = (await host.RowsAsync<QueuedEmail>()).Skip(1).Select(m => m.Subject).ToList();
        Assert.Equal(3, subjects.Count);
        Assert.Contains(subjects, s => s.Contains("contract group that custome sign maintenance visit"));
        Assert.Contains(subjects, s => s.Contains("maintenance group that custome sign maintenance visit"));
        Assert.Contains(subjects, s => s.Contains("customer thanks for sign maintenance visit"));
        Assert.True((await host.RowsAsync<elev_maintenance_card_visits>()).Single().CustomerSignature);
        // All four bodies carry the visit id in brackets, replacing the token added to the
        // templates.
        Assert.All(await host.RowsAsync<QueuedEmail>(), m => Assert.Contains($"[{visitId}]", m.Body));
    }
}
