/*
 * Covers receipt reports. The first test runs create, list, edit and delete and shows that none of
 * these queues mail. The second adds, edits and deletes pledges through popups. The last test
 * shows that the customer's signature on the signing page is saved and mailed only to customers in
 * the owner and maintenance groups. Customers, roles and reports are inserted directly into the
 * database, and message templates are extended so the mail body can be checked.
 */
using System.Net;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Messages;
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.ElevChangedPartsAssayTests;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevReceiptReportTests
{
    [Fact]
    public async Task ReceiptReportsAreCreatedListedEditedAndDeletedWithoutMail()
    {
        using var host = new HostFactory();
        var client = host.Client();

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevReceiptReport/List")).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevReceiptReport/Create")).StatusCode);
        // This uses plain save, so the id is read from the only stored row instead of from a
        // redirect.
        await PostFormAsync(client, "/Admin/ElevReceiptReport/Create", ("Title", "Handover"), ("ReportNumber", "RR-1"), ("CustomerId", "1"), ("save", ""));
        var id = Assert.Single(await host.RowsAsync<elev_receipt_report>()).Id;

        Assert.Equal(new[] { "RR-1" }, Column(await JsonAsync(client, "/Admin/ElevReceiptReport/ElevReceiptReportList"), "reportNumber"));
        Assert.Contains("Handover", await client.GetStringAsync($"/Admin/ElevReceiptReport/Edit/{id}"));
        await PostFormAsync(client, "/Admin/ElevReceiptReport/Edit", ("Id", id.ToString()), ("Title", "Final handover"), ("ReportNumber", "RR-1"), ("CustomerId", "1"), ("save", ""));
        Assert.Equal("Final handover", Assert.Single(await host.RowsAsync<elev_receipt_report>()).Title);

        // Deleting redirects back to the list.
        var deleted = await PostFormAsync(client, $"/Admin/ElevReceiptReport/Delete/{id}");
        Assert.Equal("/Admin/ElevReceiptReport/List", deleted.Headers.Location!.OriginalString);
        Assert.Empty(await host.RowsAsync<elev_receipt_report>());
        // Nothing in the create, edit or delete steps queued a mail.
        Assert.Empty(await host.RowsAsync<QueuedEmail>());
    }

    [Fact]
    public async Task PledgesAreAddedEditedListedAndDeletedThroughThePopups()
    {
        using var host = new HostFactory();
        var client = host.Client();
        // The report is inserted directly, so the pledge popups have a parent to attach to.
        var report = await host.InsertAsync(new elev_receipt_report { Title = "Handover" });

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync($"/Admin/ElevReceiptReport/ElevReceiptReportPledgeCreatePopup?elevReceiptReportId={report.Id}")).StatusCode);
        var added = await PostFormAsync(client, "/Admin/ElevReceiptReport/ElevReceiptReportPledgeCreatePopup", ("ElevReceiptReportId", report.Id.ToString()),
            ("Pledge", "Keep the pit dry"), ("DisplayOrder", "1"));
        // The popup answers a save with a page that uses window.opener.
        Assert.Contains("window.opener", await added.Content.ReadAsStringAsync());
        var pledge = Assert.Single(await host.RowsAsync<elev_receipt_report_pledge>());

        Assert.Contains("Keep the pit dry", await client.GetStringAsync($"/Admin/ElevReceiptReport/ElevReceiptReportPledgeEditPopup/{pledge.Id}"));
        await PostFormAsync(client, "/Admin/ElevReceiptReport/ElevReceiptReportPledgeEditPopup", ("Id", pledge.Id.ToString()),
            ("ElevReceiptReportId", report.Id.ToString()), ("Pledge", "Keep the pit dry and locked"), ("DisplayOrder", "1"));
        // The pledges grid is filtered by the parent report's id.
        var pledges = await JsonAsync(client, "/Admin/ElevReceiptReport/ElevReceiptReportPledges", ("ElevReceiptReportId", report.Id.ToString()));
        Assert.Equal(new[] { "Keep the pit dry and locked" }, Column(pledges, "pledge"));

        await PostFormAsync(client, $"/Admin/ElevReceiptReport/ElevReceiptReportPledgeDelete/{pledge.Id}");
        Assert.Empty(await host.RowsAsync<elev_receipt_report_pledge>());
    }

    [Fact]
    public async Task TheCustomersSignatureIsSavedAndMailedToTheOwnerAndMaintenanceGroups()
    {
        using var host = new HostFactory();
        var client = host.Client();
        // The roles seeded by the install are looked up by system name.
        var roles = await host.RowsAsync<CustomerRole>();
        // Three customers each get one role. The Registered customer must not receive mail, while
        // the other two must.
        foreach (var (email, role) in new[] { ("owner@lift.test", "OwnerGroup"), ("tech@lift.test", "Maintenance Group"), ("other@lift.test", "Registered") })
        {
            var customer = await host.InsertAsync(new Customer { Email = email, FirstName = email, Active = true, CustomerGuid = Guid.NewGuid() });
            await host.InsertAsync(new CustomerCustomerRoleMapping { CustomerId = customer.Id, CustomerRoleId = roles.Single(r => r.SystemName == role).Id });
        }
        // The report is stored with the owner's approval already given.
        var report = await host.InsertAsync(new elev_receipt_report { Title = "Handover", ReportNumber = "RR-1", CustomerId = 1, ApprovedByOwner = true });
        // The report's identifying text is appended to the message templates in brackets, so each
        // body can be checked for [RR-1].
        await ElevQuoteTests.AppendToTemplatesAsync(host, "[%elev.ReceiptReportValue.IdentifyText%]");

        var page = await client.GetStringAsync($"/Admin/ElevReceiptReport/EditForCustomer/{report.Id}");
        Assert.Contains("RR-1", page);
        // The signing page renders the owner's approval as True.
        Assert.Contains("name=\"ApprovedByOwner\" value=\"True\"", page);
        // The customer approves, and the owner flag is posted as true as well.
        var signed = await PostFormAsync(client, "/Admin/ElevReceiptReport/EditForCustomer", ("Id", report.Id.ToString()), ("Title", "Handover"),
            ("ReportNumber", "RR-1"), ("CustomerId", "1"), ("ApprovedByOwner", "true"), ("ApprovedByCustomer", "true"));
        Assert.Equal(HttpStatusCode.Redirect, signed.StatusCode);

        var saved = Assert.Single(await host.RowsAsync<elev_receipt_report>());
        Assert.True(saved.ApprovedByCustomer && saved.ApprovedByOwner);
        // Sorting by address puts the owner first and the maintenance technician second.
        var mails = (await host.RowsAsync<QueuedEmail>()).OrderBy(m => m.To).ToList();
        Assert.Equal(new[] { "owner@lift.test", "tech@lift.test" }, mails.Select(m => m.To));
        Assert.Contains("ownergroup that customer sign receiptreport", mails[0].Subject);
        Assert.Contains("maintenancegroup that customer sign receiptreport", mails[1].Subject);
        // Each body contains the report number in the brackets added to the templates.
        Assert.All(mails, m => Assert.Contains("[RR-1]", m.Body));
    }
}
