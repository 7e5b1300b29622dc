/*
 * Covers preparation works and their detail lines, where deleting a work does not remove its row:
 * a retired work stays stored but leaves the grid and its edit page, and a deleted detail line
 * drops out of the detail grid.
 */
using System.Text.Json;
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.ElevArtForms;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevArtPreparationWorkTests
{
    [Fact]
    public async Task PreparationWorksAreCreatedEditedAndRetiredFromTheList()
    {
        using var host = new HostFactory();
        // The grid action here is ElevArtPreparationWorkList, hence listAction.
        var id = await CreateListEditAsync<elev_art_preparationwork>(host, "ElevArtPreparationWork", listAction: "ElevArtPreparationWorkList", fields: ("DefaultRecord", "true"));
        Assert.True((await host.RowsAsync<elev_art_preparationwork>()).Single().DefaultRecord);

        var client = host.Client();
        await PostFormAsync(client, $"/Admin/ElevArtPreparationWork/Delete/{id}");
        // Delete keeps the row and clears IsActive; the grid then skips it, and Edit for its id
        // redirects to the list as it does for an unknown id.
        Assert.False((await host.RowsAsync<elev_art_preparationwork>()).Single().IsActive);
        Assert.Empty(await ListAsync(client, "/Admin/ElevArtPreparationWork/ElevArtPreparationWorkList"));
        Assert.Equal("/Admin/ElevArtPreparationWork/List", (await client.GetAsync($"/Admin/ElevArtPreparationWork/Edit/{id}")).Headers.Location!.OriginalString);
    }

    [Fact]
    public async Task DetailLinesAreAddedEditedListedAndRetiredThroughThePopups()
    {
        using var host = new HostFactory();
        var client = host.Client();
        var work = await host.InsertAsync(new elev_art_preparationwork { Name = "Pit" });

        // The create popup page for the work renders the ElevArtPreparationWorkId field.
        Assert.Contains("ElevArtPreparationWorkId", await client.GetStringAsync($"/Admin/ElevArtPreparationWork/ElevArtPreparationWorkDetailCreatePopup?elevArtPreparationWorkId={work.Id}"));
        var added = await PostFormAsync(client, "/Admin/ElevArtPreparationWork/ElevArtPreparationWorkDetailCreatePopup",
            ("ElevArtPreparationWorkId", work.Id.ToString()), ("PreprationWork", "Dig"), ("DisplayOrder", "1"));
        // After a popup create the response redirects to the parent work's Edit page.
        Assert.Equal($"/Admin/ElevArtPreparationWork/Edit/{work.Id}", added.Headers.Location!.OriginalString);
        await PostFormAsync(client, "/Admin/ElevArtPreparationWork/ElevArtPreparationWorkDetailCreatePopup",
            ("ElevArtPreparationWorkId", work.Id.ToString()), ("PreprationWork", "Pour"), ("DisplayOrder", "2"));
        var dig = (await host.RowsAsync<elev_art_preparationwork_detail>()).Single(d => d.PreprationWork == "Dig");

        Assert.Contains("Dig", await client.GetStringAsync($"/Admin/ElevArtPreparationWork/ElevArtPreparationWorkDetailEditPopup/{dig.Id}"));
        await PostFormAsync(client, "/Admin/ElevArtPreparationWork/ElevArtPreparationWorkDetailEditPopup", ("Id", dig.Id.ToString()),
            ("ElevArtPreparationWorkId", work.Id.ToString()), ("PreprationWork", "Dig deeper"), ("DisplayOrder", "1"));
        var feed = JsonDocument.Parse(await client.GetStringAsync($"/Admin/ElevArtPreparationWork/GetElevArtPreparationWorkDetailsByElevArtPreparationWorkId?elevArtPreparationWorkId={work.Id}"));
        // Feed items expose their label as text; they are sorted here because the test does not
        // rely on the feed's order.
        Assert.Equal(new[] { "Dig deeper", "Pour" }, feed.RootElement.EnumerateArray().Select(e => e.GetProperty("text").GetString()).OrderBy(t => t));

        // Only the grid is checked after the delete, so Pour alone remains listed for this work.
        await PostFormAsync(client, $"/Admin/ElevArtPreparationWork/ElevArtPreparationWorkDetailDelete/{dig.Id}");
        var grid = await ListAsync(client, "/Admin/ElevArtPreparationWork/ElevArtPreparationWorkDetails", ("ElevArtPreparationWorkId", work.Id.ToString()));
        Assert.Equal(new[] { "Pour" }, grid.Select(r => r.GetProperty("preprationWork").GetString()));
    }
}
