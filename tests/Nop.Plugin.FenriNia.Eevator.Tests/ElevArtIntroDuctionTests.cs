/*
 * Runs the shared create, list, edit and delete flow on the introduction pages and checks that
 * both a GET and a POST of Edit for an id with no row redirect to the list.
 */
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.ElevArtForms;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevArtIntroDuctionTests
{
    [Fact]
    public async Task IntroductionsAreCreatedListedEditedMarkedDefaultAndDeleted()
    {
        using var host = new HostFactory();
        var id = await CreateListEditAsync<elev_art_introduction>(host, "ElevArtIntroDuction", fields: ("DefaultRecord", "true"));
        Assert.True((await host.RowsAsync<elev_art_introduction>()).Single().DefaultRecord);
        await DeleteAsync<elev_art_introduction>(host, "ElevArtIntroDuction", id);
    }

    [Fact]
    public async Task AnUnknownIdGoesBackToTheList()
    {
        using var host = new HostFactory();
        var client = host.Client();
        Assert.Equal("/Admin/ElevArtIntroDuction/List", (await client.GetAsync("/Admin/ElevArtIntroDuction/Edit/99")).Headers.Location!.OriginalString);
        // The POST carries only Id, Name and save; with no row for id 99 it still ends in a
        // redirect to the list.
        var edit = await HostFactory.PostFormAsync(client, "/Admin/ElevArtIntroDuction/Edit", ("Id", "99"), ("Name", "x"), ("save", ""));
        Assert.Equal("/Admin/ElevArtIntroDuction/List", edit.Headers.Location!.OriginalString);
    }
}
