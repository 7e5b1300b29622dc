using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elevArtSupply model factory
    /// </summary>
    public partial interface IElevArtSupplyModelFactory
    {
        /// <summary>
        /// Prepare elevArtSupply search model
        /// </summary>
        /// <param name="searchModel">elevArtSupply search model</param>
        /// <returns>elevArtSupply search model</returns>
        Task<ElevArtSupplySearchModel> PrepareElevArtSupplySearchModelAsync(ElevArtSupplySearchModel searchModel);

        /// <summary>
        /// Prepare paged elevArtSupply list model
        /// </summary>
        /// <param name="searchModel">elevArtSupply search model</param>
        /// <returns>elevArtSupply list model</returns>
        Task<ElevArtSupplyListModel> PrepareElevArtSupplyListModelAsync(ElevArtSupplySearchModel searchModel);

        /// <summary>
        /// Prepare elevArtSupply model
        /// </summary>
        /// <param name="model">elevArtSupply model</param>
        /// <param name="address">elevArtSupply</param>
        /// <returns>elevArtSupply model</returns>
        Task<ElevArtSupplyModel> PrepareElevArtSupplyModelAsync(ElevArtSupplyModel model, elev_art_supply address, bool excludeProperties = false);
    }
}
