/*
 * Declares a contract for elev_contractextension_value_installments rows on their own: insert,
 * update, single delete, deletion by parent value id, lookup by id, lookup by parent value id, and
 * an unfiltered list.
 */
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services;

public interface IElevContractExtensionValueInstallmentsService
{
    /// <summary>
    /// Takes the installment entity; DeleteElevContractExtensionValueInstallmentssAsync below takes
    /// a parent value identifier instead.
    /// </summary>
    Task DeleteElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments aWorkDetail);

    /// <summary>
    /// Deletes elevContractExtensionValue installments
    /// </summary>
    /// <param name="elevContractExtensionValue">ElevContractExtensionValue identifier</param>
    Task DeleteElevContractExtensionValueInstallmentssAsync(int elevContractExtensionValue);

    Task<elev_contractextension_value_installments> GetElevContractExtensionValueInstallmentsByIdAsync(int elevContractExtensionValueInstallmentsId);

    /// <summary>
    /// Gets elevContractExtensionValue installments
    /// </summary>
    /// <param name="elevContractExtensionValueId">ElevContractExtensionValue identifier</param>
    /// <returns>elevContractExtensionValue installments</returns>
    Task<IList<elev_contractextension_value_installments>> GetElevContractExtensionValueInstallmentssByElevContractExtensionValueIdAsync(int elevContractExtensionValueId);

    /// <summary>
    /// Returns all installments as an unpaged IList; there is no filter or paging parameter.
    /// </summary>
    Task<IList<elev_contractextension_value_installments>> GetElevContractExtensionValueInstallmentssAsync();

    Task InsertElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments aWorkDetail);

    Task UpdateElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments aWorkDetail);
}
