/*
 * Checks the stop-reason lookup pages: creating records with and without translations, listing
 * them, editing a translated field and deleting a record. The grid is read through the LookupForms
 * helpers, and translations are read from the stored localized properties.
 */
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;
using static Nop.Plugin.FenriNia.Eevator.Tests.LookupForms;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevStopResonTests
{
    [Fact]
    public async Task StopReasonsAreCreatedListedEditedWithTranslationsAndDeleted()
    {
        using var host = new HostFactory();
        var client = host.Client();

        await AssertPageAsync(client, "/Admin/ElevStopReson/List", "elevstopreson-grid");
        await AssertPageAsync(client, "/Admin/ElevStopReson/Create", "Locales[0].FullDesription");
        // Weather is created with a plain save and no translations, so it only serves as a second
        // row in the list.
        await PostFormAsync(client, "/Admin/ElevStopReson/Create", ("Name", "Weather"), ("save", ""));
        var id = IdFromLocation(await PostFormAsync(client, "/Admin/ElevStopReson/Create", ("Name", "Payment"),
            ("Locales[0].LanguageId", "1"), ("Locales[0].Name", "Payment EN"), ("save-continue", "")));
        // The names come back as Payment before Weather, which is not the order in which they were
        // created.
        Assert.Equal(new[] { "Payment", "Weather" }, await NamesAsync(client, "ElevStopReson"));
        // Translations are stored under the entity class name as the key group, with language 1.
        Assert.Equal("Payment EN", await LocalizedAsync(host, nameof(elev_stop_reason), id, "Name"));

        await AssertPageAsync(client, $"/Admin/ElevStopReson/Edit/{id}", "Payment EN");
        // The edit sends a translation of FullDesription only, and it must be stored under that
        // key.
        await PostFormAsync(client, "/Admin/ElevStopReson/Edit", ("Id", id.ToString()), ("Name", "Late payment"),
            ("Locales[0].LanguageId", "1"), ("Locales[0].FullDesription", "Unpaid EN"), ("save", ""));
        Assert.Equal("Late payment", (await host.RowsAsync<elev_stop_reason>()).Single(r => r.Id == id).Name);
        Assert.Equal("Unpaid EN", await LocalizedAsync(host, nameof(elev_stop_reason), id, "FullDesription"));

        await PostFormAsync(client, $"/Admin/ElevStopReson/Delete/{id}");
        Assert.Equal(new[] { "Weather" }, await NamesAsync(client, "ElevStopReson"));
    }
}
