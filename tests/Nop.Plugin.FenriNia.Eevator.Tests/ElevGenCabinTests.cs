/*
 * Tests the cabin admin pages. They cover CRUD with a required manufacturer and an optional
 * product, and filtering by manufacturer. They also cover product links managed through popups. A
 * local RowsAsync posts search fields plus Length 15 and returns the JSON data array. A plain save
 * redirects to the list, while save-continue leads to the new cabin. The add popup answers with a
 * script for the opener window, and the lookup popup hands a single product id back to the
 * opener's ProductId field.
 */
using System.Net;
using System.Text.Json;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevGenCabinTests
{
    private static async Task<List<JsonElement>> RowsAsync(HttpClient client, string url, params (string, string)[] search)
    {
        var response = await PostFormAsync(client, url, search.Append(("Length", "15")).ToArray());
        response.EnsureSuccessStatusCode();
        return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement.GetProperty("data").EnumerateArray().ToList();
    }

    [Fact]
    public async Task CabinsAreCreatedListedSearchedEditedAndDeleted()
    {
        using var host = new HostFactory();
        var client = host.Client();
        // Insert order gives these manufacturers ids 1 and 2, which the create posts use.
        await host.InsertAsync(new elev_manufacture_of { Name = "Kone" });
        await host.InsertAsync(new elev_manufacture_of { Name = "Otis" });
        await host.InsertAsync(new Product { Name = "Steel cabin", Published = true });

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevGenCabin/List")).StatusCode);
        // The create page lists the manufacturers as choices, so the second one's name appears.
        Assert.Contains("Otis", await client.GetStringAsync("/Admin/ElevGenCabin/Create"));
        var first = await PostFormAsync(client, "/Admin/ElevGenCabin/Create", ("Name", "Small"), ("ElevManufactureOfId", "1"), ("ProductId", "1"), ("save", ""));
        // A plain save redirects to the cabin list, unlike the save-continue post below.
        Assert.Equal("/Admin/ElevGenCabin/List", first.Headers.Location!.OriginalString);
        // This second cabin has no ProductId and uses the second manufacturer.
        var secondId = IdFromLocation(await PostFormAsync(client, "/Admin/ElevGenCabin/Create", ("Name", "Large"), ("ElevManufactureOfId", "2"), ("save-continue", "")));

        var rows = await RowsAsync(client, "/Admin/ElevGenCabin/List");
        // The grid order is not fixed, so the names are sorted descending before comparing:
        // "Small" sorts after "Large", giving Small, Large.
        Assert.Equal(new[] { "Small", "Large" }, rows.Select(r => r.GetProperty("name").GetString()).OrderByDescending(n => n));
        var small = rows.Single(r => r.GetProperty("name").GetString() == "Small");
        // elevManufactureOf holds the name resolved from ElevManufactureOfId 1, and productName
        // the name of product 1.
        Assert.Equal("Kone", small.GetProperty("elevManufactureOf").GetString());
        Assert.Equal("Steel cabin", small.GetProperty("productName").GetString());
        // SearchManufactureId 2 keeps only the cabin tied to the second manufacturer.
        Assert.Equal(new[] { "Large" }, (await RowsAsync(client, "/Admin/ElevGenCabin/List", ("SearchManufactureId", "2"))).Select(r => r.GetProperty("name").GetString()));

        Assert.Contains("Large", await client.GetStringAsync($"/Admin/ElevGenCabin/Edit/{secondId}"));
        await PostFormAsync(client, "/Admin/ElevGenCabin/Edit", ("Id", secondId.ToString()), ("Name", "Wide"), ("ElevManufactureOfId", "2"), ("save", ""));
        Assert.Equal("Wide", (await host.RowsAsync<elev_gen_cabin>()).Single(c => c.Id == secondId).Name);

        await PostFormAsync(client, $"/Admin/ElevGenCabin/Delete/{secondId}");
        // Only the first cabin remains after the delete.
        Assert.Equal(new[] { "Small" }, (await host.RowsAsync<elev_gen_cabin>()).Select(c => c.Name));
    }

    [Fact]
    public async Task ProductsAreLinkedToACabinOrderedAndRemoved()
    {
        using var host = new HostFactory();
        var client = host.Client();
        await host.InsertAsync(new Product { Name = "Mirror", Published = true });
        await host.InsertAsync(new Product { Name = "Handrail", Published = true });
        var cabin = await host.InsertAsync(new elev_gen_cabin { Name = "Small" });

        // The search "Mir" puts Mirror first among the popup rows.
        Assert.Contains("Mirror", (await RowsAsync(client, "/Admin/ElevGenCabin/ProductAddPopupList", ("SearchProductName", "Mir")))[0].GetProperty("name").GetString());
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync($"/Admin/ElevGenCabin/ProductAddPopup?elevGenCabinId={cabin.Id}")).StatusCode);
        // SelectedProductIds is sent twice, once per picked product, so both products are linked
        // in one post.
        var popup = await PostFormAsync(client, "/Admin/ElevGenCabin/ProductAddPopup", ("ElevGenCabinId", cabin.Id.ToString()), ("SelectedProductIds", "1"), ("SelectedProductIds", "2"), ("save", ""));
        // The popup answers with a page that refers to window.opener instead of redirecting.
        Assert.Contains("window.opener", await popup.Content.ReadAsStringAsync());

        var links = await RowsAsync(client, "/Admin/ElevGenCabin/ElevGenCabinProducts", ("ElevGenCabinId", cabin.Id.ToString()));
        // The test expects the links in product order, Mirror then Handrail, so links[1] below is
        // Handrail.
        Assert.Equal(new[] { "Mirror", "Handrail" }, links.Select(r => r.GetProperty("productName").GetString()));

        var handrail = links[1].GetProperty("id").GetInt32();
        await PostFormAsync(client, "/Admin/ElevGenCabin/ElevGenCabinProductUpdate", ("Id", handrail.ToString()), ("DisplayOrder", "4"));
        // The new DisplayOrder 4 is checked on the stored link row.
        Assert.Equal(4, (await host.RowsAsync<elev_gen_cabin_product>()).Single(l => l.Id == handrail).DisplayOrder);

        await PostFormAsync(client, "/Admin/ElevGenCabin/ElevGenCabinProductDelete", ("id", handrail.ToString()));
        // After Handrail's link is deleted, only product 1 is still linked.
        Assert.Equal(new[] { 1 }, (await host.RowsAsync<elev_gen_cabin_product>()).Select(l => l.ProductId));

        // The lookup popup returns a script that writes the picked id, 2, into the opener's
        // ProductId field.
        var lookup = await PostFormAsync(client, "/Admin/ElevGenCabin/ProductLookupAddPopup", ("ElevGenCabinId", cabin.Id.ToString()), ("SelectedProductIds", "2"), ("save", ""));
        Assert.Contains("getElementById('ProductId').value = '2'", await lookup.Content.ReadAsStringAsync());
    }
}
