using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elev stop reason model factory
    /// </summary>
    public partial interface IElevStopResonModelFactory
    {
        /// <summary>
        /// Prepare elev stop reason search model
        /// </summary>
        /// <param name="searchModel">Elev stop reason search model</param>
        /// <returns>Elev stop reason search model</returns>
        Task<ElevStopResonSearchModel> PrepareElevStopResonSearchModelAsync(ElevStopResonSearchModel searchModel);

        /// <summary>
        /// Prepare elev stop reason list model
        /// </summary>
        /// <param name="searchModel">Elev stop reason search model</param>
        /// <returns>Elev stop reason list model</returns>
        Task<ElevStopResonListModel> PrepareElevStopResonListModelAsync(ElevStopResonSearchModel searchModel);

        /// <summary>
        /// Prepare elev stop reason model
        /// </summary>
        /// <param name="model">Elev stop reason model</param>
        /// <param name="address">Elev stop reason</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>Elev stop reason model</returns>
        Task<ElevStopResonModel> PrepareElevStopResonModelAsync(ElevStopResonModel model, elev_stop_reason address, bool excludeProperties = false);
    }
}
