/*
 * Integration tests for the installation-article and introduction admin pages, which post forms
 * through an in-process host and then read the stored rows back. Each test builds its own
 * HostFactory and disposes it when done. CreateListEditAsync and DeleteAsync come from
 * ElevArtForms; PostFormAsync and IdFromLocation come from HostFactory.
 */
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.ElevArtForms;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevArtInstallTests
{
    [Fact]
    public async Task InstallationArticlesAreCreatedEditedAndDeleted()
    {
        using var host = new HostFactory();
        // The end date, 2024-05-01, is the start date plus 90 days. Start, period and end are all
        // posted together, so the test checks that they are stored as given.
        var id = await CreateListEditAsync<elev_art_install>(host, "ElevArtInstall",
            fields: new[] { ("InstallStartDateUtc", "2024-02-01"), ("InstallPeriodDays", "90"), ("InstallEndDateUtc", "2024-05-01") });
        var row = (await host.RowsAsync<elev_art_install>()).Single();
        // InstallFinished must come back as a stored false, not null, even though the fields
        // passed here do not set it. Calling .Value on it would throw if it were null.
        Assert.Equal((90, new DateTime(2024, 5, 1), false), (row.InstallPeriodDays!.Value, row.InstallEndDateUtc!.Value, row.InstallFinished!.Value));
        await DeleteAsync<elev_art_install>(host, "ElevArtInstall", id);
    }

    [Fact]
    public async Task TheNotFinishedListLeavesOutFinishedInstallations()
    {
        using var host = new HostFactory();
        var client = host.Client();
        // The checkbox is posted as "true", so this row counts as finished.
        await PostFormAsync(client, "/Admin/ElevArtInstall/Create", ("Name", "Done"), ("InstallFinished", "true"), ("save", ""));
        // No InstallFinished field is sent, so this row must be stored as not finished.
        await PostFormAsync(client, "/Admin/ElevArtInstall/Create", ("Name", "Open"), ("save", ""));

        // Search id 2 keeps only unfinished rows and id 1 keeps only finished ones.
        Assert.Equal(new[] { "Open" }, Names(await ListAsync(client, "/Admin/ElevArtInstall/List", ("SearchElevArtInstallFinishedId", "2"))));
        Assert.Equal(new[] { "Done" }, Names(await ListAsync(client, "/Admin/ElevArtInstall/List", ("SearchElevArtInstallFinishedId", "1"))));
        // With no finished filter posted, the list returns both rows.
        Assert.Equal(2, (await ListAsync(client, "/Admin/ElevArtInstall/List")).Length);
    }

    [Fact]
    public async Task TheEditFormsOpenForAnEntriesManagerWithoutTheSettingsPermission()
    {
        using var host = new HostFactory();
        var client = host.Client();
        // The "save-continue" button makes the answer redirect to the edit page, and
        // IdFromLocation reads the new id from that redirect.
        var install = IdFromLocation(await PostFormAsync(client, "/Admin/ElevArtInstall/Create", ("Name", "Open"), ("save-continue", "")));
        var introduction = IdFromLocation(await PostFormAsync(client, "/Admin/ElevArtIntroDuction/Create", ("Name", "Preamble"), ("save-continue", "")));
        // Both records are created before the limit is applied. After that, the administrator
        // holds only the general-entries permission, and both edit pages must still render the
        // stored names.
        await host.LimitAdministratorToAsync(Services.SupportRequestsPermissionProvider.ManageGeneralEnteries.SystemName);

        Assert.Contains("Open", await client.GetStringAsync($"/Admin/ElevArtInstall/Edit/{install}"));
        Assert.Contains("Preamble", await client.GetStringAsync($"/Admin/ElevArtIntroDuction/Edit/{introduction}"));
    }
}
