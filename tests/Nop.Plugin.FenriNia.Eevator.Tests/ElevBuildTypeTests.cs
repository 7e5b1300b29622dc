/*
 * Checks the build type admin pages together with their per-language fields. The create page
 * offers locale inputs, and a locale posted with LanguageId 1 is stored as a localized property of
 * the row. The list shows the newest row first, an edit updates both the row and its localized
 * description, and delete removes only the edited row.
 */
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;
using static Nop.Plugin.FenriNia.Eevator.Tests.LookupForms;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevBuildTypeTests
{
    [Fact]
    public async Task BuildTypesAreCreatedListedEditedWithTranslationsAndDeleted()
    {
        using var host = new HostFactory();
        var client = host.Client();

        await AssertPageAsync(client, "/Admin/ElevBuildType/List", "elevbuildtype-grid");
        await AssertPageAsync(client, "/Admin/ElevBuildType/Create", "Locales[0].Name");
        await PostFormAsync(client, "/Admin/ElevBuildType/Create", ("Name", "Tower"), ("save", ""));
        // The locale entry pairs a language id with the values for that language; the
        // save-continue redirect gives the new id used for the later edit and delete.
        var id = IdFromLocation(await PostFormAsync(client, "/Admin/ElevBuildType/Create", ("Name", "Villa"), ("FullDescription", "Two floors"),
            ("Locales[0].LanguageId", "1"), ("Locales[0].Name", "Villa EN"), ("save-continue", "")));
        Assert.Equal(new[] { "Villa", "Tower" }, await NamesAsync(client, "ElevBuildType"));
        Assert.Equal("Villa EN", await LocalizedAsync(host, nameof(elev_build_type), id, "Name"));

        await AssertPageAsync(client, $"/Admin/ElevBuildType/Edit/{id}", "Villa EN");
        await PostFormAsync(client, "/Admin/ElevBuildType/Edit", ("Id", id.ToString()), ("Name", "House"), ("FullDescription", "Two floors"),
            ("Locales[0].LanguageId", "1"), ("Locales[0].FullDescription", "Two floors EN"), ("save", ""));
        // The edit posted only a localized FullDescription, and it is read back by entity name, id
        // and key.
        Assert.Equal("Two floors EN", await LocalizedAsync(host, nameof(elev_build_type), id, "FullDescription"));
        Assert.Equal("House", (await host.RowsAsync<elev_build_type>()).Single(b => b.Id == id).Name);

        // Delete removes the row (it used to set a flag the table does not have).
        await PostFormAsync(client, $"/Admin/ElevBuildType/Delete/{id}");
        Assert.Equal(new[] { "Tower" }, (await host.RowsAsync<elev_build_type>()).Select(b => b.Name));
    }
}
