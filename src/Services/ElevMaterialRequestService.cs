/*
 * Provides create, read, update and delete operations for material requests and their detail lines
 * through two injected repositories, plus a filtered, paged listing of requests. Every insert,
 * update and delete checks its argument for null and then hands it to the matching repository, and
 * the by-id reads pass straight through. The listing builds one query from optional filters, loads
 * all matching rows newest id first, and cuts the page from that list in memory. The repositories
 * are the only state, and no call order is required.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// The material request service
    /// </summary>
    public partial class ElevMaterialRequestService : IElevMaterialRequestService
    {
        #region Fields

        /// <summary>
        /// Used only by the detail-line methods; the request listing and request writes never touch
        /// it.
        /// </summary>
        private readonly IRepository<elev_material_request_detail> _elevMaterialRequestDetailRepository;
        private readonly IRepository<elev_material_request> _elevMaterialRequestRepository;

        #endregion

        #region Ctor

        public ElevMaterialRequestService(IRepository<elev_material_request_detail> elevMaterialRequestDetailRepository,
                                          IRepository<elev_material_request> elevMaterialRequestRepository)
        {
            _elevMaterialRequestDetailRepository = elevMaterialRequestDetailRepository;
            _elevMaterialRequestRepository = elevMaterialRequestRepository;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Removes only the request row. This method does not touch the detail repository, so
        /// detail lines are removed only through the detail methods.
        /// </summary>
        public virtual async Task DeleteElevMaterialRequestAsync(elev_material_request elevMaterialRequest)
        {
            // A null argument throws ArgumentNullException before any repository call, so nothing
            // is written; the other insert, update and delete methods follow the same rule.
            if (elevMaterialRequest == null)
                throw new ArgumentNullException(nameof(elevMaterialRequest));

            await _elevMaterialRequestRepository.DeleteAsync(elevMaterialRequest);
        }

        public virtual async Task DeleteElevMaterialRequestDetailAsync(elev_material_request_detail elevMaterialRequestDetail)
        {
            if (elevMaterialRequestDetail == null)
                throw new ArgumentNullException(nameof(elevMaterialRequestDetail));

            await _elevMaterialRequestDetailRepository.DeleteAsync(elevMaterialRequestDetail);
        }

        /// <summary>
        /// Each filter is skipped at its neutral value: 0 for the stage, contract and elevator ids,
        /// and null for either date bound. For example, a startRangeUtc with a null endRangeUtc
        /// keeps every request dated on or after the start.
        /// </summary>
        public virtual async Task<IPagedList<elev_material_request>> GetAllElevMaterialRequestsAsync(
            int stageId = 0, int contractId = 0, int elevatorId = 0, DateTime? startRangeUtc = null, DateTime? endRangeUtc = null,
            string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // Both date bounds are inclusive. This ascending orderby is overridden by the
            // descending sort applied before the rows are loaded.
            IQueryable<elev_material_request> query = from tempElevMaterialRequest in _elevMaterialRequestRepository.Table
                        where (startRangeUtc == null || tempElevMaterialRequest.RequestDateUtc >= startRangeUtc) &&
                        (endRangeUtc == null || tempElevMaterialRequest.RequestDateUtc <= endRangeUtc) &&
                        (stageId == 0 || tempElevMaterialRequest.StageId == stageId) &&
                        (contractId == 0 || tempElevMaterialRequest.ContractId == contractId) &&
                        (elevatorId == 0 || tempElevMaterialRequest.ElevGenElevatorId == elevatorId)
                        orderby tempElevMaterialRequest.Id
                        select tempElevMaterialRequest;

            // Null or empty text skips the description filter; otherwise the description must contain the text
            // as a substring.
            if (!string.IsNullOrEmpty(searchText))
                query = query.Where(e => e.Description.Contains(searchText));
            // Every matching row is loaded before paging, ordered by id from highest to lowest.
            // With the default pageSize of int.MaxValue, the only page holds the whole list.
            var elevMaterialRequests = await query.OrderByDescending(e => e.Id).ToListAsync();
            // The page is cut from the loaded list: with 25 matches, pageIndex 1 and pageSize 10
            // give matches 11 to 20 of the descending order.
            return new PagedList<elev_material_request>(elevMaterialRequests, pageIndex, pageSize);
        }

        public virtual async Task<elev_material_request> GetElevMaterialRequestByIdAsync(int elevMaterialRequestId)
        {
            return await _elevMaterialRequestRepository.GetByIdAsync(elevMaterialRequestId);
        }

        public virtual async Task<elev_material_request_detail> GetElevMaterialRequestDetailByIdAsync(int elevMaterialRequestDetailId)
        {
            return await _elevMaterialRequestDetailRepository.GetByIdAsync(elevMaterialRequestDetailId);
        }

        public virtual async Task InsertElevMaterialRequestAsync(elev_material_request elevMaterialRequest)
        {
            if (elevMaterialRequest == null)
                throw new ArgumentNullException(nameof(elevMaterialRequest));

            await _elevMaterialRequestRepository.InsertAsync(elevMaterialRequest);
        }

        public virtual async Task InsertElevMaterialRequestDetailAsync(elev_material_request_detail elevMaterialRequestDetail)
        {
            if (elevMaterialRequestDetail == null)
                throw new ArgumentNullException(nameof(elevMaterialRequestDetail));

            await _elevMaterialRequestDetailRepository.InsertAsync(elevMaterialRequestDetail);
        }

        public virtual async Task UpdateElevMaterialRequestAsync(elev_material_request elevMaterialRequest)
        {
            if (elevMaterialRequest == null)
                throw new ArgumentNullException(nameof(elevMaterialRequest));

            await _elevMaterialRequestRepository.UpdateAsync(elevMaterialRequest);
        }

        public virtual async Task UpdateElevMaterialRequestDetailAsync(elev_material_request_detail elevMaterialRequestDetail)
        {
            if (elevMaterialRequestDetail == null)
                throw new ArgumentNullException(nameof(elevMaterialRequestDetail));

            await _elevMaterialRequestDetailRepository.UpdateAsync(elevMaterialRequestDetail);
        }

        #endregion
    }
}
