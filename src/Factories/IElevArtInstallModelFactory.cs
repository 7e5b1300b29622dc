using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elevArtInstall model factory
    /// </summary>
    public partial interface IElevArtInstallModelFactory
    {
        /// <summary>
        /// Prepare elevArtInstall search model
        /// </summary>
        /// <param name="searchModel">elevArtInstall search model</param>
        /// <returns>elevArtInstall search model</returns>
        Task<ElevArtInstallSearchModel> PrepareElevArtInstallSearchModelAsync(ElevArtInstallSearchModel searchModel);

        /// <summary>
        /// Prepare paged elevArtInstall list model
        /// </summary>
        /// <param name="searchModel">elevArtInstall search model</param>
        /// <returns>elevArtInstall list model</returns>
        Task<ElevArtInstallListModel> PrepareElevArtInstallListModelAsync(ElevArtInstallSearchModel searchModel);

        /// <summary>
        /// Prepare elevArtInstall model
        /// </summary>
        /// <param name="model">elevArtInstall model</param>
        /// <param name="address">elevArtInstall</param>
        /// <returns>elevArtInstall model</returns>
        Task<ElevArtInstallModel> PrepareElevArtInstallModelAsync(ElevArtInstallModel model, elev_art_install address, bool excludeProperties = false);
    }
}
