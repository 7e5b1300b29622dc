/*
 * Tests the elevator admin pages. The create form offers types, machine types, cabins and quotes
 * as choices. The grid shows names resolved from those ids, the product and the quote's customer,
 * and can be filtered by type and by text. The second test shows that a value which cannot be
 * bound redisplays the form and stores nothing. It also shows that an unknown edit id redirects to
 * the list, and that the product lookup popup hands back the picked id. The local RowsAsync always
 * posts to the List endpoint with Length 15.
 */
using System.Net;
using System.Text.Json;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevGenElevatorTests
{
    private static async Task<List<JsonElement>> RowsAsync(HttpClient client, params (string, string)[] search)
    {
        var response = await PostFormAsync(client, "/Admin/ElevGenElevator/List", search.Append(("Length", "15")).ToArray());
        response.EnsureSuccessStatusCode();
        return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement.GetProperty("data").EnumerateArray().ToList();
    }

    [Fact]
    public async Task ElevatorsAreCreatedWithTheirLookupsListedSearchedEditedAndDeleted()
    {
        using var host = new HostFactory();
        var client = host.Client();
        // Insert order gives Passenger id 1 and Goods id 2, which the posts below use.
        await host.InsertAsync(new elev_type { Name = "Passenger" });
        await host.InsertAsync(new elev_type { Name = "Goods" });
        await host.InsertAsync(new elev_machine_type { Name = "Gearless" });
        await host.InsertAsync(new elev_gen_cabin { Name = "Steel cabin" });
        // Quote 1 carries CustomerId 1. Lift A is posted with QuoteId 1, and its customerName
        // comes through that quote.
        await host.InsertAsync(new elev_quote { QuoteId = "Q-7", Title = "Tower", CustomerId = 1 });
        await host.InsertAsync(new Product { Name = "Lift kit", Published = true });

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevGenElevator/List")).StatusCode);
        var create = await client.GetStringAsync("/Admin/ElevGenElevator/Create");
        Assert.Contains("Gearless", create);
        Assert.Contains("Steel cabin", create);
        // A quote's option text joins QuoteId and Title with " --> ", which appears HTML-encoded
        // in the page.
        Assert.Contains("Q-7 --&gt; Tower", create);

        var first = await PostFormAsync(client, "/Admin/ElevGenElevator/Create", ("Name", "Lift A"), ("ElevTypeId", "1"), ("ElevMachineId", "1"),
            ("QuoteId", "1"), ("ProductId", "1"), ("ElevGenCabinId", "1"), ("save", ""));
        Assert.Equal("/Admin/ElevGenElevator/List", first.Headers.Location!.OriginalString);
        // Lift B gets only a name and type 2, with no machine, quote, product or cabin.
        var secondId = IdFromLocation(await PostFormAsync(client, "/Admin/ElevGenElevator/Create", ("Name", "Lift B"), ("ElevTypeId", "2"), ("save-continue", "")));

        var liftA = (await RowsAsync(client)).Single(r => r.GetProperty("name").GetString() == "Lift A");
        Assert.Equal("Passenger", liftA.GetProperty("elevTypeName").GetString());
        Assert.Equal("Gearless", liftA.GetProperty("elevMachineName").GetString());
        Assert.Equal("Lift kit", liftA.GetProperty("productName").GetString());
        Assert.Equal("admin@yourstore.com", liftA.GetProperty("customerName").GetString());
        // SearchElevTypeId 2 keeps only Lift B.
        Assert.Equal(new[] { "Lift B" }, (await RowsAsync(client, ("SearchElevTypeId", "2"))).Select(r => r.GetProperty("name").GetString()));
        // SearchText "A" matches Lift A but not Lift B, whose name has no letter A.
        Assert.Equal(new[] { "Lift A" }, (await RowsAsync(client, ("SearchText", "A"))).Select(r => r.GetProperty("name").GetString()));

        Assert.Contains("Lift B", await client.GetStringAsync($"/Admin/ElevGenElevator/Edit/{secondId}"));
        // The edit posts ElevStopsNum 6, and the stored row is checked for both the new name and
        // the stop count.
        await PostFormAsync(client, "/Admin/ElevGenElevator/Edit", ("Id", secondId.ToString()), ("Name", "Lift C"), ("ElevTypeId", "2"), ("ElevStopsNum", "6"), ("save", ""));
        var edited = (await host.RowsAsync<elev_gen_elevator>()).Single(e => e.Id == secondId);
        Assert.Equal(("Lift C", 6), (edited.Name, edited.ElevStopsNum));
        // The edit form sends no CreatedOnUtc, yet the stored value is still set afterwards.
        Assert.NotNull(edited.CreatedOnUtc);

        await PostFormAsync(client, $"/Admin/ElevGenElevator/Delete/{secondId}");
        Assert.Equal(new[] { "Lift A" }, (await host.RowsAsync<elev_gen_elevator>()).Select(e => e.Name));
    }

    [Fact]
    public async Task AnInvalidPostShowsTheFormAgainAndTheLookupPopupHandsBackTheProduct()
    {
        using var host = new HostFactory();
        var client = host.Client();
        await host.InsertAsync(new Product { Name = "Lift kit", Published = true });

        // "heavy" posted for ElevLoadKg makes the create invalid, so the form comes back with an
        // OK status.
        var invalid = await PostFormAsync(client, "/Admin/ElevGenElevator/Create", ("Name", "Bad"), ("ElevLoadKg", "heavy"), ("save", ""));
        Assert.Equal(HttpStatusCode.OK, invalid.StatusCode);
        Assert.Contains("action=\"/Admin/ElevGenElevator/Create\"", await invalid.Content.ReadAsStringAsync());
        Assert.Empty(await host.RowsAsync<elev_gen_elevator>());
        // No elevator has id 42 here, so the edit page redirects to the list.
        Assert.Equal("/Admin/ElevGenElevator/List", (await client.GetAsync("/Admin/ElevGenElevator/Edit/42")).Headers.Location!.OriginalString);

        // The lookup popup opens without any elevator id.
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevGenElevator/ProductLookupAddPopup")).StatusCode);
        var picked = await PostFormAsync(client, "/Admin/ElevGenElevator/ProductLookupAddPopup", ("SelectedProductIds", "1"), ("save", ""));
        Assert.Contains("getElementById('ProductId').value = '1'", await picked.Content.ReadAsStringAsync());
    }
}
