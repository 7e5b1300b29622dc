using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LinqToDB;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// elev art contract value detail service
    /// </summary>
    public partial class ElevArtContractValueDetailService : IElevArtContractValueDetailService
    {
        #region Fields

        private readonly IRepository<elev_art_contract_value_detail> _elevArtContractValueDetailRepository;
        private readonly IRepository<elev_contract> _elevArtContractRepository;

        #endregion

        #region Ctor

        public ElevArtContractValueDetailService(IRepository<elev_art_contract_value_detail> elevArtContractValueDetailRepository,
            IRepository<elev_contract> elevArtContractRepository)
        {
            _elevArtContractValueDetailRepository = elevArtContractValueDetailRepository;
            _elevArtContractRepository = elevArtContractRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets all elev art contract value detail
        /// </summary>
        /// <param name="createdFromUtc">Due date from; null to load all records</param>
        /// <param name="createdToUtc">Due date to; null to load all records</param>
        /// <param name="customerId">Customer identifier; 0 to load all records</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>elev art contract value detail items</returns>
        public virtual async Task<IPagedList<elev_art_contract_value_detail>> GetAllElevArtContractValueDetailAsync(DateTime? createdFromUtc = null,
            DateTime? createdToUtc = null, int customerId = 0, int storeId = 0, string searchText = null,int searchStageId = 0, int searchCorporationId = 0, 
            int pageIndex = 0, int pageSize = int.MaxValue, bool? overridePaidOrNot = null)
        {
            // Every filter below is optional and applied only when its argument is set; with all
            // defaults, every entry is returned, latest due date first.
            return await _elevArtContractValueDetailRepository.GetAllPagedAsync(query =>
            {
                // Both date bounds are inclusive: an entry due exactly at createdFromUtc or
                // createdToUtc is kept.
                if (createdFromUtc.HasValue)
                    query = query.Where(ipn => createdFromUtc.Value <= ipn.DueDate);

                if (createdToUtc.HasValue)
                    query = query.Where(ipn => createdToUtc.Value >= ipn.DueDate);

                // The customer, store, corporation and stage filters each add a separate join to
                // the contract table (the contract holding the entry's contract value). Each join also drops entries whose contract is marked
                // Deleted, so setting any one of them hides entries of deleted contracts, while
                // leaving all four at zero does not.
                if (customerId > 0)
                {
                    // Only values above zero filter; zero or a negative identifier loads entries
                    // for all customers.
                    query = from contractValues in query
                        join elevArtContracts in _elevArtContractRepository.Table on contractValues.ElevArtContractValueId equals elevArtContracts.ElevArtContractValueId
                        where !elevArtContracts.Deleted && elevArtContracts.CustomerId == customerId
                        select contractValues;
                }
                
                if (storeId > 0)
                {
                    query = from contractValues in query
                        join elevArtContracts in _elevArtContractRepository.Table on contractValues.ElevArtContractValueId equals elevArtContracts.ElevArtContractValueId
                        where !elevArtContracts.Deleted && elevArtContracts.StoreId == storeId
                        select contractValues;
                }

                // Unlike the copy search, this text is not trimmed, so surrounding spaces become
                // part of the match.
                if (!string.IsNullOrEmpty(searchText))
                    query = query.Where(s => s.Name.Contains(searchText));

                // Null leaves paid and unpaid entries alike; true or false keeps only entries with
                // that exact flag.
                if (overridePaidOrNot.HasValue)
                    query = query.Where(s => s.PaidOff == overridePaidOrNot.Value);
                
                if (searchCorporationId > 0)
                {
                    query = from elevArtContractValueDetails in query
                        join elevArtContracts in _elevArtContractRepository.Table on elevArtContractValueDetails.ElevArtContractValueId equals elevArtContracts.ElevArtContractValueId
                        where !elevArtContracts.Deleted && elevArtContracts.CorporateId == searchCorporationId
                        select elevArtContractValueDetails;
                }
                
                // The stage is matched against the entry's own stage; the join still drops entries
                // of deleted contracts.
                if (searchStageId > 0)
                {
                    query = from elevArtContractValueDetails in query
                        join elevArtContracts in _elevArtContractRepository.Table on elevArtContractValueDetails.ElevArtContractValueId equals elevArtContracts.ElevArtContractValueId
                        where !elevArtContracts.Deleted && elevArtContractValueDetails.ElevStageId == searchStageId
                        select elevArtContractValueDetails;
                }

               // Distinct is applied to the joined result before ordering, so paging sees each
               // entry at most once. Sorting is by due date, latest first.
               return query.Distinct().OrderByDescending(elevArtContractValueDetail => elevArtContractValueDetail.DueDate);

            }, pageIndex, pageSize);
        }

        /// <summary>
        /// Delete elev art contract value detail
        /// </summary>
        /// <param name="elevArtContractValueDetail">elev art contract value detail</param>
        public virtual async Task DeleteElevArtContractValueDetailAsync(elev_art_contract_value_detail elevArtContractValueDetail)
        {
            if (elevArtContractValueDetail == null)
                throw new ArgumentNullException(nameof(elevArtContractValueDetail));

            // The second argument is passed as true here, unlike the single-argument calls in the
            // other delete methods.
            await _elevArtContractValueDetailRepository.DeleteAsync(elevArtContractValueDetail, true);
        }
        
        /// <summary>
        /// Deletes elev art contract value details by elev art contract value identifier
        /// </summary>
        /// <param name="elevArtContractValue"></param>
        public virtual async Task  DeleteElevArtContractValueDetailsAsync(int elevArtContractValue)
        {
            // This loads every value entry from the database and filters in memory. Its cost grows
            // with the whole table, not with the entries of one contract.
            var elevArtContractValueDetails = await GetElevArtContractValueDetailsAsync();
            // The parameter is compared with ElevArtContractValueId, so it must be a contract value
            // identifier. If nothing matches, an empty list is passed on to the delete.
            var elevArtContractValueDetailList = elevArtContractValueDetails.Where(w => w.ElevArtContractValueId == elevArtContractValue).ToList();
            await _elevArtContractValueDetailRepository.DeleteAsync(elevArtContractValueDetailList);
        }
        
        /// <summary>
        /// Gets a elev art contract value detail by id
        /// </summary>
        /// <param name="elevArtContractValueDetailId">elev art contract value detail id</param>
        /// <returns>elev art contract value detail</returns>
        public virtual async Task<elev_art_contract_value_detail> GetElevArtContractValueDetailByIdAsync(int elevArtContractValueDetailId)
        {
            return await _elevArtContractValueDetailRepository.GetByIdAsync(elevArtContractValueDetailId);
        }

        /// <summary>
        /// Gets elev art contract value details
        /// </summary>
        /// <returns>elev art contract value list</returns>
        public virtual async Task<IList<elev_art_contract_value_detail>> GetElevArtContractValueDetailsAsync()
        {
            // Entries are sorted by Name.
            return await _elevArtContractValueDetailRepository.GetAllAsync(query =>
            {
                return from aec in query
                    orderby aec.Name
                    select aec;
            });;
        }
        
        /// <summary>
        /// Gets elev art contract value detail list by elev art contract value identifier
        /// </summary>
        /// <param name="elevArtContractValueId"></param>
        /// <returns>elev art contract value list</returns>
        public virtual async Task<IList<elev_art_contract_value_detail>> GetElevArtContractValueDetailsByElevArtContractValueIdAsync(int elevArtContractValueId)
        {
            // As in the delete above, the argument is matched against ElevArtContractValueId. The
            // filter runs in the database, unlike the bulk delete.
            return await _elevArtContractValueDetailRepository.Table.Where(w => w.ElevArtContractValueId == elevArtContractValueId).ToListAsync();
        }

        /// <summary>
        /// Insert a elev art contract value detail
        /// </summary>
        /// <param name="elevArtContractValueDetail">elev art contract value detail</param>
        public virtual async Task InsertElevArtContractValueDetailAsync(elev_art_contract_value_detail elevArtContractValueDetail)
        {
            if (elevArtContractValueDetail == null)
                throw new ArgumentNullException(nameof(elevArtContractValueDetail));

            // The second argument is passed as false here, unlike the single-argument calls in the
            // other services.
            await _elevArtContractValueDetailRepository.InsertAsync(elevArtContractValueDetail,false);
        }

        /// <summary>
        /// Updates the elev art contract value detail
        /// </summary>
        /// <param name="elevArtContractValueDetail">elev art contract value detail</param>
        public virtual async Task UpdateElevArtContractValueDetailAsync(elev_art_contract_value_detail elevArtContractValueDetail)
        {
            // Null is refused before the update.
            if (elevArtContractValueDetail == null)
                throw new ArgumentNullException(nameof(elevArtContractValueDetail));

            await _elevArtContractValueDetailRepository.UpdateAsync(elevArtContractValueDetail);
        }

        #endregion
    }
}
