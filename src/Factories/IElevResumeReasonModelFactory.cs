using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elev resume reason model factory
    /// </summary>
    public partial interface IElevResumeReasonModelFactory
    {
        /// <summary>
        /// Prepare elev resume reason search model
        /// </summary>
        /// <param name="searchModel">Elev resume reason search model</param>
        /// <returns>Elev resume reason search model</returns>
        Task<ElevResumeReasonSearchModel> PrepareElevResumeReasonSearchModelAsync(ElevResumeReasonSearchModel searchModel);

        /// <summary>
        /// Prepare elev resume reason list model
        /// </summary>
        /// <param name="searchModel">Elev resume reason search model</param>
        /// <returns>Elev resume reason list model</returns>
        Task<ElevResumeReasonListModel> PrepareElevResumeReasonListModelAsync(ElevResumeReasonSearchModel searchModel);

        /// <summary>
        /// Prepare elev resume reason model
        /// </summary>
        /// <param name="model">Elev resume reason model</param>
        /// <param name="address">Elev resume reason</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>Elev resume reason model</returns>
        Task<ElevResumeReasonModel> PrepareElevResumeReasonModelAsync(ElevResumeReasonModel model, elev_resume_reason address, bool excludeProperties = false);
    }
}
