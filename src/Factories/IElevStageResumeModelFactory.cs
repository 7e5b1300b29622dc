using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elev stage resume model factory
    /// </summary>
    public partial interface IElevStageResumeModelFactory
    {
        /// <summary>
        /// Prepare elev stage resume search model
        /// </summary>
        /// <param name="searchModel">Elev stage resume search model</param>
        /// <returns>Elev stage resume search model</returns>
        Task<ElevStageResumeSearchModel> PrepareElevStageResumeSearchModelAsync(ElevStageResumeSearchModel searchModel);

        /// <summary>
        /// Prepare elev stage resume list model
        /// </summary>
        /// <param name="searchModel">Elev stage resume search model</param>
        /// <returns>Elev stage resume list model</returns>
        Task<ElevStageResumeListModel> PrepareElevStageResumeListModelAsync(ElevStageResumeSearchModel searchModel);

        /// <summary>
        /// Prepare elev stage resume model
        /// </summary>
        /// <param name="model">Elev stage resume model</param>
        /// <param name="address">Elev stage resume</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>Elev stage resume model</returns>
        Task<ElevStageResumeModel> PrepareElevStageResumeModelAsync(ElevStageResumeModel model, elev_stage_resume address, bool excludeProperties = false);
    }
}
