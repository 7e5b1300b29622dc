using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elevContractExtensionValue model factory
    /// </summary>
    public partial interface IElevContractExtensionValueModelFactory
    {
        /// <summary>
        /// Prepare elevContractExtensionValue search model
        /// </summary>
        /// <param name="searchModel">elevContractExtensionValue search model</param>
        /// <returns>elevContractExtensionValue search model</returns>
        Task<ElevContractExtensionValueSearchModel> PrepareElevContractExtensionValueSearchModelAsync(ElevContractExtensionValueSearchModel searchModel);

        /// <summary>
        /// Prepare paged elevContractExtensionValue list model
        /// </summary>
        /// <param name="searchModel">elevContractExtensionValue search model</param>
        /// <returns>elevContractExtensionValue list model</returns>
        Task<ElevContractExtensionValueListModel> PrepareElevContractExtensionValueListModelAsync(ElevContractExtensionValueSearchModel searchModel);

        /// <summary>
        /// Prepare elevContractExtensionValue model
        /// </summary>
        /// <param name="model">elevContractExtensionValue model</param>
        /// <param name="elevContractExtensionValue">elevContractExtensionValue</param>
        /// <returns>elevContractExtensionValue model</returns>
        Task<ElevContractExtensionValueModel> PrepareElevContractExtensionValueModelAsync(ElevContractExtensionValueModel model, elev_contractextension_value elevContractExtensionValue, bool excludeProperties = false);

        /// <summary>
        /// Lists the installment rows of the given contract extension value, paged by the
        /// installments search model; the parent entity is passed in by the caller rather than
        /// resolved here.
        /// </summary>
        Task<ElevContractExtensionValueInstallmentsListModel> PrepareElevContractExtensionValueInstallmentsListModelAsync(
        ElevContractExtensionValueInstallmentsSearchModel searchModel,
        elev_contractextension_value elevContractExtensionValue);

        /// <summary>
        /// Prepares the edit model for one installment of a contract extension value; both the
        /// parent value and the installment are passed, and excludeProperties follows the same
        /// pattern as the parent model method.
        /// </summary>
        Task<ElevContractExtensionValueInstallmentsModel> PrepareElevContractExtensionValueInstallmentsModelAsync(
        ElevContractExtensionValueInstallmentsModel model,
        elev_contractextension_value elevContractExtensionValue,
        elev_contractextension_value_installments elevContractExtensionValueInstallments,
        bool excludeProperties = false);

    }
}
