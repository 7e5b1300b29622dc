/*
 * Exercises the admin pages for notes on a changed-parts assay and for the detail lines inside a
 * note. Notes are created against an assay picked on the create page, listed as JSON, edited and
 * deleted. Detail lines go through popup actions that take the note id and send the browser back
 * to the note's edit page. A note posted without its assay is refused and its form is shown again.
 * The JSON and column helpers come from the assay tests.
 */
using System.Net;
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.ElevChangedPartsAssayTests;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevChangedPartsAssayNoteTests
{
    [Fact]
    public async Task NotesAreCreatedListedEditedAndDeleted()
    {
        using var host = new HostFactory();
        var client = host.Client();
        var assay = await host.InsertAsync(new elev_changed_parts_assay { Title = "Cable check" });

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevChangedPartsAssayNote/List")).StatusCode);
        // The create page lists the existing assays, so the inserted assay's title appears in it.
        Assert.Contains("Cable check", await client.GetStringAsync("/Admin/ElevChangedPartsAssayNote/Create"));
        var created = await PostFormAsync(client, "/Admin/ElevChangedPartsAssayNote/Create", ("ElevChangedPartsAssayId", assay.Id.ToString()),
            ("Note", "Bell broken"), ("save-continue", ""));
        var id = IdFromLocation(created);

        var list = await JsonAsync(client, "/Admin/ElevChangedPartsAssayNote/ElevChangedPartsAssayNoteList");
        // Column reads the note property of every row of the grid reply.
        Assert.Contains("Bell broken", Column(list, "note"));

        Assert.Contains("Bell broken", await client.GetStringAsync($"/Admin/ElevChangedPartsAssayNote/Edit/{id}"));
        await PostFormAsync(client, "/Admin/ElevChangedPartsAssayNote/Edit", ("Id", id.ToString()), ("ElevChangedPartsAssayId", assay.Id.ToString()),
            ("Note", "Bell replaced"), ("save", ""));
        Assert.Equal("Bell replaced", (await host.RowsAsync<elev_changed_parts_assay_note>()).Single(n => n.Id == id).Note);

        await PostFormAsync(client, $"/Admin/ElevChangedPartsAssayNote/Delete/{id}");
        // The row is looked up by id, so the check does not depend on any other notes in the
        // table.
        Assert.DoesNotContain(await host.RowsAsync<elev_changed_parts_assay_note>(), n => n.Id == id);
    }

    [Fact]
    public async Task DetailLinesAreAddedEditedListedAndDeletedThroughThePopups()
    {
        using var host = new HostFactory();
        var client = host.Client();
        // The note is inserted directly, without an assay, because the detail popups only need the
        // note id.
        var note = await host.InsertAsync(new elev_changed_parts_assay_note { Note = "Bell broken" });

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync($"/Admin/ElevChangedPartsAssayNote/ElevChangedPartsAssayNoteDetailCreatePopup?elevChangedPartsAssayNoteId={note.Id}")).StatusCode);
        var added = await PostFormAsync(client, "/Admin/ElevChangedPartsAssayNote/ElevChangedPartsAssayNoteDetailCreatePopup",
            ("ElevChangedPartsAssayNoteId", note.Id.ToString()), ("Note", "Printed board"), ("DisplayOrder", "1"));
        // After saving, the create popup redirects to the parent note's edit page rather than
        // answering with a script.
        Assert.Equal($"/Admin/ElevChangedPartsAssayNote/Edit/{note.Id}", added.Headers.Location!.OriginalString);
        var detail = Assert.Single(await host.RowsAsync<elev_changed_parts_assay_note_detail>(), d => d.ElevChangedPartsAssayNoteId == note.Id);

        Assert.Contains("Printed board", await client.GetStringAsync($"/Admin/ElevChangedPartsAssayNote/ElevChangedPartsAssayNoteDetailEditPopup/{detail.Id}"));
        await PostFormAsync(client, "/Admin/ElevChangedPartsAssayNote/ElevChangedPartsAssayNoteDetailEditPopup", ("Id", detail.Id.ToString()),
            ("ElevChangedPartsAssayNoteId", note.Id.ToString()), ("Note", "Printed board, one repair"), ("DisplayOrder", "2"));
        // The details list is filtered by the note id, so its single row is the edited line with
        // its new text.
        var details = await JsonAsync(client, "/Admin/ElevChangedPartsAssayNote/ElevChangedPartsAssayNoteDetails", ("ElevChangedPartsAssayNoteId", note.Id.ToString()));
        Assert.Equal(new[] { "Printed board, one repair" }, Column(details, "note"));

        await PostFormAsync(client, $"/Admin/ElevChangedPartsAssayNote/ElevChangedPartsAssayNoteDetailDelete/{detail.Id}");
        Assert.DoesNotContain(await host.RowsAsync<elev_changed_parts_assay_note_detail>(), d => d.Id == detail.Id);
    }

    [Fact]
    public async Task ANoteWithoutItsAssayIsShownAgain()
    {
        using var host = new HostFactory();
        var client = host.Client();

        // An empty assay id is refused: the Create form comes back with status 200 and the note is
        // not stored.
        var invalid = await PostFormAsync(client, "/Admin/ElevChangedPartsAssayNote/Create", ("ElevChangedPartsAssayId", ""), ("Note", "Orphan"), ("save", ""));
        Assert.Equal(HttpStatusCode.OK, invalid.StatusCode);
        Assert.Contains("action=\"/Admin/ElevChangedPartsAssayNote/Create\"", await invalid.Content.ReadAsStringAsync());
        Assert.DoesNotContain(await host.RowsAsync<elev_changed_parts_assay_note>(), n => n.Note == "Orphan");
    }
}
