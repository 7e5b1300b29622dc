using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elevCorporation model factory
    /// </summary>
    public partial interface IElevCorporationModelFactory
    {
        /// <summary>
        /// Prepare elevCorporation search model
        /// </summary>
        /// <param name="searchModel">elevCorporation search model</param>
        /// <returns>elevCorporation search model</returns>
        Task<ElevCorporationSearchModel> PrepareElevCorporationSearchModelAsync(ElevCorporationSearchModel searchModel);

        /// <summary>
        /// Prepare paged elevCorporation list model
        /// </summary>
        /// <param name="searchModel">elevCorporation search model</param>
        /// <returns>elevCorporation list model</returns>
        Task<ElevCorporationListModel> PrepareElevCorporationListModelAsync(ElevCorporationSearchModel searchModel);

        /// <summary>
        /// Prepare elevCorporation model
        /// </summary>
        /// <param name="model">elevCorporation model</param>
        /// <param name="address">elevCorporation</param>
        /// <returns>elevCorporation model</returns>
        Task<ElevCorporationModel> PrepareElevCorporationModelAsync(ElevCorporationModel model, elev_corporation address, bool excludeProperties = false);

        /// <summary>
        /// Copy the posted corporation model's values onto the corporation
        /// </summary>
        Task<elev_corporation> PopulateModelAsync(elev_corporation elevCorporation, ElevCorporationModel model);
    }
}
