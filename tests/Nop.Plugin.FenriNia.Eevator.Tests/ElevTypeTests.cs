/*
 * Checks the elevator-type lookup pages end to end: create with and without a translation, list,
 * edit the name and full description, and delete. Translations and grid names are read through the
 * LookupForms helpers.
 */
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;
using static Nop.Plugin.FenriNia.Eevator.Tests.LookupForms;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevTypeTests
{
    [Fact]
    public async Task ElevatorTypesAreCreatedListedEditedWithTranslationsAndDeleted()
    {
        using var host = new HostFactory();
        var client = host.Client();

        await AssertPageAsync(client, "/Admin/ElevType/List", "elevtype-grid");
        await AssertPageAsync(client, "/Admin/ElevType/Create", "Locales[0].Name");
        // Passenger gets no translation and stays as the row left over after the delete.
        await PostFormAsync(client, "/Admin/ElevType/Create", ("Name", "Passenger"), ("save", ""));
        var id = IdFromLocation(await PostFormAsync(client, "/Admin/ElevType/Create", ("Name", "Freight"), ("FullDescription", "Goods"),
            ("Locales[0].LanguageId", "1"), ("Locales[0].Name", "Freight EN"), ("save-continue", "")));
        // The names are listed as Freight before Passenger, which is not the order in which they
        // were created.
        Assert.Equal(new[] { "Freight", "Passenger" }, await NamesAsync(client, "ElevType"));
        Assert.Equal("Freight EN", await LocalizedAsync(host, nameof(elev_type), id, "Name"));

        await AssertPageAsync(client, $"/Admin/ElevType/Edit/{id}", "Freight EN");
        // This edit posts no locale fields; the test only checks the entity's own Name and
        // FullDescription.
        await PostFormAsync(client, "/Admin/ElevType/Edit", ("Id", id.ToString()), ("Name", "Cargo"), ("FullDescription", "Heavy goods"), ("save", ""));
        var type = (await host.RowsAsync<elev_type>()).Single(t => t.Id == id);
        Assert.Equal(("Cargo", "Heavy goods"), (type.Name, type.FullDescription));

        await PostFormAsync(client, $"/Admin/ElevType/Delete/{id}");
        Assert.Equal(new[] { "Passenger" }, await NamesAsync(client, "ElevType"));
    }
}
