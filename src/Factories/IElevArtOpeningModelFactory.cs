using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elevArtOpening model factory
    /// </summary>
    public partial interface IElevArtOpeningModelFactory
    {
        /// <summary>
        /// Prepare elevArtOpening search model
        /// </summary>
        /// <param name="searchModel">elevArtOpening search model</param>
        /// <returns>elevArtOpening search model</returns>
        Task<ElevArtOpeningSearchModel> PrepareElevArtOpeningSearchModelAsync(ElevArtOpeningSearchModel searchModel);

        /// <summary>
        /// Prepare paged elevArtOpening list model
        /// </summary>
        /// <param name="searchModel">elevArtOpening search model</param>
        /// <returns>elevArtOpening list model</returns>
        Task<ElevArtOpeningListModel> PrepareElevArtOpeningListModelAsync(ElevArtOpeningSearchModel searchModel);

        /// <summary>
        /// Prepare elevArtOpening model
        /// </summary>
        /// <param name="model">elevArtOpening model</param>
        /// <param name="address">elevArtOpening</param>
        /// <returns>elevArtOpening model</returns>
        Task<ElevArtOpeningModel> PrepareElevArtOpeningModelAsync(ElevArtOpeningModel model, elev_art_opening address, bool excludeProperties = false);
    }
}
