/*
 * Checks that a supply's end date is worked out from its start date and its period in days, on
 * create and again on edit, and that a period that does not parse leaves the form on screen and
 * stores nothing.
 */
using System.Net;
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.ElevArtForms;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevArtSupplyTests
{
    [Fact]
    public async Task SuppliesGetTheirEndDateFromStartAndPeriodAndAreDeleted()
    {
        using var host = new HostFactory();
        var id = await CreateListEditAsync<elev_art_supply>(host, "ElevArtSupply", fields: new[] { ("SupplyStartDateUtc", "2024-01-15"), ("SupplyPeriodDays", "30"), ("SupplyEndDateUtc", "2024-02-14") });
        Assert.Equal(new DateTime(2024, 2, 14), (await host.RowsAsync<elev_art_supply>()).Single().SupplyEndDateUtc);

        // The end date posted here is still the old one, yet the stored end becomes start plus 10
        // days, the 25th, so the server recomputes it and does not keep the posted value.
        await PostFormAsync(host.Client(), "/Admin/ElevArtSupply/Edit", ("Id", id.ToString()), ("Name", "Renamed"), ("SupplyStartDateUtc", "2024-01-15"),
            ("SupplyPeriodDays", "10"), ("SupplyEndDateUtc", "2024-02-14"), ("save", ""));
        Assert.Equal(new DateTime(2024, 1, 25), (await host.RowsAsync<elev_art_supply>()).Single().SupplyEndDateUtc);
        await DeleteAsync<elev_art_supply>(host, "ElevArtSupply", id);
    }

    [Fact]
    public async Task AnInvalidPeriodShowsTheFormAgainAndSavesNothing()
    {
        using var host = new HostFactory();
        // The text many cannot bind to the day count, so the Create form comes back with status
        // 200 instead of a redirect.
        var invalid = await PostFormAsync(host.Client(), "/Admin/ElevArtSupply/Create", ("Name", "Bad"), ("SupplyPeriodDays", "many"), ("save", ""));
        Assert.Equal(HttpStatusCode.OK, invalid.StatusCode);
        Assert.Contains("action=\"/Admin/ElevArtSupply/Create\"", await invalid.Content.ReadAsStringAsync());
        Assert.Empty(await host.RowsAsync<elev_art_supply>());
    }
}
