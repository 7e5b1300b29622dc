/*
 * Tests for the internal-plate admin area: create, edit, search and delete. Unlike the external
 * plate, the product lookup popup here is posted with the plate's id, and the list afterwards
 * shows the product for a plate that was created without one.
 */
using System.Net;
using System.Text.Json;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevGenInternalPlateTests
{
    [Fact]
    public async Task PlatesAreCreatedListedEditedAndDeletedAndTheLookupSetsTheirProduct()
    {
        using var host = new HostFactory();
        var client = host.Client();
        // This product gets id 1 in the fresh host, and that id is picked below.
        await host.InsertAsync(new Product { Name = "Car panel", Published = true });

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevGenInternalPlate/List")).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevGenInternalPlate/Create")).StatusCode);
        // The plate is created with no ProductId.
        var id = IdFromLocation(await PostFormAsync(client, "/Admin/ElevGenInternalPlate/Create", ("Name", "Car plate"), ("save-continue", "")));
        Assert.Contains("Car plate", await client.GetStringAsync($"/Admin/ElevGenInternalPlate/Edit/{id}"));

        // the popup posts from its script and, on savedOk, hands the pick to the opener's ProductId and closes
        Assert.Matches(@"(?s)fetch\(this\.action.*json\.savedOk.*getElementById\('ProductId'\)\.value = data\.get\('SelectedProductIds'\).*window\.close\(\)",
            await client.GetStringAsync($"/Admin/ElevGenInternalPlate/ProductLookupAddPopup?elevGenInternalPlateId={id}"));
        // The post carries ElevGenInternalPlateId along with the pick. The list below then shows
        // "Car panel" for a plate created without a product.
        await PostFormAsync(client, "/Admin/ElevGenInternalPlate/ProductLookupAddPopup", ("ElevGenInternalPlateId", id.ToString()), ("SelectedProductIds", "1"), ("save", ""));
        // A title search with no match must return no rows.
        var other = await PostFormAsync(client, "/Admin/ElevGenInternalPlate/List", ("SearchTitle", "Floor"), ("Length", "15"));
        Assert.Empty(JsonDocument.Parse(await other.Content.ReadAsStringAsync()).RootElement.GetProperty("data").EnumerateArray());
        var list = await PostFormAsync(client, "/Admin/ElevGenInternalPlate/List", ("Length", "15"));
        // The first grid row shows the product name resolved from the plate's ProductId.
        Assert.Equal("Car panel", JsonDocument.Parse(await list.Content.ReadAsStringAsync()).RootElement.GetProperty("data")[0].GetProperty("productName").GetString());

        await PostFormAsync(client, "/Admin/ElevGenInternalPlate/Edit", ("Id", id.ToString()), ("Name", "Braille plate"), ("ProductId", "1"), ("save", ""));
        Assert.Equal("Braille plate", (await host.RowsAsync<elev_gen_internal_plate>()).Single().Name);
        // a product number that is not a number shows the form again and keeps the stored plate
        var invalid = await PostFormAsync(client, "/Admin/ElevGenInternalPlate/Edit", ("Id", id.ToString()), ("Name", "Lost plate"), ("ProductId", "one"), ("save", ""));
        Assert.Contains("Lost plate", await invalid.Content.ReadAsStringAsync());
        // The name is still the one saved before the invalid post.
        Assert.Equal("Braille plate", (await host.RowsAsync<elev_gen_internal_plate>()).Single().Name);

        await PostFormAsync(client, $"/Admin/ElevGenInternalPlate/Delete/{id}");
        // The delete leaves no plate row.
        Assert.Empty(await host.RowsAsync<elev_gen_internal_plate>());
    }
}
