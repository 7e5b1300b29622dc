/*
 * Checks the warranty-and-maintenance certificate pages: create with validation, search by
 * customer, edit, print and delete. A customer named "buyer" is created first through
 * CustomerAsync, and the certificate refers to it by id. Printing is followed by hand: the print
 * action answers with a redirect, and the text at its Location is checked for the certificate's
 * fields.
 */
using System.Net;
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.ElevMaintenanceCardTests;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevWarrantyMaintenanceCertificateTests
{
    [Fact]
    public async Task CertificatesAreCreatedListedEditedPrintedAndDeleted()
    {
        using var host = new HostFactory();
        var client = host.Client();
        var customer = await CustomerAsync(host, "buyer");
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevWarrantyMaintenanceCertificate/Create")).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevWarrantyMaintenanceCertificate/List")).StatusCode);
        // ElevatorsNumber "not-a-number" makes the post invalid, so the create form is rendered
        // again instead of a record being saved.
        var invalid = await PostFormAsync(client, "/Admin/ElevWarrantyMaintenanceCertificate/Create", ("Title", "Bad"), ("ElevatorsNumber", "not-a-number"), ("save", ""));
        Assert.Contains("action=\"/Admin/ElevWarrantyMaintenanceCertificate/Create\"", await invalid.Content.ReadAsStringAsync());
        // save-continue redirects to the new record, which gives the id for the later URLs.
        var created = await PostFormAsync(client, "/Admin/ElevWarrantyMaintenanceCertificate/Create", ("Title", "Warranty"), ("WarrantyMaintenanceCertificateNum", "W-1"),
            ("CustomerId", customer.Id.ToString()), ("ProjectName", "Tower"), ("WarrantyNote", "Two years on parts"), ("save-continue", ""));
        var id = IdFromLocation(created);

        // The customer filter's field name, SearchCustomertId, is posted exactly as spelled.
        var list = await JsonAsync(client, "/Admin/ElevWarrantyMaintenanceCertificate/List", ("SearchCustomertId", customer.Id.ToString()));
        Assert.Equal(new[] { "W-1" }, Column(list, "warrantyMaintenanceCertificateNum"));
        Assert.Equal(new[] { "buyer" }, Column(list, "customerName"));

        Assert.Contains("Two years on parts", await client.GetStringAsync($"/Admin/ElevWarrantyMaintenanceCertificate/Edit/{id}"));
        var edit = await PostFormAsync(client, "/Admin/ElevWarrantyMaintenanceCertificate/Edit", ("Id", id.ToString()), ("Title", "Warranty and maintenance"),
            ("WarrantyMaintenanceCertificateNum", "W-1"), ("CustomerId", customer.Id.ToString()), ("WarrantyNote", "Three years on parts"), ("save", ""));
        // A plain save redirects to the list; save-continue would go to the record instead.
        Assert.Equal("/Admin/ElevWarrantyMaintenanceCertificate/List", edit.Headers.Location!.OriginalString);
        Assert.Equal("Warranty and maintenance", (await host.RowsAsync<elev_warranty_maintenance_certificate>()).Single().Title);

        // The print response is a redirect; its Location is fetched next, and its content is read
        // as text.
        var print = await client.GetAsync($"/Admin/ElevWarrantyMaintenanceCertificate/PrintWarrantyMaintenanceCertificate/{id}");
        var pdf = await client.GetStringAsync(print.Headers.Location);
        Assert.Contains("Certificate number: W-1", pdf);
        // The printed text shows the edited note, not the note given at creation.
        Assert.Contains("Three years on parts", pdf);

        await PostFormAsync(client, $"/Admin/ElevWarrantyMaintenanceCertificate/Delete/{id}");
        Assert.Empty(await host.RowsAsync<elev_warranty_maintenance_certificate>());
    }
}
