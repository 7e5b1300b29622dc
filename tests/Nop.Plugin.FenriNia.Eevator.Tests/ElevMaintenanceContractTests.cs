/*
 * Drives the maintenance contract admin pages over HTTP against a fresh HostFactory in each test.
 * It checks the results in two ways: through the JSON grid replies, and by reading rows straight
 * from the host's database. CreateAsync posts the create form and returns the new id, and each
 * test builds on that id. SetSettingAsync writes setting rows directly into the SQLite file behind
 * the host, so a test can change behaviour between requests. The tests cover create, list, edit
 * and delete; automatic numbering; the condition popups; the customer signing page and the mails
 * it queues; and PDF printing, which is refused for a customer inserted without going through
 * CustomerAsync.
 */
using System.Net;
using Microsoft.Data.Sqlite;
using Nop.Core.Domain.Messages;
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.ElevMaintenanceCardTests;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevMaintenanceContractTests
{
    /// <summary>
    /// Posts the create form with a fixed start date and the save-continue button, then reads the
    /// new contract's id from the redirect Location. Any extra field pairs in more are appended
    /// after the defaults. The printing test uses this to link a contract value by its id.
    /// </summary>
    private static async Task<int> CreateAsync(HttpClient client, int customerId, string num, string title = "Lift care", params (string, string)[] more)
    {
        var created = await PostFormAsync(client, "/Admin/ElevMaintenanceContract/Create", new[] { ("MaintenanceContractNum", num), ("Title", title),
            ("CustomerId", customerId.ToString()), ("MaintenanceContractStartDateUtc", "2024-01-01"), ("save-continue", "") }.Concat(more).ToArray());
        // Stops here if the post did not redirect, before trying to parse an id from a Location
        // header that would not be there.
        Assert.Equal(HttpStatusCode.Redirect, created.StatusCode);
        return IdFromLocation(created);
    }

    /// <summary>
    /// Changes a stored setting by running an update on the Setting table in the host's database
    /// file, not through any admin page. Later requests then see the new value. Names are matched
    /// exactly as stored, so callers pass the lowercase prefixed form.
    /// </summary>
    private static async Task SetSettingAsync(HostFactory host, string name, string value)
    {
        using var connection = new SqliteConnection($"Data Source={host.DatabaseFile}");
        connection.Open();
        var command = connection.CreateCommand();
        command.CommandText = "update Setting set Value = $value where Name = $name";
        command.Parameters.AddWithValue("$value", value);
        command.Parameters.AddWithValue("$name", name);
        // Exactly one row must change. Zero means no setting has that name, and without this check
        // the test would go on quietly with the old value.
        Assert.Equal(1, command.ExecuteNonQuery());
    }

    [Fact]
    public async Task ContractsAreCreatedListedEditedAndDeleted()
    {
        using var host = new HostFactory();
        var client = host.Client();
        var customer = await CustomerAsync(host, "buyer");
        // Both admin pages must render before any contract exists.
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevMaintenanceContract/Create")).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevMaintenanceContract/List")).StatusCode);
        var id = await CreateAsync(client, customer.Id, "M-7");

        // Read as JSON, the same List URL returns the grid rows. Column names are the camel-cased
        // model properties.
        var list = await JsonAsync(client, "/Admin/ElevMaintenanceContract/List");
        Assert.Equal(new[] { "M-7" }, Column(list, "maintenanceContractNum"));
        Assert.Equal(new[] { "buyer@example.com(buyer)" }, Column(list, "customerName"));

        Assert.Contains("Lift care", await client.GetStringAsync($"/Admin/ElevMaintenanceContract/Edit/{id}"));
        // This uses plain save instead of save-continue, so the redirect goes back to the list and
        // not to the edit page.
        var edit = await PostFormAsync(client, "/Admin/ElevMaintenanceContract/Edit", ("Id", id.ToString()), ("MaintenanceContractNum", "M-7"),
            ("Title", "Full care"), ("CustomerId", customer.Id.ToString()), ("save", ""));
        Assert.Equal("/Admin/ElevMaintenanceContract/List", edit.Headers.Location!.OriginalString);
        // The title is checked in the database, so the assertion does not depend on how the edit
        // view renders.
        Assert.Equal("Full care", (await host.RowsAsync<elev_maintenance_contract>()).Single().Title);

        // The redirect from the delete is not checked here; only the empty table afterwards
        // counts.
        await PostFormAsync(client, $"/Admin/ElevMaintenanceContract/Delete/{id}");
        Assert.Empty(await host.RowsAsync<elev_maintenance_contract>());
    }

    [Fact]
    public async Task ContractsAreNumberedFromTheStartNumberWhenTheSettingsSaySo()
    {
        using var host = new HostFactory();
        var client = host.Client();
        var customer = await CustomerAsync(host, "buyer");
        // This contract is created before numbering is switched on, so its typed number is kept as
        // given.
        await CreateAsync(client, customer.Id, "typed-1");

        // Both settings are written before the next create, so that request reads them.
        await SetSettingAsync(host, "eevatorsettings.maintenancecontractautomaticnumbering", "True");
        await SetSettingAsync(host, "eevatorsettings.maintenancecontractstartnumber", "MC-0009");
        // With numbering on, an empty number takes the start number MC-0009.
        await CreateAsync(client, customer.Id, "");
        // Numbering overrides the typed number as well. MC-0009 is followed by MC-0010: the
        // numeric tail goes up by one and keeps its four-digit width.
        await CreateAsync(client, customer.Id, "typed-2");

        // The rows are compared in insert order: first the contract made before numbering, then
        // the two numbered ones.
        Assert.Equal(new[] { "typed-1", "MC-0009", "MC-0010" }, (await host.RowsAsync<elev_maintenance_contract>()).Select(c => c.MaintenanceContractNum));
    }

    [Fact]
    public async Task ConditionsAreAddedListedEditedInAndOutOfPopupsAndDeleted()
    {
        using var host = new HostFactory();
        var client = host.Client();
        var id = await CreateAsync(client, (await CustomerAsync(host, "buyer")).Id, "M-1");

        // The create popup renders the parent contract id as a form value, so the posted condition
        // is linked to this contract.
        Assert.Contains($"value=\"{id}\"", await client.GetStringAsync($"/Admin/ElevMaintenanceContract/ElevMaintenanceContractConditionCreatePopup?elevMaintenanceContractId={id}"));
        // A successful popup post answers with JSON carrying result true instead of a redirect.
        var created = await JsonAsync(client, "/Admin/ElevMaintenanceContract/ElevMaintenanceContractConditionCreatePopup",
            ("ElevMaintenanceContractId", id.ToString()), ("Condition", "Two visits a month"), ("DisplayOrder", "1"));
        Assert.True(created.GetProperty("result").GetBoolean());
        // The condition's id is taken from the only row in its table.
        var conditionId = (await host.RowsAsync<elev_maintenance_contract_condition>()).Single().Id;
        // The conditions grid is filtered by the parent contract id.
        Assert.Equal(new[] { "Two visits a month" }, Column(await JsonAsync(client, "/Admin/ElevMaintenanceContract/ElevMaintenanceContractConditions", ("ElevMaintenanceContractId", id.ToString())), "condition"));

        Assert.Contains("Two visits a month", await client.GetStringAsync($"/Admin/ElevMaintenanceContract/ElevMaintenanceContractConditionEditPopup/{conditionId}"));
        // The condition is edited twice: first through the popup, then through the non-popup page,
        // which redirects to the posted ReturnUrl.
        await JsonAsync(client, "/Admin/ElevMaintenanceContract/ElevMaintenanceContractConditionEditPopup",
            ("Id", conditionId.ToString()), ("ElevMaintenanceContractId", id.ToString()), ("Condition", "Weekly visits"));
        Assert.Contains("Weekly visits", await client.GetStringAsync($"/Admin/ElevMaintenanceContract/ElevMaintenanceContractConditionsEditNoPopup/{conditionId}"));
        var noPopup = await PostFormAsync(client, "/Admin/ElevMaintenanceContract/ElevMaintenanceContractConditionsEditNoPopup",
            ("Id", conditionId.ToString()), ("ElevMaintenanceContractId", id.ToString()), ("Condition", "Daily visits"), ("ReturnUrl", $"/Admin/ElevMaintenanceContract/Edit/{id}"));
        Assert.Equal($"/Admin/ElevMaintenanceContract/Edit/{id}", noPopup.Headers.Location!.OriginalString);
        // The last edit wins: the stored text is the one from the non-popup post.
        Assert.Equal("Daily visits", (await host.RowsAsync<elev_maintenance_contract_condition>()).Single().Condition);

        await PostFormAsync(client, $"/Admin/ElevMaintenanceContract/ElevMaintenanceContractConditionDelete/{conditionId}");
        Assert.Empty(await host.RowsAsync<elev_maintenance_contract_condition>());
    }

    [Fact]
    public async Task TheCustomersSigningPageSavesTheEditAndMailsTheOtherSide()
    {
        using var host = new HostFactory();
        var client = host.Client();
        var customer = await CustomerAsync(host, "buyer");
        var owner = await CustomerAsync(host, "boss");
        // Giving boss the owner role makes that customer the recipient when the customer signs.
        await AddRoleAsync(host, owner, EevatorDefaults.OwnerRoleName);
        var id = await CreateAsync(client, customer.Id, "M-1");
        // The mails queued so far are counted, so only those caused by the signing are compared
        // below.
        var queued = (await host.RowsAsync<QueuedEmail>()).Count;

        // On the customer's signing page, the owner's approval is rendered as disabled, shown by
        // the field if_sign_owner_disabled holding True.
        Assert.Contains("name=\"if_sign_owner_disabled\" value=\"True\"", await client.GetStringAsync($"/Admin/ElevMaintenanceContract/EditForCustomer/{id}"));
        // The customer approves while the owner's approval stays unset. The post redirects to the
        // given ReturnUrl.
        var signed = await PostFormAsync(client, "/Admin/ElevMaintenanceContract/EditForCustomer", ("Id", id.ToString()), ("MaintenanceContractNum", "M-1"),
            ("Title", "Signed care"), ("CustomerId", customer.Id.ToString()), ("ApprovedByCustomer", "true"), ("if_sign_owner_disabled", "true"),
            ("ReturnUrl", $"/Admin/ElevMaintenanceContract/Edit/{id}"));
        Assert.Equal($"/Admin/ElevMaintenanceContract/Edit/{id}", signed.Headers.Location!.OriginalString);
        var contract = (await host.RowsAsync<elev_maintenance_contract>()).Single();
        Assert.Equal("Signed care", contract.Title);
        Assert.True(contract.ApprovedByCustomer);
        // The signing must queue exactly one new mail. Its recipient and subject are then checked
        // against the owner.
        var mail = Assert.Single((await host.RowsAsync<QueuedEmail>()).Skip(queued));
        Assert.Equal((owner.Email, true), (mail.To, mail.Subject.Contains("owner group that customer sign maintenance contract")));

        // the owner signs on the same page: the customer is told
        await PostFormAsync(client, "/Admin/ElevMaintenanceContract/EditForCustomer", ("Id", id.ToString()), ("MaintenanceContractNum", "M-1"),
            ("Title", "Signed care"), ("CustomerId", customer.Id.ToString()), ("ApprovedByCustomer", "true"), ("ApprovedByOwner", "true"), ("if_sign_owner_disabled", "false"));
        // The newest queued mail is taken as the one sent for the owner's signature.
        mail = (await host.RowsAsync<QueuedEmail>()).Last();
        Assert.Equal((customer.Email, true), (mail.To, mail.Subject.Contains("customer that owner sign maintenance contract")));
        Assert.True((await host.RowsAsync<elev_maintenance_contract>()).Single().ApprovedByOwner);
    }

    [Fact]
    public async Task PrintingGivesAPdfCarryingTheContractForARegisteredCustomerOnly()
    {
        using var host = new HostFactory();
        var client = host.Client();
        var customer = await CustomerAsync(host, "buyer");
        // A value row with a total of 1150 is inserted directly and linked through the extra
        // create field. In the PDF that total appears as 1,150.00, with a thousands separator and
        // two decimals.
        var value = await host.InsertAsync(new elev_maintenance_contract_value { Name = "Yearly fee", TotalWithTax = 1150m });
        var id = await CreateAsync(client, customer.Id, "M-42", "Lift care", ("ElevMaintenanceContractValueId", value.Id.ToString()));
        // One condition is added so that the PDF has condition text to show.
        await JsonAsync(client, "/Admin/ElevMaintenanceContract/ElevMaintenanceContractConditionCreatePopup", ("ElevMaintenanceContractId", id.ToString()), ("Condition", "Two visits a month"));

        var response = await client.GetAsync($"/Admin/ElevMaintenanceContract/PrintMaintenanceContract/{id}");
        Assert.Equal("application/pdf", response.Content.Headers.ContentType!.MediaType);
        // The PDF is read as text, so the checks below only pass when these strings appear
        // literally in the file.
        var pdf = await response.Content.ReadAsStringAsync();
        Assert.StartsWith("%PDF", pdf);
        foreach (var text in new[] { "Contract number: M-42", "Lift care", "buyer@example.com", "Yearly fee", "1,150.00", "Two visits a month" })
            Assert.Contains(text, pdf);

        // This customer is inserted straight into the table, with no role mappings added here.
        var stranger = await host.InsertAsync(new Nop.Core.Domain.Customers.Customer { Email = "x@example.com", CustomerGuid = Guid.NewGuid() });
        var other = await CreateAsync(client, stranger.Id, "M-43");
        // For this contract, printing answers with JSON whose success is false instead of a PDF.
        var refused = System.Text.Json.JsonDocument.Parse(await client.GetStringAsync($"/Admin/ElevMaintenanceContract/PrintMaintenanceContract/{other}"));
        Assert.False(refused.RootElement.GetProperty("success").GetBoolean());
    }
}
