using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// elev_stage_materials_requisition service
    /// </summary>
    public partial class ElevStageMaterialsRequisitionService : IElevStageMaterialsRequisitionService
    {
        #region Fields

        private readonly IRepository<elev_stage_materials_requisition> _repository;
        private readonly IRepository<elev_stage_materials_requisition_detail> _repositoryDetail;

        #endregion

        #region Ctor

        public ElevStageMaterialsRequisitionService(IRepository<elev_stage_materials_requisition> repository,
                                                    IRepository<elev_stage_materials_requisition_detail> repositoryDetail)
        {
            _repository = repository;
            _repositoryDetail = repositoryDetail;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes a elev_stage_materials_requisition
        /// </summary>
        /// <param name="elevStageMaterialsRequisition">elev_stage_materials_requisition</param>
        public virtual async Task DeleteElevStageMaterialsRequisitionAsync(elev_stage_materials_requisition elevStageMaterialsRequisition)
        {
            // The header row and its detail rows are deleted through separate repositories, so
            // deleting a requisition here does not remove its detail lines.
            await _repository.DeleteAsync(elevStageMaterialsRequisition);
        }

        /// <summary>
        /// Deletes a elev_stage_materials_requisition_detail
        /// </summary>
        /// <param name="elevStageMaterialsRequisitionDetail">elev_stage_materials_requisition_detail</param>
        public virtual async Task DeleteElevStageMaterialsRequisitionDetailAsync(elev_stage_materials_requisition_detail elevStageMaterialsRequisitionDetail)
        {
            await _repositoryDetail.DeleteAsync(elevStageMaterialsRequisitionDetail);
        }

        /// <summary>
        /// Gets all elev_stage_materials_requisitions
        /// </summary>
        /// <param name="stageId">stage identifier</param>
        /// <param name="contractId">contract identifier</param>
        /// <param name="elevatorId">elevator identifier</param>
        /// <param name="corporationId">corporation identifier</param>
        /// <param name="startRangeUtc">Start created date UTC</param>
        /// <param name="endRangeUtc">End created date UTC</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>elev_stage_materials_requisitions</returns>
        public virtual async Task<IPagedList<elev_stage_materials_requisition>> GetAllElevStageMaterialsRequisitionsAsync(
            int stageId = 0,
            int contractId = 0,
            int elevatorId = 0,
            int corporationId = 0,
            DateTime? startRangeUtc = null,
            DateTime? endRangeUtc = null,
            string searchText = null,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // Filters are added one at a time onto the same query, so nothing reaches the database
            // until the paged list is built at the end.
            var query = _repository.Table;

            // Zero or a negative value means "any corporation", as for the other filters.
            if (corporationId > 0)
                query = query.Where(s => s.CorporationId == corporationId);

            // Zero or a negative value means "any stage", so callers can leave it at the default
            // to skip the filter.
            if (stageId > 0)
                query = query.Where(s => s.StageId == stageId);

            if (contractId > 0)
                query = query.Where(s => s.ContractId == contractId);

            // The elevator identifier is compared against ElevGenElevatorId; a value of zero or
            // less skips this filter.
            if (elevatorId > 0)
                query = query.Where(s => s.ElevGenElevatorId == elevatorId);

            // Both date bounds are inclusive: a row created exactly at startRangeUtc or
            // endRangeUtc is kept. Values are compared as given, so callers pass UTC to match
            // CreatedOnUtc.
            if (startRangeUtc.HasValue)
                query = query.Where(d => startRangeUtc.Value <= d.CreatedOnUtc);

            if (endRangeUtc.HasValue)
                query = query.Where(d => endRangeUtc.Value >= d.CreatedOnUtc);

            // With the default page size of int.MaxValue every matching row comes back as one
            // page; pageIndex 0 is the first page. The searchText parameter does not take part in
            // filtering.
            return await query.ToPagedListAsync(pageIndex, pageSize);
        }

        /// <summary>
        /// Gets a elev_stage_materials_requisition
        /// </summary>
        /// <param name="elevStageMaterialsRequisitionId">elevStageMaterialsRequisition identifier</param>
        /// <returns>elev_stage_materials_requisition</returns>
        public virtual async Task<elev_stage_materials_requisition> GetElevStageMaterialsRequisitionByIdAsync(int elevStageMaterialsRequisitionId)
        {
            // Returns whatever the repository yields for an identifier with no matching row; no
            // check is made here.
            return await _repository.GetByIdAsync(elevStageMaterialsRequisitionId);
        }

        /// <summary>
        /// Gets a elev_stage_materials_requisition_detail
        /// </summary>
        /// <param name="elevStageMaterialsRequisitionDetailId">elevStageMaterialsRequisitionDetail identifier</param>
        /// <returns>elev_stage_materials_requisition_detail</returns>
        public virtual async Task<elev_stage_materials_requisition_detail> GetElevStageMaterialsRequisitionDetailByIdAsync(int elevStageMaterialsRequisitionDetailId)
        {
            return await _repositoryDetail.GetByIdAsync(elevStageMaterialsRequisitionDetailId);
        }

        /// <summary>
        /// Inserts a elev_stage_materials_requisition
        /// </summary>
        /// <param name="elevStageMaterialsRequisition">elev_stage_materials_requisition</param>
        public virtual async Task InsertElevStageMaterialsRequisitionAsync(elev_stage_materials_requisition elevStageMaterialsRequisition)
        {
            // Details go through their own insert, so a requisition and its lines are stored as
            // separate writes with no shared transaction in this method.
            await _repository.InsertAsync(elevStageMaterialsRequisition);
        }

        /// <summary>
        /// Inserts a elev_stage_materials_requisition_detail
        /// </summary>
        /// <param name="elevStageMaterialsRequisitionDetail">elev_stage_materials_requisition_detail</param>
        public virtual async Task InsertElevStageMaterialsRequisitionDetailAsync(elev_stage_materials_requisition_detail elevStageMaterialsRequisitionDetail)
        {
            await _repositoryDetail.InsertAsync(elevStageMaterialsRequisitionDetail);
        }

        /// <summary>
        /// Updates the elev_stage_materials_requisition
        /// </summary>
        /// <param name="elevStageMaterialsRequisition">elev_stage_materials_requisition</param>
        public virtual async Task UpdateElevStageMaterialsRequisitionAsync(elev_stage_materials_requisition elevStageMaterialsRequisition)
        {
            await _repository.UpdateAsync(elevStageMaterialsRequisition);
        }

        /// <summary>
        /// Updates the elev_stage_materials_requisition_detail
        /// </summary>
        /// <param name="elevStageMaterialsRequisitionDetail">elev_stage_materials_requisition_detail</param>
        public virtual async Task UpdateElevStageMaterialsRequisitionDetailAsync(elev_stage_materials_requisition_detail elevStageMaterialsRequisitionDetail)
        {
            await _repositoryDetail.UpdateAsync(elevStageMaterialsRequisitionDetail);
        }

        #endregion
    }
}
