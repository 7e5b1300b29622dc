using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elev stage model factory
    /// </summary>
    public partial interface IElevStageModelFactory
    {
        /// <summary>
        /// Prepare elev stage search model
        /// </summary>
        /// <param name="searchModel">Elev stage search model</param>
        /// <returns>Elev stage search model</returns>
        Task<ElevStageSearchModel> PrepareElevStageSearchModelAsync(ElevStageSearchModel searchModel);

        /// <summary>
        /// Prepare elev stage list model
        /// </summary>
        /// <param name="searchModel">Elev stage search model</param>
        /// <returns>Elev stage list model</returns>
        Task<ElevStageListModel> PrepareElevStageListModelAsync(ElevStageSearchModel searchModel);

        /// <summary>
        /// Prepare elev stage model
        /// </summary>
        /// <param name="model">Elev stage model</param>
        /// <param name="elevStage">Elev stage</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>Elev stage model</returns>
        Task<ElevStageModel> PrepareElevStageModelAsync(ElevStageModel model, elev_stage elevStage, bool excludeProperties = false);

        /// <summary>
        /// Prepare elev stage detail list model
        /// </summary>
        /// <param name="searchModel">Elev stage detail search model</param>
        /// <param name="elevStage">Elev stage</param>
        /// <returns>Elev stage detail list model</returns>
        Task<ElevStageDetailListModel> PrepareElevStageDetailListModelAsync(ElevStageDetailSearchModel searchModel, elev_stage elevStage);

        /// <summary>
        /// Prepare elev stage detail model
        /// </summary>
        /// <param name="model">Elev stage detail model</param>
        /// <param name="elevStage">Elev stage</param>
        /// <param name="elevStageDetail">Elev stage detail</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>Elev stage detail model</returns>
        Task<ElevStageDetailModel> PrepareElevStageDetailModelAsync(ElevStageDetailModel model, elev_stage elevStage, elev_stage_detail elevStageDetail, bool excludeProperties = false);
    }
}
