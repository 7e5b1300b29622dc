/*
 * Declares persistence for elev_contractextension_value records and, in the same partial
 * interface, CRUD for their elev_contractextension_value_installments rows, so a caller handling
 * both levels needs only this dependency.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services;

/// <summary>
/// ElevContractExtensionValue service interface
/// </summary>
public partial interface IElevContractExtensionValueService
{
    Task InsertElevContractExtensionValueAsync(elev_contractextension_value elevContractExtensionValue);
    Task UpdateElevContractExtensionValueAsync(elev_contractextension_value elevContractExtensionValue);
    Task DeleteElevContractExtensionValueAsync(elev_contractextension_value elevContractExtensionValue);
    Task<elev_contractextension_value> GetElevContractExtensionValueByIdAsync(int elevContractExtensionValueId);
    /// <summary>
    /// Only searchText filters; paging defaults to page 0 with int.MaxValue rows.
    /// </summary>
    Task<IPagedList<elev_contractextension_value>> GetAllElevContractExtensionValuesAsync(string searchText = null,
    int pageIndex = 0, int pageSize = int.MaxValue);

    /// <summary>
    /// The same four installment signatures appear in
    /// IElevContractExtensionValueInstallmentsService and IElevContractExtensionService, so a class
    /// implementing these interfaces together can satisfy each with one public method.
    /// </summary>
    Task InsertElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments elevContractExtensionValueInstallments);
    Task UpdateElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments elevContractExtensionValueInstallments);
    Task DeleteElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments elevContractExtensionValueInstallments);
    Task<elev_contractextension_value_installments> GetElevContractExtensionValueInstallmentsByIdAsync(int elevContractExtensionValueInstallmentsId);
}
