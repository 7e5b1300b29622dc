/*
 * Checks the stop-type pages and the links between a stop type and products, each link carrying a
 * decimal value. RowsAsync posts to a grid endpoint and returns the rows of its JSON "data" array.
 * The second test builds a link through the product popup, then reads it, updates its value and
 * deletes it through the grid endpoints.
 */
using System.Net;
using System.Text.Json;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevStopTypeTests
{
    /// <summary>
    /// Posts the given search fields plus a page length of 15, fails the test on a non-success
    /// status and returns the elements of the response's "data" array. It throws if the response
    /// has no "data" property.
    /// </summary>
    private static async Task<List<JsonElement>> RowsAsync(HttpClient client, string url, params (string, string)[] search)
    {
        var response = await PostFormAsync(client, url, search.Append(("Length", "15")).ToArray());
        response.EnsureSuccessStatusCode();
        return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement.GetProperty("data").EnumerateArray().ToList();
    }

    [Fact]
    public async Task StopTypesAreCreatedListedEditedAndDeleted()
    {
        using var host = new HostFactory();
        var client = host.Client();

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevStopType/List")).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevStopType/Create")).StatusCode);
        var id = IdFromLocation(await PostFormAsync(client, "/Admin/ElevStopType/Create", ("Name", "Basement"), ("save-continue", "")));
        // The list grid is read by POST, unlike the GET of the list page above.
        Assert.Equal("Basement", (await RowsAsync(client, "/Admin/ElevStopType/List")).Single().GetProperty("name").GetString());

        Assert.Contains("Basement", await client.GetStringAsync($"/Admin/ElevStopType/Edit/{id}"));
        await PostFormAsync(client, "/Admin/ElevStopType/Edit", ("Id", id.ToString()), ("Name", "Roof"), ("save", ""));
        Assert.Equal("Roof", (await host.RowsAsync<elev_stop_type>()).Single().Name);

        await PostFormAsync(client, $"/Admin/ElevStopType/Delete/{id}");
        Assert.Empty(await host.RowsAsync<elev_stop_type>());
    }

    [Fact]
    public async Task ProductsAreLinkedWithTheirValueWhichTheGridEdits()
    {
        using var host = new HostFactory();
        var client = host.Client();
        // The product has no price; only its name and the link's value are checked.
        await host.InsertAsync(new Product { Name = "Landing door", Published = true });
        var stopType = await host.InsertAsync(new elev_stop_type { Name = "Basement" });

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync($"/Admin/ElevStopType/ProductAddPopup?elevStopTypeId={stopType.Id}")).StatusCode);
        Assert.Single(await RowsAsync(client, "/Admin/ElevStopType/ProductAddPopupList"));
        // ElevValue 2.5 is stored on the link created for the selected product.
        await PostFormAsync(client, "/Admin/ElevStopType/ProductAddPopup", ("ElevStopTypeId", stopType.Id.ToString()), ("ElevValue", "2.5"), ("SelectedProductIds", "1"), ("save", ""));

        // ProductList is filtered to this stop type, and its single row carries both the product
        // name and the stored value.
        var link = (await RowsAsync(client, "/Admin/ElevStopType/ProductList", ("ElevStopTypeId", stopType.Id.ToString()))).Single();
        Assert.Equal(("Landing door", 2.5m), (link.GetProperty("productName").GetString(), link.GetProperty("elevValue").GetDecimal()));

        // The link's own id comes from the grid row; it is not the product id or the stop-type id.
        var linkId = link.GetProperty("id").GetInt32().ToString();
        // Only Id and ElevValue are posted, and the value must change from 2.5 to 4.
        await PostFormAsync(client, "/Admin/ElevStopType/ProductUpdate", ("Id", linkId), ("ElevValue", "4"));
        Assert.Equal(4m, (await host.RowsAsync<elev_product_stop_type>()).Single().ElevValue);
        // Delete takes the link id as a lowercase "id" form field instead of in the path.
        await PostFormAsync(client, "/Admin/ElevStopType/ProductDelete", ("id", linkId));
        Assert.Empty(await host.RowsAsync<elev_product_stop_type>());
    }
}
