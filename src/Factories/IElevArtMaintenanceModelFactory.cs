using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elevArtMaintenance model factory
    /// </summary>
    public partial interface IElevArtMaintenanceModelFactory
    {
        /// <summary>
        /// Prepare elevArtMaintenance search model
        /// </summary>
        /// <param name="searchModel">elevArtMaintenance search model</param>
        /// <returns>elevArtMaintenance search model</returns>
        Task<ElevArtMaintenanceSearchModel> PrepareElevArtMaintenanceSearchModelAsync(ElevArtMaintenanceSearchModel searchModel);

        /// <summary>
        /// Prepare paged elevArtMaintenance list model
        /// </summary>
        /// <param name="searchModel">elevArtMaintenance search model</param>
        /// <returns>elevArtMaintenance list model</returns>
        Task<ElevArtMaintenanceListModel> PrepareElevArtMaintenanceListModelAsync(ElevArtMaintenanceSearchModel searchModel);

        /// <summary>
        /// Prepare elevArtMaintenance model
        /// </summary>
        /// <param name="model">elevArtMaintenance model</param>
        /// <param name="address">elevArtMaintenance</param>
        /// <returns>elevArtMaintenance model</returns>
        Task<ElevArtMaintenanceModel> PrepareElevArtMaintenanceModelAsync(ElevArtMaintenanceModel model, elev_art_maintenance address, bool excludeProperties = false);
    }
}
