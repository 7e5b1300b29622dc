/*
 * Exercises the dismissal notice admin pages: header CRUD tied to a corporation, product lines
 * added through a picker popup, and two refused requests. Grid and line endpoints return JSON with
 * a data array, read through JsonAsync and Column from ElevChangedPartsAssayTests. Lines hang off
 * a notice row. The third test shows that a notice which still has lines is kept and the request
 * is sent back to its edit page. It also shows that an invalid create redisplays the form with an
 * OK status and adds no row.
 */
using System.Net;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.ElevChangedPartsAssayTests;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevDismissalNoticeTests
{
    [Fact]
    public async Task NoticesAreCreatedListedEditedAndDeleted()
    {
        using var host = new HostFactory();
        var client = host.Client();
        // The corporation must exist before the create page is loaded, since that page lists it.
        // The test relies on it getting id 1 for the CorporationId posts.
        await host.InsertAsync(new elev_corporation { Name = "Lift Co" });

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevDismissalNotice/List")).StatusCode);
        Assert.Contains("Lift Co", await client.GetStringAsync("/Admin/ElevDismissalNotice/Create"));
        // The save-continue button is used so that the response leads to the new notice, from
        // which IdFromLocation takes its id.
        var created = await PostFormAsync(client, "/Admin/ElevDismissalNotice/Create", ("Title", "Cable payment"), ("DismissalNoticeNum", "DN-1"),
            ("NoticeDate", "2024-05-01"), ("CorporationId", "1"), ("TotalWithTax", "115"), ("save-continue", ""));
        var id = IdFromLocation(created);

        // The row is found although its title lacks "DN-1", so the SearchTitle filter also matches
        // the notice number, combined here with the corporation filter.
        var list = await JsonAsync(client, "/Admin/ElevDismissalNotice/ElevDismissalNoticeList", ("SearchTitle", "DN-1"), ("SearchCorporationId", "1"));
        Assert.Equal(new[] { "Cable payment" }, Column(list, "title"));
        // The grid shows the corporation's name for CorporationId 1 in corporateName.
        Assert.Equal(new[] { "Lift Co" }, Column(list, "corporateName"));

        Assert.Contains("DN-1", await client.GetStringAsync($"/Admin/ElevDismissalNotice/Edit/{id}"));
        // Only the title and corporation are posted, and only the title is checked afterwards.
        await PostFormAsync(client, "/Admin/ElevDismissalNotice/Edit", ("Id", id.ToString()), ("Title", "Rope payment"), ("CorporationId", "1"), ("save", ""));
        Assert.Equal("Rope payment", Assert.Single(await host.RowsAsync<elev_dismissal_notice>()).Title);

        // This notice has no lines, so the delete goes through, unlike the notice in the third
        // test.
        await PostFormAsync(client, $"/Admin/ElevDismissalNotice/Delete/{id}");
        Assert.Empty(await host.RowsAsync<elev_dismissal_notice>());
    }

    [Fact]
    public async Task ProductLinesAreAddedThroughThePickerUpdatedAndDeleted()
    {
        using var host = new HostFactory();
        var client = host.Client();
        // The product inserted next is the only one, so product id 1 in later posts refers to it.
        var notice = await host.InsertAsync(new elev_dismissal_notice { Title = "Cable payment" });
        await host.InsertAsync(new Product { Name = "Steel rope", Published = true });

        Assert.Contains("products-grid", await client.GetStringAsync($"/Admin/ElevDismissalNotice/ProductAddPopup?elevDismissalNoticeId={notice.Id}"));
        // The popup list is asked without any search fields and returns the single published
        // product.
        Assert.Equal(new[] { "Steel rope" }, Column(await JsonAsync(client, "/Admin/ElevDismissalNotice/ProductAddPopupList"), "name"));
        await PostFormAsync(client, "/Admin/ElevDismissalNotice/ProductAddPopup", ("ElevDismissalNoticeId", notice.Id.ToString()), ("SelectedProductIds", "1"), ("save", ""));
        var line = Assert.Single(await host.RowsAsync<elev_dismissal_notice_detail>());
        // A picked product becomes a line with Quantity 0. The amount is set only by the later
        // detail update.
        Assert.Equal((notice.Id, 1, 0), (line.ElevDismissalNoticeId, line.ProductId, line.Quantity));

        // The update posts the whole line: its id, product, notice and the new quantity 4.
        await PostFormAsync(client, "/Admin/ElevDismissalNotice/ElevDismissalNoticeDetailUpdate", ("Id", line.Id.ToString()), ("ProductId", "1"),
            ("ElevDismissalNoticeId", notice.Id.ToString()), ("Quantity", "4"));
        var lines = await JsonAsync(client, "/Admin/ElevDismissalNotice/ElevDismissalNoticeDetails", ("ElevDismissalNoticeId", notice.Id.ToString()));
        // Id and quantity come back as JSON numbers and are compared through ToString. productName
        // is resolved from the product row.
        Assert.Equal(new[] { (line.Id.ToString(), "Steel rope", "4") },
            lines.GetProperty("data").EnumerateArray().Select(r => (r.GetProperty("id").ToString(), r.GetProperty("productName").GetString(), r.GetProperty("quantity").ToString())));

        await PostFormAsync(client, $"/Admin/ElevDismissalNotice/ElevDismissalNoticeDetailDelete/{line.Id}");
        Assert.Empty(await host.RowsAsync<elev_dismissal_notice_detail>());
    }

    [Fact]
    public async Task ANoticeWithLinesIsNotDeletedAndAnInvalidCreateIsShownAgain()
    {
        using var host = new HostFactory();
        var client = host.Client();
        var notice = await host.InsertAsync(new elev_dismissal_notice { Title = "Cable payment" });
        // Only the existence of this line matters here: it is what makes the following delete
        // refuse.
        await host.InsertAsync(new elev_dismissal_notice_detail { ElevDismissalNoticeId = notice.Id, ProductId = 1 });

        var refused = await PostFormAsync(client, $"/Admin/ElevDismissalNotice/Delete/{notice.Id}");
        // The refusal redirects to the notice's edit page. OriginalString keeps the relative path
        // as sent.
        Assert.Equal($"/Admin/ElevDismissalNotice/Edit/{notice.Id}", refused.Headers.Location!.OriginalString);
        Assert.Single(await host.RowsAsync<elev_dismissal_notice>());

        // An empty CorporationId makes the create invalid.
        var invalid = await PostFormAsync(client, "/Admin/ElevDismissalNotice/Create", ("Title", "Bad"), ("CorporationId", ""), ("save", ""));
        Assert.Equal(HttpStatusCode.OK, invalid.StatusCode);
        Assert.Contains("action=\"/Admin/ElevDismissalNotice/Create\"", await invalid.Content.ReadAsStringAsync());
        // The one row is still the seeded notice, so the invalid create stored nothing.
        Assert.Single(await host.RowsAsync<elev_dismissal_notice>());
    }
}
