/*
 * Stores and reads elev_maintenance_contract_value_detail rows through one injected repository:
 * insert, update, lookup by id, full listing, paging, lookup by parent contract value id, and
 * single or grouped delete. Most methods hand straight to the repository. The grouped delete
 * instead calls the parent-id lookup, then the single delete for each row it finds. The repository
 * is the only state the methods share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// elev_maintenance contract value detail service
    /// </summary>
    public partial class ElevMaintenanceContractValueDetailService : IElevMaintenanceContractValueDetailService
    {
        #region Fields

        /// <summary>
        /// Set once in the constructor and read by every method; all reads and writes of these rows
        /// go through it.
        /// </summary>
        private readonly IRepository<elev_maintenance_contract_value_detail> _elevMaintenanceContractValueDetailRepository;

        #endregion

        #region Ctor

        public ElevMaintenanceContractValueDetailService(IRepository<elev_maintenance_contract_value_detail> elevMaintenanceContractValueDetailRepository)
        {
            _elevMaintenanceContractValueDetailRepository = elevMaintenanceContractValueDetailRepository;
        }

        #endregion

        /// <summary>
        /// Pages over the whole table with no filter or ordering, so rows come in whatever order
        /// the store returns. With the default pageSize of int.MaxValue, one page holds every row;
        /// pageIndex 2 with pageSize 10 skips 20 rows and takes the next 10.
        /// </summary>
        public virtual async Task<IPagedList<elev_maintenance_contract_value_detail>> GetAllElevMaintenanceContractValueDetailAsync(DateTime? createdFromUtc = null, DateTime? createdToUtc = null, int customerId = 0, int storeId = 0, string searchText = null, int searchCorporationId = 0, int pageIndex = 0, int pageSize = int.MaxValue, bool? overridePaidOrNot = null)
        {
            var query = from e in _elevMaintenanceContractValueDetailRepository.Table select e;
            return await query.ToPagedListAsync(pageIndex, pageSize);
        }
        public virtual async Task DeleteElevMaintenanceContractValueDetailAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail)
        {
            await _elevMaintenanceContractValueDetailRepository.DeleteAsync(elevMaintenanceContractValueDetail);
        }

        /// <summary>
        /// The argument is the parent contract value id. Deletes each matching detail with its own
        /// repository call; an id with no details deletes nothing.
        /// </summary>
        public virtual async Task DeleteElevMaintenanceContractValueDetailsAsync(int elevMaintenanceContractValue)
        {
            // The full list is loaded before any delete, so the loop does not walk a collection
            // that the deletes change.
            var elev_maintenance_contract_value_details = await GetElevMaintenanceContractValueDetailsByElevMaintenanceContractValueIdAsync(elevMaintenanceContractValue);
            foreach (var elev_maintenance_contract_value_detail in elev_maintenance_contract_value_details)
            {
                await DeleteElevMaintenanceContractValueDetailAsync(elev_maintenance_contract_value_detail);
            }
        }

        public virtual async Task<elev_maintenance_contract_value_detail> GetElevMaintenanceContractValueDetailByIdAsync(int elevMaintenanceContractValueDetailId)
        {
            return await _elevMaintenanceContractValueDetailRepository.GetByIdAsync(elevMaintenanceContractValueDetailId);
        }

        public virtual async Task<IList<elev_maintenance_contract_value_detail>> GetElevMaintenanceContractValueDetailsAsync()
        {
            // Loads every row; the ToList call returns a list the caller can keep.
            var query = await _elevMaintenanceContractValueDetailRepository.GetAllAsync();
            return query.ToList();
        }

        public virtual async Task<IList<elev_maintenance_contract_value_detail>> GetElevMaintenanceContractValueDetailsByElevMaintenanceContractValueIdAsync(int elevMaintenanceContractValueId)
        {
            // Fetches every row first and filters by parent id in memory, so the cost grows with
            // the whole table. No match gives an empty list, not null.
            var query = from b in await _elevMaintenanceContractValueDetailRepository.GetAllAsync()
                        where b.ElevMaintenanceContractValueId == elevMaintenanceContractValueId
                        select b;
            return query.ToList();
        }

        public virtual async Task InsertElevMaintenanceContractValueDetailAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail)
        {
            await _elevMaintenanceContractValueDetailRepository.InsertAsync(elevMaintenanceContractValueDetail);
        }

        public virtual async Task UpdateElevMaintenanceContractValueDetailAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail)
        {
            await _elevMaintenanceContractValueDetailRepository.UpdateAsync(elevMaintenanceContractValueDetail);
        }

    }
}
