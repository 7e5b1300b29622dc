/*
 * Tests for the external-door admin area and its product lookup popup. A door is inserted, listed
 * with its door type name, searched, edited, deleted and then no longer found. The lookup popup's
 * POST answers with JSON product rows filtered by name.
 */
using System.Net;
using System.Text.Json;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevGenExternalDoorTests
{
    [Fact]
    public async Task DoorsAreInsertedListedUpdatedAndDeletedNotJustUpdated()
    {
        using var host = new HostFactory();
        var client = host.Client();
        // The door type is inserted first so that the Create form's type list contains it, and id
        // 1 in the posts below refers to it.
        await host.InsertAsync(new elev_door_type { Name = "Telescopic" });

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevGenExternalDoor/List")).StatusCode);
        Assert.Contains("Telescopic", await client.GetStringAsync("/Admin/ElevGenExternalDoor/Create"));
        // The width is posted with a dot decimal, "0.9".
        var id = IdFromLocation(await PostFormAsync(client, "/Admin/ElevGenExternalDoor/Create", ("Name", "Landing door"), ("ElevDoorTypeId", "1"), ("Width", "0.9"), ("save-continue", "")));

        // A title search that matches no door must return an empty data array, which shows the
        // search is actually applied.
        var other = await PostFormAsync(client, "/Admin/ElevGenExternalDoor/List", ("SearchTitle", "Car door"), ("Length", "15"));
        Assert.Empty(JsonDocument.Parse(await other.Content.ReadAsStringAsync()).RootElement.GetProperty("data").EnumerateArray());
        var list = await PostFormAsync(client, "/Admin/ElevGenExternalDoor/List", ("Length", "15"));
        var row = JsonDocument.Parse(await list.Content.ReadAsStringAsync()).RootElement.GetProperty("data")[0];
        // The grid shows the door type's name, resolved from ElevDoorTypeId, rather than the raw
        // id.
        Assert.Equal("Telescopic", row.GetProperty("elevDoorTypeName").GetString());

        // The edit page's form must post back to the Edit action.
        Assert.Contains("action=\"/Admin/ElevGenExternalDoor/Edit/", await client.GetStringAsync($"/Admin/ElevGenExternalDoor/Edit/{id}"));
        await PostFormAsync(client, "/Admin/ElevGenExternalDoor/Edit", ("Id", id.ToString()), ("Name", "Fire door"), ("ElevDoorTypeId", "1"), ("save", ""));
        // Single also proves that editing did not insert a second row.
        Assert.Equal("Fire door", (await host.RowsAsync<elev_gen_external_door>()).Single().Name);

        await PostFormAsync(client, $"/Admin/ElevGenExternalDoor/Delete/{id}");
        Assert.Empty(await host.RowsAsync<elev_gen_external_door>());
        // Asking for the deleted id redirects to the list instead of showing an empty form.
        Assert.Equal("/Admin/ElevGenExternalDoor/List", (await client.GetAsync($"/Admin/ElevGenExternalDoor/Edit/{id}")).Headers.Location!.OriginalString);
    }

    [Fact]
    public async Task TheProductLookupSearchesProductsByName()
    {
        using var host = new HostFactory();
        var client = host.Client();
        await host.InsertAsync(new Product { Name = "Door panel", Published = true });
        await host.InsertAsync(new Product { Name = "Motor", Published = true });

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevGenExternalDoor/ProductLookupAddPopup")).StatusCode);
        // The POST carries the search and answers with JSON. "panel" matches part of "Door panel",
        // and "Motor" is left out.
        var found = await PostFormAsync(client, "/Admin/ElevGenExternalDoor/ProductLookupAddPopup", ("SearchProductName", "panel"), ("save", ""));
        var rows = JsonDocument.Parse(await found.Content.ReadAsStringAsync()).RootElement.GetProperty("data");
        Assert.Equal(new[] { "Door panel" }, rows.EnumerateArray().Select(r => r.GetProperty("name").GetString()));
    }
}
