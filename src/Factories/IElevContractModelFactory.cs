using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elevContract model factory
    /// </summary>
    public partial interface IElevContractModelFactory
    {
        /// <summary>
        /// Prepare elevContract search model
        /// </summary>
        /// <param name="searchModel">elevContract search model</param>
        /// <returns>elevContract search model</returns>
        Task<ElevContractSearchModel> PrepareElevContractSearchModelAsync(ElevContractSearchModel searchModel);

        /// <summary>
        /// Prepare paged elevContract list model
        /// </summary>
        /// <param name="searchModel">elevContract search model</param>
        /// <returns>elevContract list model</returns>
        Task<ElevContractListModel> PrepareElevContractListModelAsync(ElevContractSearchModel searchModel);

        /// <summary>
        /// Prepare elevContract model
        /// </summary>
        /// <param name="model">elevContract model</param>
        /// <param name="elevContract">elevContract</param>
        /// <returns>elevContract model</returns>
        Task<ElevContractModel> PrepareElevContractModelAsync(ElevContractModel model, elev_contract elevContract, bool excludeProperties = false);
    }
}
