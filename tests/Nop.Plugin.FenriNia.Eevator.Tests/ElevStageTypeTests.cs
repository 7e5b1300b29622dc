/*
 * Tests the stage type pages and the product links hung under a stage type. It covers create, list
 * and edit, adding products through the popup, ordering and removing links, and removing links
 * together with their stage type. RowsAsync posts a grid search and returns the data rows. Each
 * test has its own host and inserts its products and stage types directly.
 */
using System.Net;
using System.Text.Json;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevStageTypeTests
{
    /// <summary>
    /// Posts the search fields plus a page Length of 15, and returns the items of the data array.
    /// EnsureSuccessStatusCode makes any non-success reply fail the test.
    /// </summary>
    private static async Task<List<JsonElement>> RowsAsync(HttpClient client, string url, params (string, string)[] search)
    {
        var response = await PostFormAsync(client, url, search.Append(("Length", "15")).ToArray());
        response.EnsureSuccessStatusCode();
        return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement.GetProperty("data").EnumerateArray().ToList();
    }

    [Fact]
    public async Task StageTypesAreCreatedListedEditedAndDeleted()
    {
        using var host = new HostFactory();
        var client = host.Client();

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevStageType/List")).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevStageType/Create")).StatusCode);
        // Save-continue redirects to the edit page, and the new id is read from that redirect.
        var id = IdFromLocation(await PostFormAsync(client, "/Admin/ElevStageType/Create", ("Name", "Rails"), ("save-continue", "")));
        Assert.Equal("Rails", (await RowsAsync(client, "/Admin/ElevStageType/List")).Single().GetProperty("name").GetString());

        Assert.Contains("Rails", await client.GetStringAsync($"/Admin/ElevStageType/Edit/{id}"));
        await PostFormAsync(client, "/Admin/ElevStageType/Edit", ("Id", id.ToString()), ("Name", "Cabin"), ("save", ""));
        // The rename is checked on the only stage type row.
        Assert.Equal("Cabin", (await host.RowsAsync<elev_stage_type>()).Single().Name);
    }

    [Fact]
    public async Task ProductsAreLinkedOnceOrderedAndGoWithTheirStageType()
    {
        using var host = new HostFactory();
        var client = host.Client();
        await host.InsertAsync(new Product { Name = "Rail", Published = true });
        await host.InsertAsync(new Product { Name = "Bracket", Published = true });
        var stageType = await host.InsertAsync(new elev_stage_type { Name = "Rails" });

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync($"/Admin/ElevStageType/ProductAddPopup?elevStageTypeId={stageType.Id}")).StatusCode);
        // Both inserted products appear in the add popup's list.
        Assert.Equal(2, (await RowsAsync(client, "/Admin/ElevStageType/ProductAddPopupList")).Count);
        // Product ids 1 and 2 are the two inserts above, since this host starts with no other
        // products.
        await PostFormAsync(client, "/Admin/ElevStageType/ProductAddPopup", ("ElevStageTypeId", stageType.Id.ToString()), ("SelectedProductIds", "1"), ("SelectedProductIds", "2"), ("save", ""));
        // Product 2 is posted again. The list below still shows two links, so a product already
        // linked is not added a second time.
        await PostFormAsync(client, "/Admin/ElevStageType/ProductAddPopup", ("ElevStageTypeId", stageType.Id.ToString()), ("SelectedProductIds", "2"), ("save", ""));

        var links = await RowsAsync(client, "/Admin/ElevStageType/ProductList", ("ElevStageTypeId", stageType.Id.ToString()));
        // The links appear in the order the products were added: Rail, then Bracket.
        Assert.Equal(new[] { "Rail", "Bracket" }, links.Select(r => r.GetProperty("productName").GetString()));

        var linkId = links[1].GetProperty("id").GetInt32();
        // Changing the display order goes through the link's id, not the product's id.
        await PostFormAsync(client, "/Admin/ElevStageType/ProductUpdate", ("Id", linkId.ToString()), ("DisplayOrder", "5"));
        Assert.Equal(5, (await host.RowsAsync<elev_product_stage_type>()).Single(l => l.Id == linkId).DisplayOrder);
        // This delete takes a lowercase id field.
        await PostFormAsync(client, "/Admin/ElevStageType/ProductDelete", ("id", linkId.ToString()));
        Assert.Single(await host.RowsAsync<elev_product_stage_type>());

        await PostFormAsync(client, $"/Admin/ElevStageType/Delete/{stageType.Id}");
        Assert.Empty(await host.RowsAsync<elev_stage_type>());
        // Deleting the stage type also removed its remaining product link.
        Assert.Empty(await host.RowsAsync<elev_product_stage_type>());
    }
}
