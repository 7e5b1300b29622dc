/*
 * Drives the bank admin pages over HTTP: it creates two banks under one corporation, reads the
 * JSON list, then edits and deletes one of them. It also checks that a post which does not bind
 * shows the form again and that an unknown id redirects to the list. The private list helper posts
 * the search fields with a page length and parses the grid reply.
 */
using System.Net;
using System.Text.Json;
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevBankTests
{
    /// <summary>
    /// Appends Length 15 as the page size to the search fields; a non-success status throws before
    /// parsing, so a failing list call stops the test there.
    /// </summary>
    private static async Task<JsonElement> ListAsync(HttpClient client, string url, params (string, string)[] search)
    {
        var response = await PostFormAsync(client, url, search.Append(("Length", "15")).ToArray());
        response.EnsureSuccessStatusCode();
        return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
    }

    [Fact]
    public async Task BanksAreCreatedListedEditedAndDeletedThroughTheForms()
    {
        using var host = new HostFactory();
        var client = host.Client();
        // The posted CorporateId 1 names this corporation, as the corporateName column checked
        // below shows.
        await host.InsertAsync(new elev_corporation { Name = "Lift Co" });

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevBank/Create")).StatusCode);
        var first = await PostFormAsync(client, "/Admin/ElevBank/Create", ("Name", "First bank"), ("Iban", "IBAN1"), ("CorporateId", "1"), ("save", ""));
        // A plain save redirects to the list, while save-continue redirects to the new row's edit
        // page, from which IdFromLocation reads the id.
        Assert.Equal("/Admin/ElevBank/List", first.Headers.Location!.OriginalString);
        var second = await PostFormAsync(client, "/Admin/ElevBank/Create", ("Name", "Second bank"), ("CorporateId", "1"), ("save-continue", ""));
        var secondId = IdFromLocation(second);

        var list = await ListAsync(client, "/Admin/ElevBank/List");
        Assert.Equal(2, list.GetProperty("recordsTotal").GetInt32());
        var rows = list.GetProperty("data").EnumerateArray().ToList();
        // Newest first: the second bank is listed before the first.
        Assert.Equal(new[] { "Second bank", "First bank" }, rows.Select(r => r.GetProperty("name").GetString()));
        Assert.All(rows, r => Assert.Equal("Lift Co", r.GetProperty("corporateName").GetString()));

        Assert.Contains("Second bank", await client.GetStringAsync($"/Admin/ElevBank/Edit/{secondId}"));
        var edit = await PostFormAsync(client, "/Admin/ElevBank/Edit", ("Id", secondId.ToString()), ("Name", "Renamed bank"), ("CorporateId", "1"), ("save", ""));
        Assert.Equal(HttpStatusCode.Redirect, edit.StatusCode);
        Assert.Equal("Renamed bank", (await host.RowsAsync<elev_bank>()).Single(b => b.Id == secondId).Name);

        await PostFormAsync(client, $"/Admin/ElevBank/Delete/{secondId}");
        Assert.Equal(new[] { "First bank" }, (await host.RowsAsync<elev_bank>()).Select(b => b.Name));
    }

    [Fact]
    public async Task AnInvalidPostShowsTheFormAgainAndAnUnknownIdGoesBackToTheList()
    {
        using var host = new HostFactory();
        var client = host.Client();

        // not-a-number cannot bind to CorporateId, so the form is rendered again with status 200
        // and no row is written.
        var invalid = await PostFormAsync(client, "/Admin/ElevBank/Create", ("Name", "Bad"), ("CorporateId", "not-a-number"), ("save", ""));
        Assert.Equal(HttpStatusCode.OK, invalid.StatusCode);
        Assert.Contains("action=\"/Admin/ElevBank/Create\"", await invalid.Content.ReadAsStringAsync());
        Assert.Empty(await host.RowsAsync<elev_bank>());

        Assert.Equal("/Admin/ElevBank/List", (await client.GetAsync("/Admin/ElevBank/Edit/99")).Headers.Location!.OriginalString);
    }
}
