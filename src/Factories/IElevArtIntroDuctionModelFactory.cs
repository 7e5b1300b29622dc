using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elevArtIntroDuction model factory
    /// </summary>
    public partial interface IElevArtIntroDuctionModelFactory
    {
        /// <summary>
        /// Prepare elevArtIntroDuction search model
        /// </summary>
        /// <param name="searchModel">elevArtIntroDuction search model</param>
        /// <returns>elevArtIntroDuction search model</returns>
        Task<ElevArtIntroDuctionSearchModel> PrepareElevArtIntroDuctionSearchModelAsync(ElevArtIntroDuctionSearchModel searchModel);

        /// <summary>
        /// Prepare paged elevArtIntroDuction list model
        /// </summary>
        /// <param name="searchModel">elevArtIntroDuction search model</param>
        /// <returns>elevArtIntroDuction list model</returns>
        Task<ElevArtIntroDuctionListModel> PrepareElevArtIntroDuctionListModelAsync(ElevArtIntroDuctionSearchModel searchModel);

        /// <summary>
        /// Prepare elevArtIntroDuction model
        /// </summary>
        /// <param name="model">elevArtIntroDuction model</param>
        /// <param name="address">elevArtIntroDuction</param>
        /// <returns>elevArtIntroDuction model</returns>
        Task<ElevArtIntroDuctionModel> PrepareElevArtIntroDuctionModelAsync(ElevArtIntroDuctionModel model, elev_art_introduction address, bool excludeProperties = false);
    }
}
