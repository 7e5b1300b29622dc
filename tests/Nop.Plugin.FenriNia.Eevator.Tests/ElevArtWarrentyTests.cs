/*
 * Runs one warranty record through the shared create, list and edit helper and checks that its
 * year and month counts, its start date and both nullable finished flags survive. It also checks
 * that the edit page preselects a stored false and that the list can search on that flag.
 */
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.ElevArtForms;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevArtWarrentyTests
{
    [Fact]
    public async Task WarrantiesKeepYearsMonthsDatesAndFlagsThroughEditAndAreDeleted()
    {
        using var host = new HostFactory();
        var id = await CreateListEditAsync<elev_art_warrenty>(host, "ElevArtWarrenty", fields: new[] { ("WarrentyOnMachineYears", "2"),
            ("WarrentyOnOtherPartsMonths", "6"), ("WarrentyStartDateUtc", "2024-04-01"), ("WarrentyOnMachineFinished", "false"), ("WarrentyOnOtherPartsFinished", "true") });
        var row = (await host.RowsAsync<elev_art_warrenty>()).Single();
        Assert.Equal((2, 6, new DateTime(2024, 4, 1), false, true), (row.WarrentyOnMachineYears!.Value, row.WarrentyOnOtherPartsMonths!.Value,
            row.WarrentyStartDateUtc!.Value, row.WarrentyOnMachineFinished!.Value, row.WarrentyOnOtherPartsFinished!.Value));
        // a nullable flag is drawn as a Not set / True / False select, so "not finished" can be posted and searched for
        Assert.Matches(@"(?s)name=""WarrentyOnMachineFinished"">.*?<option selected=""selected"" value=""false"">False</option>",
            await host.Client().GetStringAsync($"/Admin/ElevArtWarrenty/Edit/{id}"));
        // Search value 2 picks the row whose machine flag is false; the name Renamed is never
        // posted in this test, so it comes from the shared helper's edit step.
        Assert.Equal(new[] { "Renamed" }, Names(await ListAsync(host.Client(), "/Admin/ElevArtWarrenty/List", ("SearchElevArtWarrentyMachineFinishedId", "2"))));
        await DeleteAsync<elev_art_warrenty>(host, "ElevArtWarrenty", id);
    }
}
