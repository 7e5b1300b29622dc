/*
 * Declares one partial interface covering three levels of records: elev_contract_extension, its
 * elev_contractextension_value entries and their elev_contractextension_value_installments. Each
 * level gets entity-based insert, update and delete plus an int lookup, but only the top level has
 * a paged, searchable listing. Because the interface is partial, other parts may add members.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services;

/// <summary>
/// ElevContractExtension service interface
/// </summary>
public partial interface IElevContractExtensionService
{
    Task InsertElevContractExtensionAsync(elev_contract_extension elevContractExtension);
    Task UpdateElevContractExtensionAsync(elev_contract_extension elevContractExtension);
    Task DeleteElevContractExtensionAsync(elev_contract_extension elevContractExtension);
    Task<elev_contract_extension> GetElevContractExtensionByIdAsync(int elevContractExtensionId);
    /// <summary>
    /// Default paging asks for page 0 with int.MaxValue rows.
    /// </summary>
    Task<IPagedList<elev_contract_extension>> GetAllElevContractExtensionsAsync(string searchText = null,
    int pageIndex = 0, int pageSize = int.MaxValue);

    Task InsertElevContractExtensionValueAsync(elev_contractextension_value elevContractExtensionValueInstallments);
    Task UpdateElevContractExtensionValueAsync(elev_contractextension_value elevContractExtensionValueInstallments);
    Task DeleteElevContractExtensionValueAsync(elev_contractextension_value elevContractExtensionValueInstallments);
    Task<elev_contractextension_value> GetElevContractExtensionValueByIdAsync(int elevContractExtensionValueInstallmentsId);

    /// <summary>
    /// The installment members repeat signatures declared in
    /// IElevContractExtensionValueInstallmentsService and IElevContractExtensionValueService, so
    /// one implementing class can satisfy all three with a single method each.
    /// </summary>
    Task InsertElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments elevContractExtensionValueInstallments);
    Task UpdateElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments elevContractExtensionValueInstallments);
    Task DeleteElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments elevContractExtensionValueInstallments);
    Task<elev_contractextension_value_installments> GetElevContractExtensionValueInstallmentsByIdAsync(int elevContractExtensionValueInstallmentsId);
}
