/*
 * Tests the admin screens for machine room sites, a lookup that keeps per-language translations
 * through Locales entries. The first test runs create, list, edit and delete in that order on one
 * id, checking both the stored row and the translation read back with LocalizedAsync. The second
 * shows that a bad locale field stops the whole save.
 */
using System.Net;
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;
using static Nop.Plugin.FenriNia.Eevator.Tests.LookupForms;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevMachineRoomSiteTests
{
    [Fact]
    public async Task MachineRoomSitesAreCreatedWithTranslationsEditedAndDeleted()
    {
        using var host = new HostFactory();
        var client = host.Client();

        await AssertPageAsync(client, "/Admin/ElevMachineRoomSite/List", "elevmachineroomsite-grid");
        await AssertPageAsync(client, "/Admin/ElevMachineRoomSite/Create", "name=\"Name\"");
        // Locales[0] holds the translation for language 1: its Name is stored as a localized
        // value, while the row itself keeps Roof.
        var id = IdFromLocation(await PostFormAsync(client, "/Admin/ElevMachineRoomSite/Create", ("Name", "Roof"),
            ("Locales[0].LanguageId", "1"), ("Locales[0].Name", "Roof EN"), ("save-continue", "")));
        Assert.Equal("Roof EN", await LocalizedAsync(host, nameof(elev_machine_room_site), id, "Name"));
        Assert.Equal(new[] { "Roof" }, await NamesAsync(client, "ElevMachineRoomSite"));

        await AssertPageAsync(client, $"/Admin/ElevMachineRoomSite/Edit/{id}", "Roof EN");
        // No Locales fields are posted on edit; only the row's Name and FullDescription are
        // checked.
        await PostFormAsync(client, "/Admin/ElevMachineRoomSite/Edit", ("Id", id.ToString()), ("Name", "Basement"), ("FullDescription", "Under"), ("save", ""));
        var site = (await host.RowsAsync<elev_machine_room_site>()).Single();
        Assert.Equal(("Basement", "Under"), (site.Name, site.FullDescription));

        await PostFormAsync(client, $"/Admin/ElevMachineRoomSite/Delete/{id}");
        Assert.Empty(await host.RowsAsync<elev_machine_room_site>());
    }

    [Fact]
    public async Task AnInvalidPostShowsTheFormAgain()
    {
        using var host = new HostFactory();
        // A non-numeric LanguageId inside Locales makes the whole post invalid, so even the valid
        // Name is not saved.
        var invalid = await PostFormAsync(host.Client(), "/Admin/ElevMachineRoomSite/Create", ("Name", "Roof"), ("Locales[0].LanguageId", "x"), ("save", ""));
        Assert.Equal(HttpStatusCode.OK, invalid.StatusCode);
        Assert.Contains("action=\"/Admin/ElevMachineRoomSite/Create\"", await invalid.Content.ReadAsStringAsync());
        Assert.Empty(await host.RowsAsync<elev_machine_room_site>());
    }
}
