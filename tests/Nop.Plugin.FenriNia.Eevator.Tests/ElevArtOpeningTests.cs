/*
 * Runs the shared create, list, edit and delete flow on the opening pages, posting a Body field on
 * create and edit and checking the stored row keeps it.
 */
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.ElevArtForms;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevArtOpeningTests
{
    [Fact]
    public async Task OpeningsAreCreatedListedEditedAndDeleted()
    {
        using var host = new HostFactory();
        var id = await CreateListEditAsync<elev_art_opening>(host, "ElevArtOpening", fields: ("Body", "Opening text"));
        Assert.Equal("Opening text", (await host.RowsAsync<elev_art_opening>()).Single().Body);
        await DeleteAsync<elev_art_opening>(host, "ElevArtOpening", id);
    }
}
