/*
 * Declares members for the detail lines of a stage materials requisition. They cover single-record
 * edits, a bulk delete by parent id, lookups by id, by parent id or over all records, and a check
 * for a product under a given requisition. All members return a Task except that check.
 */
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    public interface IElevStageMaterialsRequisitionDetailService
    {
        Task DeleteElevStageMaterialsRequisitionDetailAsync(elev_stage_materials_requisition_detail aWorkDetail);
        /// <summary>
        /// Takes the parent requisition id rather than a detail, so one call addresses every detail
        /// under that requisition.
        /// </summary>
        Task DeleteElevStageMaterialsRequisitionDetailsAsync(int elevStageMaterialsRequisition);
        Task<elev_stage_materials_requisition_detail> GetElevStageMaterialsRequisitionDetailByIdAsync(int elevStageMaterialsRequisitionDetailId);
        Task<IList<elev_stage_materials_requisition_detail>> GetElevStageMaterialsRequisitionDetailsByElevStageMaterialsRequisitionIdAsync(int elevStageMaterialsRequisitionId);
        /// <summary>
        /// The one synchronous member. It returns a bool directly rather than a Task, so callers do
        /// not await it. It needs both the parent requisition id and a product id.
        /// </summary>
        bool IsProductForMaterialsRequisitionParentFound(int elevStageMaterialsRequisitionId, int productId);
        Task<IList<elev_stage_materials_requisition_detail>> GetElevStageMaterialsRequisitionDetailsAsync();
        Task InsertElevStageMaterialsRequisitionDetailAsync(elev_stage_materials_requisition_detail aWorkDetail);
        Task UpdateElevStageMaterialsRequisitionDetailAsync(elev_stage_materials_requisition_detail aWorkDetail);
    }
}
