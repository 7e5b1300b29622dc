/*
 * Tests the changed-parts assay admin pages and holds two helpers that the note tests also use. An
 * assay is created with its status report and corporation, found through the list search, edited
 * and deleted. Its part lines are added by picking products in a popup, then updated, listed with
 * their product name and total, and deleted. An assay without its date is refused, and asking for
 * the lines of an assay that does not exist gets a JSON error instead of rows.
 */
using System.Net;
using System.Text.Json;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevChangedPartsAssayTests
{
    /// <summary>
    /// Posts the form fields, throws on any non-success status, and returns the parsed root, so
    /// callers can read either the data rows or an error property.
    /// </summary>
    internal static async Task<JsonElement> JsonAsync(HttpClient client, string url, params (string, string)[] fields)
    {
        var response = await PostFormAsync(client, url, fields);
        response.EnsureSuccessStatusCode();
        return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
    }

    /// <summary>
    /// ToString gives each cell's JSON text, so a number such as 37.5 compares as the string 37.5
    /// and a string cell compares as its plain value.
    /// </summary>
    internal static IEnumerable<string> Column(JsonElement list, string name) =>
        list.GetProperty("data").EnumerateArray().Select(r => r.GetProperty(name).ToString());

    [Fact]
    public async Task AssaysAreCreatedListedEditedAndDeleted()
    {
        using var host = new HostFactory();
        var client = host.Client();
        await host.InsertAsync(new elev_corporation { Name = "Lift Co" });
        await host.InsertAsync(new elev_status_report { Title = "Door fault" });

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevChangedPartsAssay/List")).StatusCode);
        // The create page offers the status reports to pick from, so the inserted report's title
        // shows on it.
        Assert.Contains("Door fault", await client.GetStringAsync("/Admin/ElevChangedPartsAssay/Create"));
        var created = await PostFormAsync(client, "/Admin/ElevChangedPartsAssay/Create", ("Title", "Cable check"), ("AssayDate", "2024-05-01"),
            ("ElevStatusReportId", "1"), ("CorporateId", "1"), ("ElevatorNum", "E-7"), ("save-continue", ""));
        var id = IdFromLocation(created);

        // The search text E-7 appears only in the elevator number and not in the title, yet the
        // row is found, so the SearchTitle filter also matches that column.
        var list = await JsonAsync(client, "/Admin/ElevChangedPartsAssay/ElevChangedPartsAssayList", ("SearchTitle", "E-7"));
        Assert.Equal(new[] { "Cable check" }, Column(list, "title"));
        // statusReportName and corporateName come from the rows with id 1 that the posted ids
        // point to.
        Assert.Equal(new[] { "Door fault" }, Column(list, "statusReportName"));
        Assert.Equal(new[] { "Lift Co" }, Column(list, "corporateName"));

        Assert.Contains("Cable check", await client.GetStringAsync($"/Admin/ElevChangedPartsAssay/Edit/{id}"));
        await PostFormAsync(client, "/Admin/ElevChangedPartsAssay/Edit", ("Id", id.ToString()), ("Title", "Rope check"), ("AssayDate", "2024-05-02"), ("save", ""));
        Assert.Equal("Rope check", (await host.RowsAsync<elev_changed_parts_assay>()).Single(a => a.Id == id).Title);

        await PostFormAsync(client, $"/Admin/ElevChangedPartsAssay/Delete/{id}");
        Assert.DoesNotContain(await host.RowsAsync<elev_changed_parts_assay>(), a => a.Id == id);
    }

    [Fact]
    public async Task PartLinesArePickedFromProductsEditedAndDeleted()
    {
        using var host = new HostFactory();
        var client = host.Client();
        var assay = await host.InsertAsync(new elev_changed_parts_assay { Title = "Cable check" });
        await host.InsertAsync(new Product { Name = "Steel rope", Price = 12.5m, Published = true });
        // Product 2 is marked as a child of grouped product 1.
        await host.InsertAsync(new Product { Name = "Grouped child", Published = true, ParentGroupedProductId = 1 });

        Assert.Contains("products-grid", await client.GetStringAsync($"/Admin/ElevChangedPartsAssay/ProductAddPopup?elevChangedPartsAssayId={assay.Id}"));
        var products = await JsonAsync(client, "/Admin/ElevChangedPartsAssay/ProductAddPopupList", ("SearchProductName", "rope"));
        // Only the product whose name contains rope is returned.
        Assert.Equal(new[] { "Steel rope" }, Column(products, "name"));

        // Both product ids are posted, but only one line, for product 1 with quantity 1, is
        // stored, so the grouped child adds no line.
        var saved = await PostFormAsync(client, "/Admin/ElevChangedPartsAssay/ProductAddPopup", ("ElevChangedPartsAssayId", assay.Id.ToString()),
            ("SelectedProductIds", "1"), ("SelectedProductIds", "2"), ("save", ""));
        // On save the popup answers with a script that reaches its opener window instead of a
        // redirect.
        Assert.Contains("window.opener", await saved.Content.ReadAsStringAsync());
        var line = Assert.Single(await host.RowsAsync<elev_changed_parts_assay_detail>(), l => l.ElevChangedPartsAssayId == assay.Id);
        Assert.Equal((1, 1m), (line.ProductId, line.Quantity.Value));

        // Quantity 3 at a unit price of 12.5 gives the posted total 37.5, which the details list
        // returns as the line total.
        await PostFormAsync(client, "/Admin/ElevChangedPartsAssay/ElevChangedPartsAssayDetailUpdate", ("Id", line.Id.ToString()), ("ProductId", "1"),
            ("ElevChangedPartsAssayId", assay.Id.ToString()), ("Quantity", "3"), ("UnitPrice", "12.5"), ("Total", "37.5"));
        var lines = await JsonAsync(client, "/Admin/ElevChangedPartsAssay/ElevChangedPartsAssayDetails", ("ElevChangedPartsAssayId", assay.Id.ToString()));
        Assert.Equal(new[] { "Steel rope" }, Column(lines, "productName"));
        Assert.Equal(new[] { "37.5" }, Column(lines, "total"));

        await PostFormAsync(client, $"/Admin/ElevChangedPartsAssay/ElevChangedPartsAssayDetailDelete/{line.Id}");
        Assert.DoesNotContain(await host.RowsAsync<elev_changed_parts_assay_detail>(), l => l.Id == line.Id);
    }

    [Fact]
    public async Task AnAssayWithoutItsDateIsShownAgainAndTheLinesOfAMissingAssayAreRefused()
    {
        using var host = new HostFactory();
        var client = host.Client();

        var invalid = await PostFormAsync(client, "/Admin/ElevChangedPartsAssay/Create", ("Title", "No date"), ("AssayDate", ""), ("save", ""));
        Assert.Equal(HttpStatusCode.OK, invalid.StatusCode);
        Assert.Contains("action=\"/Admin/ElevChangedPartsAssay/Create\"", await invalid.Content.ReadAsStringAsync());
        Assert.DoesNotContain(await host.RowsAsync<elev_changed_parts_assay>(), a => a.Title == "No date");

        // 42 names no assay; the call still succeeds, and the reply carries an error property
        // instead of rows.
        var lines = await JsonAsync(client, "/Admin/ElevChangedPartsAssay/ElevChangedPartsAssayDetails", ("ElevChangedPartsAssayId", "42"));
        Assert.True(lines.TryGetProperty("error", out _));
    }
}
