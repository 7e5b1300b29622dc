/*
 * Exercises the maintenance contract value pages. These cover the fee records, their instalments
 * with popup and non-popup editing, recording a payment with an uploaded receipt picture, the
 * payments list and the instalment dropdown feed. A last test covers the mails queued when an
 * instalment is added. CreateValueAsync and AddInstalmentAsync post the forms that the tests build
 * on. Each test has its own HostFactory, and results are checked through JSON grids and by reading
 * rows directly from the database.
 */
using System.Net;
using Nop.Core.Domain.Media;
using Nop.Core.Domain.Messages;
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.ElevMaintenanceCardTests;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevMaintenanceContractValueTests
{
    /// <summary>
    /// Posts a value whose parts add up, 1000 plus 150 tax giving 1150, with save-continue, and
    /// returns the id parsed from the redirect.
    /// </summary>
    private static async Task<int> CreateValueAsync(HttpClient client)
    {
        var created = await PostFormAsync(client, "/Admin/ElevMaintenanceContractValue/Create", ("Name", "Yearly fee"), ("SumWithoutTax", "1000"), ("Tax", "150"), ("TotalWithTax", "1150"), ("save-continue", ""));
        Assert.Equal(HttpStatusCode.Redirect, created.StatusCode);
        return IdFromLocation(created);
    }

    /// <summary>
    /// Adds one instalment through the create popup with a fixed due date. The raw response is
    /// returned so callers can inspect the page the popup renders.
    /// </summary>
    private static async Task<HttpResponseMessage> AddInstalmentAsync(HttpClient client, int valueId, string name, string payment) =>
        await PostFormAsync(client, "/Admin/ElevMaintenanceContractValue/ElevMaintenanceContractValueDetailCreatePopup",
            ("ElevMaintenanceContractValueId", valueId.ToString()), ("Name", name), ("Payment", payment), ("DueDate", "2024-06-30"));

    [Fact]
    public async Task ValuesAreCreatedListedEditedAndDeleted()
    {
        using var host = new HostFactory();
        var client = host.Client();
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevMaintenanceContractValue/Create")).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevMaintenanceContractValue/List")).StatusCode);
        // A non-numeric Tax is not accepted, so the create form is rendered again instead of a
        // redirect. The form action in the reply shows this.
        var invalid = await PostFormAsync(client, "/Admin/ElevMaintenanceContractValue/Create", ("Name", "Bad"), ("Tax", "not-a-number"), ("save", ""));
        Assert.Contains("action=\"/Admin/ElevMaintenanceContractValue/Create\"", await invalid.Content.ReadAsStringAsync());
        var id = await CreateValueAsync(client);

        // The grid holds only the valid value; the rejected post stored nothing.
        Assert.Equal(new[] { "Yearly fee" }, Column(await JsonAsync(client, "/Admin/ElevMaintenanceContractValue/ElevMaintenanceContractValueList"), "name"));
        Assert.Contains("Yearly fee", await client.GetStringAsync($"/Admin/ElevMaintenanceContractValue/Edit/{id}"));
        // Only Name and TotalWithTax are posted, and the test checks just those two fields
        // afterwards.
        var edit = await PostFormAsync(client, "/Admin/ElevMaintenanceContractValue/Edit", ("Id", id.ToString()), ("Name", "Monthly fee"), ("TotalWithTax", "100"), ("save", ""));
        Assert.Equal("/Admin/ElevMaintenanceContractValue/List", edit.Headers.Location!.OriginalString);
        var value = (await host.RowsAsync<elev_maintenance_contract_value>()).Single();
        Assert.Equal(("Monthly fee", 100m), (value.Name, value.TotalWithTax));

        await PostFormAsync(client, $"/Admin/ElevMaintenanceContractValue/Delete/{id}");
        Assert.Empty(await host.RowsAsync<elev_maintenance_contract_value>());
    }

    [Fact]
    public async Task InstalmentsAreAddedListedEditedPaidAndDeleted()
    {
        using var host = new HostFactory();
        var client = host.Client();
        var id = await CreateValueAsync(client);

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync($"/Admin/ElevMaintenanceContractValue/ElevMaintenanceContractValueDetailCreatePopup?elevMaintenanceContractValueId={id}")).StatusCode);
        // After saving, the popup returns a page containing window.opener, the script handle back
        // to the window that opened the popup.
        Assert.Contains("window.opener", await (await AddInstalmentAsync(client, id, "First", "500")).Content.ReadAsStringAsync());
        await AddInstalmentAsync(client, id, "Second", "650");
        var grid = await JsonAsync(client, "/Admin/ElevMaintenanceContractValue/ElevMaintenanceContractValueDetails", ("ElevMaintenanceContractValueId", id.ToString()));
        Assert.Equal(new[] { "First", "Second" }, Column(grid, "name"));
        // Rows come back in insert order: details[0] is First and details[1] is Second.
        var details = await host.RowsAsync<elev_maintenance_contract_value_detail>();

        Assert.Contains("First", await client.GetStringAsync($"/Admin/ElevMaintenanceContractValue/ElevMaintenanceContractValueDetailEditPopup/{details[0].Id}"));
        // The edit popup renames First and changes its payment and due date.
        await PostFormAsync(client, "/Admin/ElevMaintenanceContractValue/ElevMaintenanceContractValueDetailEditPopup",
            ("Id", details[0].Id.ToString()), ("ElevMaintenanceContractValueId", id.ToString()), ("Name", "Down payment"), ("Payment", "550"), ("DueDate", "2024-05-31"));

        // recording the payment with its receipt picture
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync($"/Admin/ElevMaintenanceContractValue/EditInstalment/{details[0].Id}")).StatusCode);
        // The form is multipart because the receipt is sent as a file field named PictureFormFile.
        // The three bytes are arbitrary content labelled image/png.
        using var form = new MultipartFormDataContent
        {
            { new StringContent(details[0].Id.ToString()), "Id" }, { new StringContent(id.ToString()), "ElevMaintenanceContractValueId" },
            { new StringContent("Down payment"), "Name" }, { new StringContent("550"), "Payment" }, { new StringContent("2024-05-31"), "DueDate" },
            { new StringContent("true"), "PaidOff" }, { new StringContent("2024-05-20"), "PayOffDate" }, { new StringContent("R-77"), "PaymentReceiptNumber" },
            { new ByteArrayContent(new byte[] { 1, 2, 3 }) { Headers = { ContentType = new("image/png") } }, "PictureFormFile", "receipt.png" }
        };
        // Saving the paid instalment redirects to its parent value's edit page.
        var paid = await client.PostAsync("/Admin/ElevMaintenanceContractValue/EditInstalment", form);
        Assert.Equal($"/Admin/ElevMaintenanceContractValue/Edit/{id}", paid.Headers.Location!.OriginalString);
        var instalment = (await host.RowsAsync<elev_maintenance_contract_value_detail>()).First();
        // The posted date 2024-05-20 is bound to midnight of that day. Payment is nullable, so the
        // test reads its Value.
        Assert.Equal(("Down payment", 550m, true, "R-77", new DateTime(2024, 5, 20)), (instalment.Name, instalment.Payment!.Value, instalment.PaidOff, instalment.PaymentReceiptNumber, instalment.PayOffDate));
        // The uploaded bytes are stored in a Picture row, and the instalment keeps that row's id.
        Assert.Equal(new byte[] { 1, 2, 3 }, (await host.RowsAsync<Picture>()).Single(p => p.Id == instalment.PictureId).BinaryData);

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync($"/Admin/ElevMaintenanceContractValue/EditInstalmentNoPopup/{details[1].Id}")).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevMaintenanceContractValue/ListPayments")).StatusCode);
        // The second instalment is edited outside a popup and not marked paid. The post redirects
        // to the ReturnUrl it sent.
        var noPopup = await PostFormAsync(client, "/Admin/ElevMaintenanceContractValue/EditInstalmentNoPopup", ("Id", details[1].Id.ToString()),
            ("ElevMaintenanceContractValueId", id.ToString()), ("Name", "Rest"), ("Payment", "600"), ("ReturnUrl", "/Admin/ElevMaintenanceContractValue/ListPayments"));
        Assert.Equal("/Admin/ElevMaintenanceContractValue/ListPayments", noPopup.Headers.Location!.OriginalString);

        var payments = await JsonAsync(client, "/Admin/ElevMaintenanceContractValue/ListPayments");
        // Both instalments belong to one value, so its name repeats in every row. paidOff is
        // rendered as the text True or False.
        Assert.Equal(new[] { "Yearly fee", "Yearly fee" }, Column(payments, "contractName"));
        Assert.Equal(new[] { "True", "False" }, Column(payments, "paidOff"));
        var dropdown = System.Text.Json.JsonDocument.Parse(await client.GetStringAsync($"/Admin/ElevMaintenanceContractValue/GetElevMaintenanceContractValueDetailsByElevMaintenanceContractValueId?elevMaintenanceContractValueId={id}"));
        // The dropdown names each instalment by its payment with two decimals, so 550 becomes
        // 550.00 and 600 becomes 600.00.
        Assert.Equal(new[] { "550.00", "600.00" }, dropdown.RootElement.EnumerateArray().Select(i => i.GetProperty("name").GetString()));

        // Deleting one instalment leaves the other in place.
        await PostFormAsync(client, $"/Admin/ElevMaintenanceContractValue/ElevMaintenanceContractValueDetailDelete/{details[1].Id}");
        Assert.Single(await host.RowsAsync<elev_maintenance_contract_value_detail>());
    }

    [Fact]
    public async Task AnInstalmentRecordedInThePopupMailsTheOwnerAndContractGroupsAndThanksTheContractsCustomer()
    {
        using var host = new HostFactory();
        var client = host.Client();
        var customer = await CustomerAsync(host, "buyer");
        var owner = await CustomerAsync(host, "boss");
        // The owner role makes boss one of the mail recipients.
        await AddRoleAsync(host, owner, EevatorDefaults.OwnerRoleName);
        var manager = await CustomerAsync(host, "manager");
        // The contracts role makes manager a recipient too.
        await AddRoleAsync(host, manager, EevatorDefaults.ContractsRoleName);
        var id = await CreateValueAsync(client);
        // The value is linked to a contract for buyer, and through a maintenance card to an
        // elevator. This lets the thanks mail name both the customer and the elevator.
        var contract = await host.InsertAsync(new elev_maintenance_contract { MaintenanceContractNum = "M-1", CustomerId = customer.Id, ElevMaintenanceContractValueId = id });
        var elevator = await host.InsertAsync(new elev_gen_elevator { Name = "Tower lift", ElevNumber = "E-9" });
        await host.InsertAsync(new elev_maintenance_card { Name = "Card", MaintenanceContractId = contract.Id, ElevGenElevatorId = elevator.Id });

        // Adding the instalment through the popup is the only step that queues mail in this test.
        await AddInstalmentAsync(client, id, "First", "500");

        var mails = await host.RowsAsync<QueuedEmail>();
        // There must be exactly three mails, one per address. They are sorted, so the order in
        // which they were queued does not matter.
        Assert.Equal(new[] { "boss@example.com", "buyer@example.com", "manager@example.com" }, mails.Select(m => m.To).OrderBy(t => t));
        Assert.Contains("ownergroup that customer pay maintenance instalment", mails.Single(m => m.To == owner.Email).Subject);
        Assert.Contains("contract group that customer pay maintenance instalment", mails.Single(m => m.To == manager.Email).Subject);
        var thanks = mails.Single(m => m.To == customer.Email);
        Assert.Contains("customer thanks for pay maintenance instalment", thanks.Subject);
        // The elevator is written as its name, a dash, then its number.
        Assert.Contains("Tower lift - E-9", thanks.Body);
        // The instalment's payment of 500 appears with two decimals.
        Assert.Contains("500.00", thanks.Body);
    }
}
