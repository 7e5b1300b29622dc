/*
 * Tests for the machine-position lookup admin area, covering create, name search, edit with
 * translated fields, a failing edit, and delete. AssertPageAsync, NamesAsync and LocalizedAsync
 * come from LookupForms.
 */
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;
using static Nop.Plugin.FenriNia.Eevator.Tests.LookupForms;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevMachinePositionTests
{
    [Fact]
    public async Task MachinePositionsAreCreatedSearchedEditedWithTranslationsAndDeleted()
    {
        using var host = new HostFactory();
        var client = host.Client();

        // The list page must contain the grid element "elevmachineposition-grid".
        await AssertPageAsync(client, "/Admin/ElevMachinePosition/List", "elevmachineposition-grid");
        await AssertPageAsync(client, "/Admin/ElevMachinePosition/Create", "name=\"Name\"");
        await PostFormAsync(client, "/Admin/ElevMachinePosition/Create", ("Name", "Top"), ("save", ""));
        var id = IdFromLocation(await PostFormAsync(client, "/Admin/ElevMachinePosition/Create", ("Name", "Bottom"), ("save-continue", "")));
        // The search "Bott" must match "Bottom" only, so "Top" is not returned.
        Assert.Equal(new[] { "Bottom" }, await NamesAsync(client, "ElevMachinePosition", ("SearchLabelName", "Bott")));

        // The edit page must render the translated full-description field for the first language.
        await AssertPageAsync(client, $"/Admin/ElevMachinePosition/Edit/{id}", "Locales[0].FullDescription");
        // Locales[0] carries language id 1 with a translated name and full description, next to
        // the new default name "Pit".
        await PostFormAsync(client, "/Admin/ElevMachinePosition/Edit", ("Id", id.ToString()), ("Name", "Pit"),
            ("Locales[0].LanguageId", "1"), ("Locales[0].Name", "Pit EN"), ("Locales[0].FullDescription", "Below EN"), ("save", ""));
        Assert.Equal("Pit", (await host.RowsAsync<elev_machine_position>()).Single(p => p.Id == id).Name);
        // The translation is looked up by entity name, row id and key. It is stored apart from the
        // row, whose name stays "Pit".
        Assert.Equal("Pit EN", await LocalizedAsync(host, nameof(elev_machine_position), id, "Name"));
        Assert.Equal("Below EN", await LocalizedAsync(host, nameof(elev_machine_position), id, "FullDescription"));
        // a language id that is not a number fails validation: the form shows again and nothing is saved
        var invalid = await PostFormAsync(client, "/Admin/ElevMachinePosition/Edit", ("Id", id.ToString()), ("Name", "Roof"), ("Locales[0].LanguageId", "one"), ("save", ""));
        Assert.Contains("Roof", await invalid.Content.ReadAsStringAsync());
        // The stored name stays "Pit" after the invalid post.
        Assert.Equal("Pit", (await host.RowsAsync<elev_machine_position>()).Single(p => p.Id == id).Name);

        await PostFormAsync(client, $"/Admin/ElevMachinePosition/Delete/{id}");
        // After the delete, the list search returns only "Top".
        Assert.Equal(new[] { "Top" }, await NamesAsync(client, "ElevMachinePosition"));
        // Opening the deleted id redirects to the list.
        Assert.Equal("/Admin/ElevMachinePosition/List", (await client.GetAsync($"/Admin/ElevMachinePosition/Edit/{id}")).Headers.Location!.OriginalString);
    }
}
