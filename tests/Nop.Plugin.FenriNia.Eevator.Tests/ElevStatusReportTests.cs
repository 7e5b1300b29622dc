/*
 * Exercises the admin status-report pages end to end through an in-process host, each test on a
 * fresh database file of its own. Tests post forms with PostFormAsync and check the HTTP
 * responses, the grid JSON read through JsonAsync and Column, and the rows read straight from the
 * database. Redirects are not followed, so a new record's id is taken from the Location header of
 * a save-continue post, and the Edit and Delete URLs are built from it. Records the forms only
 * refer to, such as a corporation or a product, are inserted directly with InsertAsync.
 */
using System.Net;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.ElevChangedPartsAssayTests;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevStatusReportTests
{
    [Fact]
    public async Task StatusReportsAreCreatedListedEditedAndDeleted()
    {
        using var host = new HostFactory();
        var client = host.Client();
        // The create form below posts CorporateId 1, and the list expects this name back as
        // corporateName.
        await host.InsertAsync(new elev_corporation { Name = "Lift Co" });

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevStatusReport/List")).StatusCode);
        Assert.Contains("Lift Co", await client.GetStringAsync("/Admin/ElevStatusReport/Create"));
        // Posting save-continue makes Create redirect to the new record, and IdFromLocation reads
        // the trailing digits of that Location, so "/Admin/ElevStatusReport/Edit/7" gives 7.
        var created = await PostFormAsync(client, "/Admin/ElevStatusReport/Create", ("Title", "Door fault"), ("StatusDateUtc", "2024-05-01"),
            ("CorporateId", "1"), ("CustomerName", "Tower A"), ("Problem", "Door stuck"), ("save-continue", ""));
        var id = IdFromLocation(created);

        // The search term appears only in CustomerName ("Tower A"), not in the title, yet the
        // report must still come back.
        var list = await JsonAsync(client, "/Admin/ElevStatusReport/ElevStatusReportList", ("SearchTitle", "Tower"));
        Assert.Equal(new[] { "Door fault" }, Column(list, "title"));
        Assert.Equal(new[] { "Lift Co" }, Column(list, "corporateName"));

        Assert.Contains("Door stuck", await client.GetStringAsync($"/Admin/ElevStatusReport/Edit/{id}"));
        await PostFormAsync(client, "/Admin/ElevStatusReport/Edit", ("Id", id.ToString()), ("Title", "Door fixed"), ("CorporateId", "1"), ("save", ""));
        // Assert.Single also shows the edit changed the existing row instead of adding a second
        // one.
        Assert.Equal("Door fixed", Assert.Single(await host.RowsAsync<elev_status_report>()).Title);

        await PostFormAsync(client, $"/Admin/ElevStatusReport/Delete/{id}");
        Assert.Empty(await host.RowsAsync<elev_status_report>());
    }

    [Fact]
    public async Task ChangedItemsArePickedFromProductsAtTheirPriceEditedAndDeleted()
    {
        using var host = new HostFactory();
        var client = host.Client();
        var report = await host.InsertAsync(new elev_status_report { Title = "Door fault" });
        // The published product's price of 80 is what the picker lists and what the new changed
        // item is expected to copy.
        await host.InsertAsync(new Product { Name = "Door motor", Price = 80m, Published = true });

        Assert.Contains("products-grid", await client.GetStringAsync($"/Admin/ElevStatusReport/ProductAddPopup?elevStatusReportId={report.Id}"));
        var picker = await JsonAsync(client, "/Admin/ElevStatusReport/ProductAddPopupList");
        Assert.Equal(new[] { ("Door motor", "80") }, Column(picker, "name").Zip(Column(picker, "price")));
        // SelectedProductIds 1 refers to the product inserted above.
        await PostFormAsync(client, "/Admin/ElevStatusReport/ProductAddPopup", ("ElevStatusReportId", report.Id.ToString()), ("SelectedProductIds", "1"), ("save", ""));
        var item = Assert.Single(await host.RowsAsync<elev_status_report_changed_item>());
        // A picked product starts at quantity 1 at the product's price, so the total is 1 × 80 =
        // 80.
        Assert.Equal((report.Id, 1m, 80m, 80m), (item.ElevStatusReportId, item.Quantity.Value, item.UnitPrice.Value, item.Total.Value));

        // The posted total is quantity times unit price, 2 × 80 = 160, and the grid below must
        // return it.
        await PostFormAsync(client, "/Admin/ElevStatusReport/ElevStatusReportChangedItemUpdate", ("Id", item.Id.ToString()), ("ProductId", "1"),
            ("ElevStatusReportId", report.Id.ToString()), ("Quantity", "2"), ("UnitPrice", "80"), ("Total", "160"));
        var items = await JsonAsync(client, "/Admin/ElevStatusReport/ElevStatusReportChangedItems", ("ElevStatusReportId", report.Id.ToString()));
        Assert.Equal(new[] { "Door motor" }, Column(items, "productName"));
        Assert.Equal(new[] { "160" }, Column(items, "total"));

        await PostFormAsync(client, $"/Admin/ElevStatusReport/ElevStatusReportChangedItemDelete/{item.Id}");
        Assert.Empty(await host.RowsAsync<elev_status_report_changed_item>());
    }

    [Fact]
    public async Task AReportWithAnEmptyCorporationIsShownAgainAndAnUnknownIdGoesBackToTheList()
    {
        using var host = new HostFactory();
        var client = host.Client();

        // An empty CorporateId makes the post invalid: the create form is rendered again with
        // status 200, and no row is stored.
        var invalid = await PostFormAsync(client, "/Admin/ElevStatusReport/Create", ("Title", "Bad"), ("CorporateId", ""), ("save", ""));
        Assert.Equal(HttpStatusCode.OK, invalid.StatusCode);
        Assert.Contains("action=\"/Admin/ElevStatusReport/Create\"", await invalid.Content.ReadAsStringAsync());
        Assert.Empty(await host.RowsAsync<elev_status_report>());

        // Editing an id that does not exist redirects to the list; the raw Location is readable
        // because the client does not follow redirects.
        Assert.Equal("/Admin/ElevStatusReport/List", (await client.GetAsync("/Admin/ElevStatusReport/Edit/99")).Headers.Location!.OriginalString);
    }
}
