using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elev type model factory
    /// </summary>
    public partial interface IElevTypeModelFactory
    {
        /// <summary>
        /// Prepare elev type search model
        /// </summary>
        /// <param name="searchModel">Elev type search model</param>
        /// <returns>Elev type search model</returns>
        Task<ElevTypeSearchModel> PrepareElevTypeSearchModelAsync(ElevTypeSearchModel searchModel);

        /// <summary>
        /// Prepare elev type list model
        /// </summary>
        /// <param name="searchModel">Elev type search model</param>
        /// <returns>Elev type list model</returns>
        Task<ElevTypeListModel> PrepareElevTypeListModelAsync(ElevTypeSearchModel searchModel);

        /// <summary>
        /// Prepare elev type model
        /// </summary>
        /// <param name="model">Elev type model</param>
        /// <param name="address">Elev type</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>Elev type model</returns>
        Task<ElevTypeModel> PrepareElevTypeModelAsync(ElevTypeModel model, elev_type address, bool excludeProperties = false);
    }
}
