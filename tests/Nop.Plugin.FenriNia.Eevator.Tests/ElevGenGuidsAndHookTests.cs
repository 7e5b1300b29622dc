/*
 * Covers CRUD for ElevGenGuidsAndHook options and the products linked to them. Grid data is read
 * through a local RowsAsync that appends Length 15 and returns the JSON data array. The second
 * test shows that updating a link replaces its ProductId on the same row rather than adding a row,
 * and that the link can then be deleted.
 */
using System.Net;
using System.Text.Json;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevGenGuidsAndHookTests
{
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

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevGenGuidsAndHook/List")).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevGenGuidsAndHook/Create")).StatusCode);
        var id = IdFromLocation(await PostFormAsync(client, "/Admin/ElevGenGuidsAndHook/Create", ("Name", "T-rail"), ("save-continue", "")));
        // The grid for these options is served by ElevGenGuidsAndHookList, not by List.
        Assert.Equal("T-rail", (await RowsAsync(client, "/Admin/ElevGenGuidsAndHook/ElevGenGuidsAndHookList")).Single().GetProperty("name").GetString());

        Assert.Contains("T-rail", await client.GetStringAsync($"/Admin/ElevGenGuidsAndHook/Edit/{id}"));
        await PostFormAsync(client, "/Admin/ElevGenGuidsAndHook/Edit", ("Id", id.ToString()), ("Name", "Hollow rail"), ("save", ""));
        Assert.Equal("Hollow rail", (await host.RowsAsync<elev_gen_guids_and_hook>()).Single().Name);

        await PostFormAsync(client, $"/Admin/ElevGenGuidsAndHook/Delete/{id}");
        Assert.Empty(await host.RowsAsync<elev_gen_guids_and_hook>());
    }

    [Fact]
    public async Task ALinkedProductIsChangedByTheUpdateNotDeleted()
    {
        using var host = new HostFactory();
        var client = host.Client();
        // Insert order gives Rail clip id 1 and Rail bolt id 2.
        await host.InsertAsync(new Product { Name = "Rail clip", Published = true });
        await host.InsertAsync(new Product { Name = "Rail bolt", Published = true });
        var rail = await host.InsertAsync(new elev_gen_guids_and_hook { Name = "T-rail" });

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync($"/Admin/ElevGenGuidsAndHook/ProductAddPopup?elevGenGuidsAndHookId={rail.Id}")).StatusCode);
        // With no search fields, the popup list returns both products.
        Assert.Equal(2, (await RowsAsync(client, "/Admin/ElevGenGuidsAndHook/ProductAddPopupList")).Count);
        await PostFormAsync(client, "/Admin/ElevGenGuidsAndHook/ProductAddPopup", ("ElevGenGuidsAndHookId", rail.Id.ToString()), ("SelectedProductIds", "1"), ("save", ""));
        var link = (await RowsAsync(client, "/Admin/ElevGenGuidsAndHook/ElevGenGuidsAndHookProducts", ("ElevGenGuidsAndHookId", rail.Id.ToString()))).Single();
        Assert.Equal("Rail clip", link.GetProperty("productName").GetString());

        var linkId = link.GetProperty("id").GetInt32().ToString();
        // The update posts only the link id and ProductId 2, and so changes which product the
        // existing link points to.
        await PostFormAsync(client, "/Admin/ElevGenGuidsAndHook/ElevGenGuidsAndHookProductUpdate", ("Id", linkId), ("ProductId", "2"));
        // Single confirms that the update left one link row and did not add a second one.
        Assert.Equal(2, (await host.RowsAsync<elev_gen_guids_and_hook_product>()).Single().ProductId);

        // The delete sends the link id as a lowercase form field.
        await PostFormAsync(client, "/Admin/ElevGenGuidsAndHook/ElevGenGuidsAndHookProductDelete", ("id", linkId));
        Assert.Empty(await host.RowsAsync<elev_gen_guids_and_hook_product>());
    }
}
