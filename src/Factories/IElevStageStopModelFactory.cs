using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elev stage stop model factory
    /// </summary>
    public partial interface IElevStageStopModelFactory
    {
        /// <summary>
        /// Prepare elev stage stop search model
        /// </summary>
        /// <param name="searchModel">Elev stage stop search model</param>
        /// <returns>Elev stage stop search model</returns>
        Task<ElevStageStopSearchModel> PrepareElevStageStopSearchModelAsync(ElevStageStopSearchModel searchModel);

        /// <summary>
        /// Prepare elev stage stop list model
        /// </summary>
        /// <param name="searchModel">Elev stage stop search model</param>
        /// <returns>Elev stage stop list model</returns>
        Task<ElevStageStopListModel> PrepareElevStageStopListModelAsync(ElevStageStopSearchModel searchModel);

        /// <summary>
        /// Prepare elev stage stop model
        /// </summary>
        /// <param name="model">Elev stage stop model</param>
        /// <param name="address">Elev stage stop</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>Elev stage stop model</returns>
        Task<ElevStageStopModel> PrepareElevStageStopModelAsync(ElevStageStopModel model, elev_stage_stop address, bool excludeProperties = false);
    }
}
