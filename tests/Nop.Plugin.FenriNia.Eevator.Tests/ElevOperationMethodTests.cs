/*
 * Runs the operation method lookup through list, create, search, edit with a localized full
 * description, and delete. It uses the LookupForms helpers and a fresh host. After the delete, the
 * list must hold only the first method created here.
 */
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;
using static Nop.Plugin.FenriNia.Eevator.Tests.LookupForms;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevOperationMethodTests
{
    [Fact]
    public async Task OperationMethodsAreCreatedSearchedEditedWithTranslationsAndDeleted()
    {
        using var host = new HostFactory();
        var client = host.Client();

        await AssertPageAsync(client, "/Admin/ElevOperationMethod/List", "elevoperationmethod-grid");
        await AssertPageAsync(client, "/Admin/ElevOperationMethod/Create", "name=\"Name\"");
        await PostFormAsync(client, "/Admin/ElevOperationMethod/Create", ("Name", "Collective"), ("save", ""));
        // Save-continue redirects to the new method's edit page, and the id is read from that
        // redirect.
        var created = await PostFormAsync(client, "/Admin/ElevOperationMethod/Create", ("Name", "Duplex"), ("save-continue", ""));
        var id = IdFromLocation(created);
        // The fragment Dup matches only Duplex.
        Assert.Equal(new[] { "Duplex" }, await NamesAsync(client, "ElevOperationMethod", ("SearchOperation", "Dup")));

        await AssertPageAsync(client, $"/Admin/ElevOperationMethod/Edit/{id}", "Duplex");
        // Save-continue on edit keeps the user on the same edit page, as the redirect check
        // confirms.
        var edited = await PostFormAsync(client, "/Admin/ElevOperationMethod/Edit", ("Id", id.ToString()), ("Name", "Triplex"),
            ("Locales[0].LanguageId", "1"), ("Locales[0].FullDescription", "Three cars EN"), ("save-continue", ""));
        Assert.Equal($"/Admin/ElevOperationMethod/Edit/{id}", edited.Headers.Location!.OriginalString);
        Assert.Equal("Triplex", (await host.RowsAsync<elev_operation_method>()).Single(m => m.Id == id).Name);
        // The translation is stored under the FullDescription key for this method's id.
        Assert.Equal("Three cars EN", await LocalizedAsync(host, nameof(elev_operation_method), id, "FullDescription"));

        await PostFormAsync(client, $"/Admin/ElevOperationMethod/Delete/{id}");
        // Only Collective remains, so no other methods are listed for this host.
        Assert.Equal(new[] { "Collective" }, await NamesAsync(client, "ElevOperationMethod"));
    }
}
