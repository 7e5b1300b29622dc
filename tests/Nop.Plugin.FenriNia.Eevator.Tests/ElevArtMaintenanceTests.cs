/*
 * Covers maintenance articles: the shared flow with start date, months and finished flag posted as
 * extra fields, then the list filters over two records created through the form.
 */
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.ElevArtForms;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevArtMaintenanceTests
{
    [Fact]
    public async Task MaintenanceArticlesAreCreatedEditedAndDeleted()
    {
        using var host = new HostFactory();
        var id = await CreateListEditAsync<elev_art_maintenance>(host, "ElevArtMaintenance",
            fields: new[] { ("MaintenanceStartDateUtc", "2024-03-01"), ("MaintenanceMonths", "12"), ("MaintenanceFinished", "true") });
        var row = (await host.RowsAsync<elev_art_maintenance>()).Single();
        // All three fields are nullable on the entity; the posted date comes back with no time
        // part.
        Assert.Equal((new DateTime(2024, 3, 1), 12, true), (row.MaintenanceStartDateUtc!.Value, row.MaintenanceMonths!.Value, row.MaintenanceFinished!.Value));
        await DeleteAsync<elev_art_maintenance>(host, "ElevArtMaintenance", id);
    }

    [Fact]
    public async Task TheListFiltersByFinishedStateStartDateAndText()
    {
        using var host = new HostFactory();
        var client = host.Client();
        await PostFormAsync(client, "/Admin/ElevArtMaintenance/Create", ("Name", "Done"), ("MaintenanceStartDateUtc", "2024-01-10"), ("MaintenanceFinished", "true"), ("save", ""));
        // Open is posted without MaintenanceFinished, so it counts as unfinished for filter 2.
        await PostFormAsync(client, "/Admin/ElevArtMaintenance/Create", ("Name", "Open"), ("MaintenanceStartDateUtc", "2024-06-10"), ("save", ""));

        // SearchElevArtMaintenanceFinishedId 1 keeps finished articles and 2 unfinished ones.
        Assert.Equal(new[] { "Done" }, Names(await ListAsync(client, "/Admin/ElevArtMaintenance/List", ("SearchElevArtMaintenanceFinishedId", "1"))));
        Assert.Equal(new[] { "Open" }, Names(await ListAsync(client, "/Admin/ElevArtMaintenance/List", ("SearchElevArtMaintenanceFinishedId", "2"))));
        // Both records are created at the same moment, so CreatedOnFrom must be filtering on the
        // maintenance start date: only Open starts after the bound.
        Assert.Equal(new[] { "Open" }, Names(await ListAsync(client, "/Admin/ElevArtMaintenance/List", ("CreatedOnFrom", "2024-06-01"))));
        // SearchText matches part of the name.
        Assert.Equal(new[] { "Done" }, Names(await ListAsync(client, "/Admin/ElevArtMaintenance/List", ("SearchText", "Don"))));
    }
}
