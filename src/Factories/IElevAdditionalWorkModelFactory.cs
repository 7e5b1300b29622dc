/*
 * Declares the model-preparation contract for the additional-work admin pages: a search model, a
 * list model built from that same search model, an edit model for one work record, and a detail
 * list and a detail model that are both scoped to a parent work record.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    public partial interface IElevAdditionalWorkModelFactory
    {
        /// <summary>
        /// Prepare elev additional work search model
        /// </summary>
        /// <param name="searchModel">Elev additional work search model</param>
        /// <returns>Elev additional work search model</returns>
        Task<ElevAdditionalWorkSearchModel> PrepareElevAdditionalWorkSearchModelAsync(ElevAdditionalWorkSearchModel searchModel);
        /// <summary>
        /// Takes the same search model type that the method above prepares, so paging and filter
        /// values pass from one to the other.
        /// </summary>
        Task<ElevAdditionalWorkListModel> PrepareElevAdditionalWorkListModelAsync(ElevAdditionalWorkSearchModel searchModel);
        /// <summary>
        /// The entity parameter supplies the work record behind the model, and excludeProperties
        /// defaults to false.
        /// </summary>
        Task<ElevAdditionalWorkModel> PrepareElevAdditionalWorkModelAsync(ElevAdditionalWorkModel model, elev_additional_work elevAdditionalWork, bool excludeProperties = false);

        /// <summary>
        /// The parent work record is passed alongside the search model, so the detail list is
        /// always tied to one work record.
        /// </summary>
        Task<ElevAdditionalWorkDetailListModel> PrepareElevAdditionalWorkDetailListModelAsync(ElevAdditionalWorkDetailSearchModel searchModel, elev_additional_work elevAdditionalWork);
        /// <summary>
        /// The detail entity is optional while the parent work record is required, so a detail
        /// model can be requested before any detail record exists.
        /// </summary>
        Task<ElevAdditionalWorkDetailModel> PrepareElevAdditionalWorkDetailModelAsync(ElevAdditionalWorkDetailModel model, elev_additional_work elevAdditionalWork, elev_additionalwork_detail elevAdditionalWorkDetail = null, bool excludeProperties = false);
    }
}
