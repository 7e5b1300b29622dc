/*
 * Runs the shared ElevArtForms create, list, edit and delete flow against the contract copy admin
 * pages, posting DefaultRecord true on create and edit and checking the single stored row keeps
 * it.
 */
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.ElevArtForms;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevArtContractCopyTests
{
    [Fact]
    public async Task ContractCopiesAreSavedEditedAndDeleted()
    {
        using var host = new HostFactory();
        var id = await CreateListEditAsync<elev_art_contract_copy>(host, "ElevArtContractCopy", fields: ("DefaultRecord", "true"));
        Assert.True((await host.RowsAsync<elev_art_contract_copy>()).Single().DefaultRecord);
        await DeleteAsync<elev_art_contract_copy>(host, "ElevArtContractCopy", id);
    }
}
