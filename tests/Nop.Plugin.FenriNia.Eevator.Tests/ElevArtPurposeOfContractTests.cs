/*
 * Runs one purpose-of-contract record through the shared create, list and edit helper, checks that
 * its description and default flag were stored as posted, then deletes it through the forms.
 */
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.ElevArtForms;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevArtPurposeOfContractTests
{
    [Fact]
    public async Task PurposesAreCreatedListedEditedMarkedDefaultAndDeleted()
    {
        using var host = new HostFactory();
        // The posted text true binds to the DefaultRecord flag, which is read back as a bool
        // below.
        var id = await CreateListEditAsync<elev_art_purposeofcontract>(host, "ElevArtPurposeOfContract", fields: new[] { ("Description", "Purpose"), ("DefaultRecord", "true") });
        var row = (await host.RowsAsync<elev_art_purposeofcontract>()).Single();
        Assert.Equal(("Purpose", true), (row.Description, row.DefaultRecord));
        await DeleteAsync<elev_art_purposeofcontract>(host, "ElevArtPurposeOfContract", id);
    }
}
