/*
 * Declares the awaitable contract for elevator-stage materials requisitions and their detail rows.
 * Both entity types get insert, update, delete and fetch by id. Only requisitions get a filtered,
 * paged list, so on this interface detail rows are reached one at a time by id.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using System;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
	public partial interface IElevStageMaterialsRequisitionService
	{
		/// <summary>
		/// Insert elevStageMaterialsRequisition
		/// </summary>
		/// <param name="elevStageMaterialsRequisition"></param>
		/// <returns></returns>
		Task InsertElevStageMaterialsRequisitionAsync(elev_stage_materials_requisition elevStageMaterialsRequisition);

		/// <summary>
		/// Update elevStageMaterialsRequisition
		/// </summary>
		/// <param name="elevStageMaterialsRequisition"></param>
		/// <returns></returns>
		Task UpdateElevStageMaterialsRequisitionAsync(elev_stage_materials_requisition elevStageMaterialsRequisition);

		/// <summary>
		/// Delete elevStageMaterialsRequisition
		/// </summary>
		/// <param name="elevStageMaterialsRequisition"></param>
		/// <returns></returns>
		Task DeleteElevStageMaterialsRequisitionAsync(elev_stage_materials_requisition elevStageMaterialsRequisition);

		/// <summary>
		/// Returns the requisition with the given id as a Task; what comes back for an unknown id
		/// is left to the implementation.
		/// </summary>
		Task<elev_stage_materials_requisition> GetElevStageMaterialsRequisitionByIdAsync(int elevStageMaterialsRequisitionId);

		/// <summary>
		/// Every filter argument defaults to 0 or null, and pageSize defaults to int.MaxValue, so a
		/// call with no arguments asks for page index 0 sized to the largest int; the two dates are
		/// nullable DateTime values named as UTC.
		/// </summary>
		Task<IPagedList<elev_stage_materials_requisition>> GetAllElevStageMaterialsRequisitionsAsync(int stageId = 0,
			int contractId = 0, int elevatorId = 0, int corporationId = 0, DateTime? startRangeUtc = null, DateTime? endRangeUtc = null,
			string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);

		#region elev_stage_materials_requisition_detail
		/// <summary>
		/// Detail-row members mirror the requisition members above, taking an
		/// elev_stage_materials_requisition_detail instead.
		/// </summary>
		Task InsertElevStageMaterialsRequisitionDetailAsync(elev_stage_materials_requisition_detail elevStageMaterialsRequisitionDetail);

		/// <summary>
		/// Update elev_stage_materials_requisition_detail
		/// </summary>
		/// <param name="elevStageMaterialsRequisitionDetail"></param>
		/// <returns></returns>
		Task UpdateElevStageMaterialsRequisitionDetailAsync(elev_stage_materials_requisition_detail elevStageMaterialsRequisitionDetail);

		/// <summary>
		/// Delete elev_stage_materials_requisition_detail
		/// </summary>
		/// <param name="elevStageMaterialsRequisitionDetail"></param>
		/// <returns></returns>
		Task DeleteElevStageMaterialsRequisitionDetailAsync(elev_stage_materials_requisition_detail elevStageMaterialsRequisitionDetail);

		Task<elev_stage_materials_requisition_detail> GetElevStageMaterialsRequisitionDetailByIdAsync(int elevStageMaterialsRequisitionDetailId);
		#endregion
	}
}
