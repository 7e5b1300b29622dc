using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elevBuildType model factory
    /// </summary>
    public partial interface IElevBuildTypeModelFactory
    {
        /// <summary>
        /// Prepare elevBuildType search model
        /// </summary>
        /// <param name="searchModel">elevBuildType search model</param>
        /// <returns>elevBuildType search model</returns>
        Task<ElevBuildTypeSearchModel> PrepareElevBuildTypeSearchModelAsync(ElevBuildTypeSearchModel searchModel);

        /// <summary>
        /// Prepare paged elevBuildType list model
        /// </summary>
        /// <param name="searchModel">elevBuildType search model</param>
        /// <returns>elevBuildType list model</returns>
        Task<ElevBuildTypeListModel> PrepareElevBuildTypeListModelAsync(ElevBuildTypeSearchModel searchModel);

        /// <summary>
        /// Prepare elevBuildType model
        /// </summary>
        /// <param name="model">elevBuildType model</param>
        /// <param name="address">elevBuildType</param>
        /// <returns>elevBuildType model</returns>
        Task<ElevBuildTypeModel> PrepareElevBuildTypeModelAsync(ElevBuildTypeModel model, elev_build_type address, bool excludeProperties = false);
    }
}
