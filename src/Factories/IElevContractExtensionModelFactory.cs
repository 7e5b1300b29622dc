using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elevContractExtension model factory
    /// </summary>
    public partial interface IElevContractExtensionModelFactory
    {
        /// <summary>
        /// Prepare elevContractExtension search model
        /// </summary>
        /// <param name="searchModel">elevContractExtension search model</param>
        /// <returns>elevContractExtension search model</returns>
        Task<ElevContractExtensionSearchModel> PrepareElevContractExtensionSearchModelAsync(ElevContractExtensionSearchModel searchModel);

        /// <summary>
        /// Prepare paged elevContractExtension list model
        /// </summary>
        /// <param name="searchModel">elevContractExtension search model</param>
        /// <returns>elevContractExtension list model</returns>
        Task<ElevContractExtensionListModel> PrepareElevContractExtensionListModelAsync(ElevContractExtensionSearchModel searchModel);

        /// <summary>
        /// Prepare elevContractExtension model
        /// </summary>
        /// <param name="model">elevContractExtension model</param>
        /// <param name="address">elevContractExtension</param>
        /// <returns>elevContractExtension model</returns>
        Task<ElevContractExtensionModel> PrepareElevContractExtensionModelAsync(ElevContractExtensionModel model, elev_contract_extension address, bool excludeProperties = false);

        /// <summary>
        /// Inserts the contract extension the model holds
        /// </summary>
        Task<elev_contract_extension> InsertElevContractExtensionModelAsync(ElevContractExtensionModel model);

        /// <summary>
        /// Updates the contract extension with the values the model holds
        /// </summary>
        Task<elev_contract_extension> UpdateElevContractExtensionModelAsync(elev_contract_extension elevContractExtension, ElevContractExtensionModel model);
    }
}
