/*
 * Runs the operation device lookup through list, create, search, edit with a translated name, and
 * delete. It uses the LookupForms helpers against a fresh host. The install has already seeded
 * devices, so the checks look only at the new rows.
 */
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;
using static Nop.Plugin.FenriNia.Eevator.Tests.LookupForms;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevOperationDeviceTests
{
    [Fact]
    public async Task OperationDevicesAreCreatedSearchedEditedWithTranslationsAndDeleted()
    {
        using var host = new HostFactory();
        var client = host.Client();

        await AssertPageAsync(client, "/Admin/ElevOperationDevice/List", "elevoperationdevice-grid");
        await AssertPageAsync(client, "/Admin/ElevOperationDevice/Create", "name=\"Name\"");
        // A plain save creates Keypad. Save-continue for Card reader then redirects to its edit
        // page, which gives its id.
        await PostFormAsync(client, "/Admin/ElevOperationDevice/Create", ("Name", "Keypad"), ("save", ""));
        var id = IdFromLocation(await PostFormAsync(client, "/Admin/ElevOperationDevice/Create", ("Name", "Card reader"), ("save-continue", "")));
        // The newest come first, before the two devices the install seeds.
        Assert.Equal(new[] { "Card reader", "Keypad" }, (await NamesAsync(client, "ElevOperationDevice")).Take(2));
        // SearchOperation filters by part of the name: Key matches only Keypad.
        Assert.Equal(new[] { "Keypad" }, await NamesAsync(client, "ElevOperationDevice", ("SearchOperation", "Key")));

        await AssertPageAsync(client, $"/Admin/ElevOperationDevice/Edit/{id}", "Locales[0].Name");
        // Locales[0] with LanguageId 1 saves a localized Name alongside the base Name.
        await PostFormAsync(client, "/Admin/ElevOperationDevice/Edit", ("Id", id.ToString()), ("Name", "Badge reader"),
            ("Locales[0].LanguageId", "1"), ("Locales[0].Name", "Badge EN"), ("save", ""));
        Assert.Equal("Badge reader", (await host.RowsAsync<elev_operation_device>()).Single(d => d.Id == id).Name);
        Assert.Equal("Badge EN", await LocalizedAsync(host, nameof(elev_operation_device), id, "Name"));

        await PostFormAsync(client, $"/Admin/ElevOperationDevice/Delete/{id}");
        // Only the deleted id is checked, because the seeded devices stay.
        Assert.DoesNotContain(await host.RowsAsync<elev_operation_device>(), d => d.Id == id);
    }
}
