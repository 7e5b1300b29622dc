using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elev stage materials requisition model factory
    /// </summary>
    public partial interface IElevStageMaterialsRequisitionModelFactory
    {
        /// <summary>
        /// Prepare add product list model
        /// </summary>
        /// <param name="searchModel">Add product search model</param>
        /// <returns>Add product list model</returns>
        Task<AddProductListModel> PrepareAddProductListModelAsync(AddProductSearchModel searchModel);

        /// <summary>
        /// Prepare add product search model
        /// </summary>
        /// <param name="searchModel">Add product search model</param>
        /// <returns>Add product search model</returns>
        Task<AddProductSearchModel> PrepareAddProductSearchModelAsync(AddProductSearchModel searchModel);

        /// <summary>
        /// Prepare elev stage materials requisition search model
        /// </summary>
        /// <param name="searchModel">Elev stage materials requisition search model</param>
        /// <returns>Elev stage materials requisition search model</returns>
        Task<ElevStageMaterialsRequisitionSearchModel> PrepareElevStageMaterialsRequisitionSearchModelAsync(ElevStageMaterialsRequisitionSearchModel searchModel);

        /// <summary>
        /// Prepare elev stage materials requisition list model
        /// </summary>
        /// <param name="searchModel">Elev stage materials requisition search model</param>
        /// <returns>Elev stage materials requisition list model</returns>
        Task<ElevStageMaterialsRequisitionListModel> PrepareElevStageMaterialsRequisitionListModelAsync(ElevStageMaterialsRequisitionSearchModel searchModel);

        /// <summary>
        /// Prepare elev stage materials requisition model
        /// </summary>
        /// <param name="model">Elev stage materials requisition model</param>
        /// <param name="elevStageMaterialsRequisition">Elev stage materials requisition</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>Elev stage materials requisition model</returns>
        Task<ElevStageMaterialsRequisitionModel> PrepareElevStageMaterialsRequisitionModelAsync(ElevStageMaterialsRequisitionModel model, elev_stage_materials_requisition elevStageMaterialsRequisition, bool excludeProperties = false);

        /// <summary>
        /// Prepare elev stage materials requisition detail list model
        /// </summary>
        /// <param name="searchModel">Elev stage materials requisition detail search model</param>
        /// <param name="elevStageMaterialsRequisition">Elev stage materials requisition</param>
        /// <returns>Elev stage materials requisition detail list model</returns>
        Task<ElevStageMaterialsRequisitionDetailListModel> PrepareElevStageMaterialsRequisitionDetailListModelAsync(ElevStageMaterialsRequisitionDetailSearchModel searchModel, elev_stage_materials_requisition elevStageMaterialsRequisition);
    }
}
