/*
 * Tests for the emergency-security options admin area. They cover create, list, search, edit and
 * delete through the forms, and the product popup that links products to an option, lists those
 * links and removes them. Grid answers are JSON whose "data" array holds rows with camel-cased
 * property names. The RowsAsync helper posts a search and returns those rows.
 */
using System.Net;
using System.Text.Json;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevGenEmergencySecurityTests
{
    /// <summary>
    /// Adds a page size of 15 to every search. EnsureSuccessStatusCode throws on an error status,
    /// so a failing list stops the test here rather than at the JSON parse.
    /// </summary>
    private static async Task<List<JsonElement>> RowsAsync(HttpClient client, string url, params (string, string)[] search)
    {
        var response = await PostFormAsync(client, url, search.Append(("Length", "15")).ToArray());
        response.EnsureSuccessStatusCode();
        return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement.GetProperty("data").EnumerateArray().ToList();
    }

    [Fact]
    public async Task OptionsAreCreatedListedEditedAndDeleted()
    {
        using var host = new HostFactory();
        var client = host.Client();

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevGenEmergencySecurity/List")).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevGenEmergencySecurity/Create")).StatusCode);
        // A plain "save" redirects to the list, so this row's id is not needed. Only its
        // electrical connections text is checked later.
        await PostFormAsync(client, "/Admin/ElevGenEmergencySecurity/Create", ("Name", "Battery light"), ("ElectricalConnectionsName", "12V"), ("save", ""));
        // "save-continue" redirects to the edit page, and the new id is read from the Location
        // header.
        var id = IdFromLocation(await PostFormAsync(client, "/Admin/ElevGenEmergencySecurity/Create", ("Name", "Alarm bell"), ("save-continue", "")));

        var rows = await RowsAsync(client, "/Admin/ElevGenEmergencySecurity/ElevGenEmergencySecurityList");
        // The grid row for "Battery light" must carry the posted ElectricalConnectionsName as
        // electricalConnectionsName.
        Assert.Equal("12V", rows.Single(r => r.GetProperty("name").GetString() == "Battery light").GetProperty("electricalConnectionsName").GetString());
        // The title search "Alarm" must match exactly one row, "Alarm bell".
        Assert.Equal("Alarm bell", (await RowsAsync(client, "/Admin/ElevGenEmergencySecurity/ElevGenEmergencySecurityList", ("SearchTitle", "Alarm"))).Single().GetProperty("name").GetString());

        Assert.Contains("Alarm bell", await client.GetStringAsync($"/Admin/ElevGenEmergencySecurity/Edit/{id}"));
        await PostFormAsync(client, "/Admin/ElevGenEmergencySecurity/Edit", ("Id", id.ToString()), ("Name", "Siren"), ("save-continue", ""));
        // The rows are read straight from the database, so this confirms the edit was stored and
        // not only rendered.
        Assert.Equal("Siren", (await host.RowsAsync<elev_gen_emergency_security>()).Single(e => e.Id == id).Name);

        await PostFormAsync(client, $"/Admin/ElevGenEmergencySecurity/Delete/{id}");
        // Only the deleted option is gone; the other option stays.
        Assert.Equal(new[] { "Battery light" }, (await host.RowsAsync<elev_gen_emergency_security>()).Select(e => e.Name));
    }

    [Fact]
    public async Task ProductsAreLinkedListedAndRemoved()
    {
        using var host = new HostFactory();
        var client = host.Client();
        // In a fresh host, the two products get ids 1 and 2 in insertion order. The later check on
        // the linked name relies on id 2 being "Old battery".
        await host.InsertAsync(new Product { Name = "Battery", Published = true });
        await host.InsertAsync(new Product { Name = "Old battery", Published = false });
        var option = await host.InsertAsync(new elev_gen_emergency_security { Name = "Battery light" });

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync($"/Admin/ElevGenEmergencySecurity/ProductAddPopup?elevGenEmergencySecurityId={option.Id}")).StatusCode);
        // SearchPublishedId 1 lists published products only, so "Old battery" is left out.
        var published = await RowsAsync(client, "/Admin/ElevGenEmergencySecurity/ProductAddPopupList", ("SearchPublishedId", "1"));
        Assert.Equal(new[] { "Battery" }, published.Select(r => r.GetProperty("name").GetString()));

        // Links the unpublished product by id. The published filter shown in the popup list does
        // not stop a hidden product from being linked.
        await PostFormAsync(client, "/Admin/ElevGenEmergencySecurity/ProductAddPopup", ("ElevGenEmergencySecurityId", option.Id.ToString()), ("SelectedProductIds", "2"), ("save", ""));
        var links = await RowsAsync(client, "/Admin/ElevGenEmergencySecurity/ElevGenEmergencySecurityProducts", ("ElevGenEmergencySecurityId", option.Id.ToString()));
        Assert.Equal("Old battery", links.Single().GetProperty("productName").GetString());

        // The link is deleted by the link row's own id, taken from the grid, not by the product
        // id.
        await PostFormAsync(client, "/Admin/ElevGenEmergencySecurity/ElevGenEmergencySecurityProductDelete", ("id", links.Single().GetProperty("id").GetInt32().ToString()));
        // Removing the link empties the link table, while the option and the products are left in
        // place.
        Assert.Empty(await host.RowsAsync<elev_gen_emergency_security_product>());
    }
}
