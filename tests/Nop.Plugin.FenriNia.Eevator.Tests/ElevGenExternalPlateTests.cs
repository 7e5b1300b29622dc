/*
 * Tests for the external-plate admin area. They create a plate tied to a product, search it, edit
 * it and delete it. They also check that the product lookup popup answers a pick with a script
 * that writes the chosen id into the opener's ProductId field.
 */
using System.Net;
using System.Text.Json;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevGenExternalPlateTests
{
    [Fact]
    public async Task PlatesAreCreatedListedEditedAndDeletedAndTheLookupPicksAProduct()
    {
        using var host = new HostFactory();
        var client = host.Client();
        // This is the only product in a fresh host, so its id is 1, and the plate posts below use
        // that id.
        await host.InsertAsync(new Product { Name = "Call button", Published = true });

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevGenExternalPlate/List")).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevGenExternalPlate/Create")).StatusCode);
        // MainStop "G" and ProductId "1" are stored with the plate.
        var id = IdFromLocation(await PostFormAsync(client, "/Admin/ElevGenExternalPlate/Create", ("Name", "Round plate"), ("MainStop", "G"), ("ProductId", "1"), ("save-continue", "")));

        var other = await PostFormAsync(client, "/Admin/ElevGenExternalPlate/List", ("SearchTitle", "Square"), ("Length", "15"));
        Assert.Empty(JsonDocument.Parse(await other.Content.ReadAsStringAsync()).RootElement.GetProperty("data").EnumerateArray());
        // The list row shows the product's name, "Call button", resolved from the stored
        // ProductId.
        var list = await PostFormAsync(client, "/Admin/ElevGenExternalPlate/List", ("SearchTitle", "Round"), ("Length", "15"));
        var row = JsonDocument.Parse(await list.Content.ReadAsStringAsync()).RootElement.GetProperty("data")[0];
        Assert.Equal("Call button", row.GetProperty("productName").GetString());

        Assert.Contains("Round plate", await client.GetStringAsync($"/Admin/ElevGenExternalPlate/Edit/{id}"));
        // The edit posts only Id and Name. The check reads just the name.
        await PostFormAsync(client, "/Admin/ElevGenExternalPlate/Edit", ("Id", id.ToString()), ("Name", "Square plate"), ("save", ""));
        Assert.Equal("Square plate", (await host.RowsAsync<elev_gen_external_plate>()).Single().Name);

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevGenExternalPlate/ProductLookupAddPopup")).StatusCode);
        // The popup only hands the pick back. The answer is a script that sets the opener's
        // ProductId input to '1'.
        var picked = await PostFormAsync(client, "/Admin/ElevGenExternalPlate/ProductLookupAddPopup", ("SelectedProductIds", "1"), ("save", ""));
        Assert.Contains("getElementById('ProductId').value = '1'", await picked.Content.ReadAsStringAsync());

        await PostFormAsync(client, $"/Admin/ElevGenExternalPlate/Delete/{id}");
        // After the delete, no plate row is left.
        Assert.Empty(await host.RowsAsync<elev_gen_external_plate>());
    }
}
