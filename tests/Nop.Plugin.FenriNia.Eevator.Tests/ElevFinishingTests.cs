/*
 * Runs a finishing through list, create with a translated name, search, edit and delete, using the
 * shared form helpers. Two finishings are created, so both the name search and the final list have
 * one row they must leave out.
 */
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;
using static Nop.Plugin.FenriNia.Eevator.Tests.LookupForms;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevFinishingTests
{
    [Fact]
    public async Task FinishingsAreCreatedSearchedEditedWithTranslationsAndDeleted()
    {
        using var host = new HostFactory();
        var client = host.Client();

        await AssertPageAsync(client, "/Admin/ElevFinishing/List", "elevfinishing-grid");
        // The create form carries per-language fields named Locales[0].Name.
        await AssertPageAsync(client, "/Admin/ElevFinishing/Create", "Locales[0].Name");
        await PostFormAsync(client, "/Admin/ElevFinishing/Create", ("Name", "Brushed steel"), ("save", ""));
        var id = IdFromLocation(await PostFormAsync(client, "/Admin/ElevFinishing/Create", ("Name", "Gold"), ("FullDescription", "Mirror gold"),
            ("Locales[0].LanguageId", "1"), ("Locales[0].Name", "Gold EN"), ("save-continue", "")));
        // The search term "Gold" must leave out "Brushed steel".
        Assert.Equal(new[] { "Gold" }, await NamesAsync(client, "ElevFinishing", ("SearchElevFinishingName", "Gold")));
        Assert.Equal("Gold EN", await LocalizedAsync(host, nameof(elev_finishing), id, "Name"));

        // The edit page shows the stored description, so saving it unchanged keeps it.
        await AssertPageAsync(client, $"/Admin/ElevFinishing/Edit/{id}", "Mirror gold");
        await PostFormAsync(client, "/Admin/ElevFinishing/Edit", ("Id", id.ToString()), ("Name", "Rose gold"), ("FullDescription", "Mirror gold"), ("save", ""));
        var finishing = (await host.RowsAsync<elev_finishing>()).Single(f => f.Id == id);
        // Both fields are read from the stored row, so the description survived the edit.
        Assert.Equal(("Rose gold", "Mirror gold"), (finishing.Name, finishing.FullDescription));

        await PostFormAsync(client, $"/Admin/ElevFinishing/Delete/{id}");
        // Only the untouched first finishing remains after the delete.
        Assert.Equal(new[] { "Brushed steel" }, await NamesAsync(client, "ElevFinishing"));
    }
}
