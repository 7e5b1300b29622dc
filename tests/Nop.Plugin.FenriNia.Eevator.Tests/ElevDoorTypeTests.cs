/*
 * Covers door type CRUD and the products linked to a door type through a picker popup. A local
 * RowsAsync posts search fields to a grid endpoint and returns the JSON data array. The second
 * test picks the same product twice and expects a single link. It then changes that link's display
 * order and removes it.
 */
using System.Net;
using System.Text.Json;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevDoorTypeTests
{
    /// <summary>
    /// Length 15 is appended after the caller's fields, so every grid call sends the same page
    /// size.
    /// </summary>
    private static async Task<List<JsonElement>> RowsAsync(HttpClient client, string url, params (string, string)[] search)
    {
        var response = await PostFormAsync(client, url, search.Append(("Length", "15")).ToArray());
        // EnsureSuccessStatusCode throws on a non-success status, so a failing endpoint shows up
        // here rather than as a JSON parse error.
        response.EnsureSuccessStatusCode();
        return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement.GetProperty("data").EnumerateArray().ToList();
    }

    [Fact]
    public async Task DoorTypesAreCreatedListedEditedAndDeleted()
    {
        using var host = new HostFactory();
        var client = host.Client();

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevDoorType/List")).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevDoorType/Create")).StatusCode);
        var id = IdFromLocation(await PostFormAsync(client, "/Admin/ElevDoorType/Create", ("Name", "Telescopic"), ("FullDescription", "Two panels"), ("save-continue", "")));
        // The grid row exposes the description under the camel-case name fullDescription.
        Assert.Equal("Two panels", (await RowsAsync(client, "/Admin/ElevDoorType/List")).Single().GetProperty("fullDescription").GetString());

        Assert.Contains("Telescopic", await client.GetStringAsync($"/Admin/ElevDoorType/Edit/{id}"));
        await PostFormAsync(client, "/Admin/ElevDoorType/Edit", ("Id", id.ToString()), ("Name", "Central"), ("save", ""));
        Assert.Equal("Central", (await host.RowsAsync<elev_door_type>()).Single().Name);

        await PostFormAsync(client, $"/Admin/ElevDoorType/Delete/{id}");
        Assert.Empty(await host.RowsAsync<elev_door_type>());
    }

    [Fact]
    public async Task OnlyThePickedProductsAreLinkedOnceAndTheirOrderIsKept()
    {
        using var host = new HostFactory();
        var client = host.Client();
        // Insert order gives the motor id 1 and the sill id 2. Only the sill has a SKU and a
        // price.
        await host.InsertAsync(new Product { Name = "Door motor", Published = true, StockQuantity = 3 });
        await host.InsertAsync(new Product { Name = "Door sill", Published = true, Sku = "DS-1", Price = 12m });
        var doorType = await host.InsertAsync(new elev_door_type { Name = "Telescopic" });

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync($"/Admin/ElevDoorType/ProductAddPopup?elevDoorTypeId={doorType.Id}")).StatusCode);
        // Searching "sill" leaves only the second product, and its sku and price come back in that
        // row.
        Assert.Equal(new[] { ("Door sill", "DS-1", 12m) }, (await RowsAsync(client, "/Admin/ElevDoorType/ProductAddPopupList", ("SearchProductName", "sill")))
            .Select(r => (r.GetProperty("name").GetString(), r.GetProperty("sku").GetString(), r.GetProperty("price").GetDecimal())));
        // Posting product 1 twice checks that a repeated pick adds no second link; the Single
        // below fails if it does.
        for (var i = 0; i < 2; i++)
            await PostFormAsync(client, "/Admin/ElevDoorType/ProductAddPopup", ("ElevDoorTypeId", doorType.Id.ToString()), ("SelectedProductIds", "1"), ("save", ""));

        var link = (await RowsAsync(client, "/Admin/ElevDoorType/ProductList", ("ElevDoorTypeId", doorType.Id.ToString()))).Single();
        Assert.Equal("Door motor", link.GetProperty("productName").GetString());
        // The published flag shown on the link comes from the linked product.
        Assert.True(link.GetProperty("published").GetBoolean());

        var linkId = link.GetProperty("id").GetInt32().ToString();
        // The update posts only the link id and DisplayOrder.
        await PostFormAsync(client, "/Admin/ElevDoorType/ProductUpdate", ("Id", linkId), ("DisplayOrder", "2"));
        Assert.Equal(2, (await host.RowsAsync<elev_product_door_type>()).Single().DisplayOrder);
        // The delete sends the link id as a lowercase form field, not in the path.
        await PostFormAsync(client, "/Admin/ElevDoorType/ProductDelete", ("id", linkId));
        Assert.Empty(await host.RowsAsync<elev_product_door_type>());
    }
}
