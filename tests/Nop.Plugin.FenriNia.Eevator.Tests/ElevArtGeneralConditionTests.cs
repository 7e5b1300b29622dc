/*
 * Checks the general condition admin pages: the shared ElevArtForms flow creates, lists, edits and
 * deletes a condition, and the popup actions manage its detail lines, which the grid and the
 * dropdown feed return per condition.
 */
using System.Net;
using System.Text.Json;
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.ElevArtForms;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevArtGeneralConditionTests
{
    [Fact]
    public async Task GeneralConditionsAreCreatedEditedAndDeletedWithTheirLines()
    {
        using var host = new HostFactory();
        // This controller's grid action is ElevArtGeneralConditionList rather than List, so
        // listAction is passed; FullDescription and DefaultRecord ride along on both the create
        // and edit posts.
        var id = await CreateListEditAsync<elev_art_generalcondition>(host, "ElevArtGeneralCondition", listAction: "ElevArtGeneralConditionList",
            fields: new[] { ("FullDescription", "All terms"), ("DefaultRecord", "true") });
        var row = (await host.RowsAsync<elev_art_generalcondition>()).Single();
        Assert.Equal(("All terms", true), (row.FullDescription, row.DefaultRecord));
        // A detail line inserted straight into the database so the delete below can show it is
        // removed together with its parent.
        await host.InsertAsync(new elev_art_general_condition_detail { ElevArtGeneralConditionId = id, GeneralCondition = "Line" });

        await DeleteAsync<elev_art_generalcondition>(host, "ElevArtGeneralCondition", id);
        Assert.Empty(await host.RowsAsync<elev_art_general_condition_detail>());
    }

    [Fact]
    public async Task DetailLinesAreAddedEditedListedAndDeletedThroughThePopups()
    {
        using var host = new HostFactory();
        var client = host.Client();
        var condition = await host.InsertAsync(new elev_art_generalcondition { Name = "Terms" });
        var other = await host.InsertAsync(new elev_art_generalcondition { Name = "Other" });
        // A line on another condition, which must stay out of this condition's grid and feed and
        // survive the deletes.
        await host.InsertAsync(new elev_art_general_condition_detail { ElevArtGeneralConditionId = other.Id, GeneralCondition = "Not mine" });

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync($"/Admin/ElevArtGeneralCondition/ElevArtGeneralConditionDetailCreatePopup?elevArtGeneralConditionId={condition.Id}")).StatusCode);
        var added = await PostFormAsync(client, "/Admin/ElevArtGeneralCondition/ElevArtGeneralConditionDetailCreatePopup",
            ("ElevArtGeneralConditionId", condition.Id.ToString()), ("GeneralCondition", "Pay on time"), ("DisplayOrder", "1"),
            ("Locales[0].LanguageId", "1"), ("Locales[0].GeneralCondition", "Pay on time (en)"));
        // The create popup answers 200 rather than a redirect; the stored line is then found by
        // its text.
        Assert.Equal(HttpStatusCode.OK, added.StatusCode);
        var line = (await host.RowsAsync<elev_art_general_condition_detail>()).Single(d => d.GeneralCondition == "Pay on time");

        Assert.Contains("Pay on time", await client.GetStringAsync($"/Admin/ElevArtGeneralCondition/ElevArtGeneralConditionDetailEditPopup/{line.Id}"));
        await PostFormAsync(client, "/Admin/ElevArtGeneralCondition/ElevArtGeneralConditionDetailEditPopup", ("Id", line.Id.ToString()),
            ("ElevArtGeneralConditionId", condition.Id.ToString()), ("GeneralCondition", "Pay in 30 days"), ("DisplayOrder", "1"));
        var grid = await ListAsync(client, "/Admin/ElevArtGeneralCondition/ElevArtGeneralConditionDetails", ("ElevArtGeneralConditionId", condition.Id.ToString()));
        Assert.Equal(new[] { "Pay in 30 days" }, grid.Select(r => r.GetProperty("generalCondition").GetString()));
        var feed = JsonDocument.Parse(await client.GetStringAsync($"/Admin/ElevArtGeneralCondition/GetElevArtGeneralConditionDetailsByElevArtGeneralConditionId?elevArtGeneralConditionId={condition.Id}&addSelectStateItem=true"));
        // addSelectStateItem=true puts a placeholder item, Select general condition, ahead of the
        // real lines.
        Assert.Equal(new[] { "Select general condition", "Pay in 30 days" }, feed.RootElement.EnumerateArray().Select(e => e.GetProperty("generalCondition").GetString()));

        await PostFormAsync(client, $"/Admin/ElevArtGeneralCondition/ElevArtGeneralConditionDetailDelete/{line.Id}");
        // Deleting the line leaves only the other condition's line.
        Assert.Equal(new[] { "Not mine" }, (await host.RowsAsync<elev_art_general_condition_detail>()).Select(d => d.GeneralCondition));
    }
}
