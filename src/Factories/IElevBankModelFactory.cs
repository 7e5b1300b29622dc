using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elevBank model factory
    /// </summary>
    public partial interface IElevBankModelFactory
    {
        /// <summary>
        /// Prepare elevBank search model
        /// </summary>
        /// <param name="searchModel">elevBank search model</param>
        /// <returns>elevBank search model</returns>
        Task<ElevBankSearchModel> PrepareElevBankSearchModelAsync(ElevBankSearchModel searchModel);

        /// <summary>
        /// Prepare paged elevBank list model
        /// </summary>
        /// <param name="searchModel">elevBank search model</param>
        /// <returns>elevBank list model</returns>
        Task<ElevBankListModel> PrepareElevBankListModelAsync(ElevBankSearchModel searchModel);

        /// <summary>
        /// Prepare elevBank model
        /// </summary>
        /// <param name="model">elevBank model</param>
        /// <param name="address">elevBank</param>
        /// <returns>elevBank model</returns>
        Task<ElevBankModel> PrepareElevBankModelAsync(ElevBankModel model, elev_bank address, bool excludeProperties = false);
    }
}
