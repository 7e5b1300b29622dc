/*
 * Drives the corporation admin pages over HTTP through a fresh HostFactory client in each test.
 * The first test checks list, create, search, edit with per-language fields, and delete. It
 * creates two corporations, so that after one is deleted the list shows the other still remains.
 * The second test checks that an unknown id gives an OK page carrying the not-found resource key,
 * not an error status.
 */
using System.Net;
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;
using static Nop.Plugin.FenriNia.Eevator.Tests.LookupForms;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevCorporationTests
{
    [Fact]
    public async Task CorporationsAreCreatedSearchedEditedWithTranslationsAndDeleted()
    {
        using var host = new HostFactory();
        var client = host.Client();

        await AssertPageAsync(client, "/Admin/ElevCorporation/List", "elevcorporation-grid");
        await AssertPageAsync(client, "/Admin/ElevCorporation/Create", "name=\"TaxNumber\"");
        // This first corporation is never edited, so the final list check can tell the deleted row
        // from a surviving one.
        await PostFormAsync(client, "/Admin/ElevCorporation/Create", ("Name", "Lift Co"), ("save", ""));
        // Both save buttons open the new corporation's edit page.
        var id = IdFromLocation(await PostFormAsync(client, "/Admin/ElevCorporation/Create", ("Name", "Skyline"), ("TaxNumber", "TX-9"),
            ("CustomerId", "1"), ("Email", "office@skyline.test"), ("Locales[0].LanguageId", "1"), ("Locales[0].Name", "Skyline EN"), ("save", "")));
        // The search term "Sky" matches only the second name, so Single fails if the filter
        // returns both corporations or none.
        var row = (await ListAsync(client, "ElevCorporation", ("SearchElevCorporationName", "Sky"))).GetProperty("data").EnumerateArray().Single();
        Assert.Equal(("Skyline", "TX-9"), (row.GetProperty("name").GetString(), row.GetProperty("taxNumber").GetString()));
        // The Locales[0] name posted with language 1 is read back through LocalizedAsync, keyed by
        // entity name, the new id and the field Name.
        Assert.Equal("Skyline EN", await LocalizedAsync(host, nameof(elev_corporation), id, "Name"));

        // Email was sent only on create, so finding it here shows the stored value is rendered
        // into the edit form.
        await AssertPageAsync(client, $"/Admin/ElevCorporation/Edit/{id}", "office@skyline.test");
        // A saved edit shows the edit page again.
        var edited = await PostFormAsync(client, "/Admin/ElevCorporation/Edit", ("Id", id.ToString()), ("Name", "Skyline Lifts"), ("TaxNumber", "TX-10"),
            ("Locales[0].LanguageId", "1"), ("Locales[0].FullDecription", "Contractor EN"), ("save", ""));
        Assert.Contains("Skyline Lifts", await edited.Content.ReadAsStringAsync());
        // Reading the row directly checks what was stored, not only what the page echoed back.
        var corporation = (await host.RowsAsync<elev_corporation>()).Single(c => c.Id == id);
        Assert.Equal(("Skyline Lifts", "TX-10"), (corporation.Name, corporation.TaxNumber));
        Assert.Equal("Contractor EN", await LocalizedAsync(host, nameof(elev_corporation), id, "FullDecription"));

        // Delete takes the id in the path and posts no form fields.
        await PostFormAsync(client, $"/Admin/ElevCorporation/Delete/{id}");
        Assert.Equal(new[] { "Lift Co" }, await NamesAsync(client, "ElevCorporation"));
    }

    [Fact]
    public async Task AnUnknownCorporationShowsTheErrorPage()
    {
        using var host = new HostFactory();
        // No corporation is inserted in this test, so id 99 matches no row.
        var response = await host.Client().GetAsync("/Admin/ElevCorporation/Edit/99");
        // A missing record is reported inside a normal OK page, so the status code alone cannot
        // detect it and the body must be checked.
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Assert.Contains("Admin.ElevCorporation.NotFound", await response.Content.ReadAsStringAsync());
    }
}
