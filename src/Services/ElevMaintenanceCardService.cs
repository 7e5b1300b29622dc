/*
 * Stores, reads and deletes elevator maintenance cards and the visits logged against them, all
 * through injected data repositories, with no other state. Visits belong to a card through
 * ElevMaintenanceCardId, and a card points to a customer, a maintenance contract and an install
 * contract. The card search builds one query step by step: type flags, end state, equal-match ids,
 * a date range on the linked maintenance contract, and free text over contract numbers. It then
 * orders newest first and pages the result. The visit lookups find a card's visits, the unsigned
 * ones, or the first signable visit for a customer.
 */
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Services;
using Nop.Services.Common;
using Nop.Services.Configuration;
using Nop.Services.Customers;
using Nop.Services.Events;
using Nop.Services.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    public partial class ElevMaintenanceCardService : IElevMaintenanceCardService
    {
        #region Fields

        private readonly IRepository<elev_maintenance_card> _elevMaintenanceCardRepository;
        private readonly IRepository<elev_maintenance_card_visits> _elevMaintenanceCardVisitsRepository;
        /// <summary>
        /// The two contract repositories are only read, inside the card search, to filter cards by
        /// their linked contracts' dates and numbers.
        /// </summary>
        private readonly IRepository<elev_maintenance_contract> _elevMaintenanceContractRepository;
        private readonly IRepository<elev_contract> _elevContractRepository;

        #endregion

        #region Ctor

        public ElevMaintenanceCardService(IRepository<elev_maintenance_card> elevMaintenanceCardRepository,
                                          IRepository<elev_maintenance_card_visits> elevMaintenanceCardVisitsRepository,
                                          IRepository<elev_maintenance_contract> elevMaintenanceContractRepository,
                                          IRepository<elev_contract> elevContractRepository)
        {
            _elevMaintenanceCardRepository = elevMaintenanceCardRepository;
            _elevMaintenanceCardVisitsRepository = elevMaintenanceCardVisitsRepository;
            _elevMaintenanceContractRepository = elevMaintenanceContractRepository;
            _elevContractRepository = elevContractRepository;
        }

        #endregion

        public virtual async Task DeleteElevMaintenanceCardAsync(elev_maintenance_card elevMaintenanceCard)
        {
            await _elevMaintenanceCardRepository.DeleteAsync(elevMaintenanceCard);
        }

        public virtual async Task DeleteElevMaintenanceCardVisitsAsync(elev_maintenance_card_visits elevMaintenanceCardVisits)
        {
            // This removes the row through the repository.
            await _elevMaintenanceCardVisitsRepository.DeleteAsync(elevMaintenanceCardVisits);
        }

        /// <summary>
        /// Returns every visit of the card, in no set order, or an empty list when the card has
        /// none or the id does not exist.
        /// </summary>
        public virtual async Task<IList<elev_maintenance_card_visits>> GetElevMaintenanceCardVisitsByMaintenanceCardIdAsync(int elevMaintenanceCardId)
        {
            var query = _elevMaintenanceCardVisitsRepository.Table;
            var visits = query.Where(q => q.ElevMaintenanceCardId == elevMaintenanceCardId).ToList();

            return visits;
        }

        /// <summary>
        /// Comparing with != true means a null signature flag counts as unsigned, the same as
        /// false.
        /// </summary>
        public virtual async Task<IList<elev_maintenance_card_visits>> GetAllElevMaintenanceCardVisitsNotSignedByCustomerAsync(int elevMaintenanceCardId)
        {
            var query = _elevMaintenanceCardVisitsRepository.Table;
            // A visit is unsigned when it has no customer signature.
            var visits = query.Where(q => q.ElevMaintenanceCardId == elevMaintenanceCardId && q.CustomerSignature != true).ToList();

            return visits;
        }

        public virtual async Task<IPagedList<elev_maintenance_card>> GetAllElevMaintenanceCardsAsync(int customerId = 0, int installContractId = 0, int maintenanceContractId = 0, 
            bool? freeMaintenance = null, bool? paidMaintenance = null, bool? quickMaintenance = null, string elevatorNum = null, bool? maintenanceEnded = false,
            DateTime? startRangeUtc = null, DateTime? endRangeUtc = null, string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var query = _elevMaintenanceCardRepository.Table;

            // When no type flag is given, all three become true, and the block below is skipped,
            // so every card type is returned.
            if (!freeMaintenance.HasValue && !paidMaintenance.HasValue && !quickMaintenance.HasValue)
                freeMaintenance = paidMaintenance = quickMaintenance = true;
            
            // Flags are only applied when at least one is false. A false flag is not matched; it
            // only lifts that type's requirement, and each true flag adds an AND condition.
            // Example: free=true, paid=false, quick=true keeps cards that are both free and quick,
            // whatever their paid value. With free=true and the others null, no flag is false, so
            // no type filter is applied.
            if (freeMaintenance == false || paidMaintenance == false || quickMaintenance == false)
            {
                if (freeMaintenance == true)
                    query = query.Where(q => q.FreeMaintenanceType == freeMaintenance);
                if (paidMaintenance == true)
                    query = query.Where(q => q.PaidMaintenanceType == paidMaintenance);
                
                if (quickMaintenance == true)
                    query = query.Where(q => q.QuickMaintenanceType == quickMaintenance);
            }

            // This defaults to false, so callers get only cards whose maintenance has not ended
            // unless they pass null to include every card. No end state recorded counts as not ended.
            if (maintenanceEnded.HasValue)
                query = query.Where(q => (q.MaintenanceEnded ?? false) == maintenanceEnded);

            if (!string.IsNullOrEmpty(elevatorNum))
                query = query.Where(q => q.ElevatorNum == elevatorNum);

            // Zero (the default) or a negative id means no filter on that column; the same holds
            // for both contract ids below.
            if (customerId > 0)
                query = query.Where(q => q.CustomerId == customerId);

            if(maintenanceContractId > 0)
                query = query.Where(q => q.MaintenanceContractId == maintenanceContractId);

            if (installContractId > 0)
                query = query.Where(q => q.InstallContractId == installContractId);

            // Both bounds are inclusive and test the linked maintenance contract's creation time,
            // not the card's. A card with no matching maintenance contract is dropped whenever
            // either bound is set.
            if(startRangeUtc.HasValue)
                query = query.Where(q => _elevMaintenanceContractRepository.Table.Any(c => c.Id == q.MaintenanceContractId && c.CreatedOnUtc >= startRangeUtc));

            if (endRangeUtc.HasValue)
                query = query.Where(q => _elevMaintenanceContractRepository.Table.Any(c => c.Id == q.MaintenanceContractId && c.CreatedOnUtc <= endRangeUtc));

            // A match can be an exact elevator number, or the text as a substring of the
            // maintenance contract number or of the install contract number.
            if (!string.IsNullOrEmpty(searchText))
                query = query.Where(q => q.ElevatorNum == searchText ||
                    _elevMaintenanceContractRepository.Table.Any(c => c.Id == q.MaintenanceContractId && c.MaintenanceContractNum.Contains(searchText)) ||
                    _elevContractRepository.Table.Any(c => c.Id == q.InstallContractId && c.ContractNum.Contains(searchText)));

            // Ordering comes before paging, so each page is a slice of the newest-first list.
            query = query.OrderByDescending(q => q.CreatedOnUtc);

            // With the default pageSize of int.MaxValue, every matching card comes back in one
            // page.
            return await query.ToPagedListAsync(pageIndex, pageSize);
        }

        public virtual async Task<elev_maintenance_card> GetElevMaintenanceCardByIdAsync(int elevMaintenanceCardId)
        {
            // The cache-key function returns default, so the card is read without a cache entry.
            return await _elevMaintenanceCardRepository.GetByIdAsync(elevMaintenanceCardId, cache => default);
        }

        /// <summary>
        /// Returns a visit that has a visit date and no customer signature on a card owned by the
        /// customer, or null when there is none.
        /// </summary>
        public virtual async Task<elev_maintenance_card_visits> GetReadyVisitToSignByCustomerIdAsync(int customerId)
        {
            var query = _elevMaintenanceCardVisitsRepository.Table;
            // Only visits already made that still need the customer's signature are selected.
            var visits = query.Where(q => q.CustomerSignature != true && q.VisitDateUtc.HasValue).ToList();
            // This runs over the list already in memory, so each candidate visit sends its own
            // card lookup to check that the card belongs to the customer.
            visits = visits.Where(q => _elevMaintenanceCardRepository.Table.Any(c => c.Id == q.ElevMaintenanceCardId && c.CustomerId == customerId)).ToList();
            // The query sets no order, so with several candidates, which one comes first is not
            // fixed.
            var visit = visits.FirstOrDefault();

            return visit;
        }    

        public virtual async Task<elev_maintenance_card_visits> GetElevMaintenanceCardVisitsByIdAsync(int elevMaintenanceCardVisitsId)
        {
            return await _elevMaintenanceCardVisitsRepository.GetByIdAsync(elevMaintenanceCardVisitsId, cache => default);
        }

        /// <summary>
        /// Inserts pass straight to the repository; ids and other fields are whatever the caller
        /// has set on the entity.
        /// </summary>
        public virtual async Task InsertElevMaintenanceCardAsync(elev_maintenance_card elevMaintenanceCard)
        {
            await _elevMaintenanceCardRepository.InsertAsync(elevMaintenanceCard);
        }

        public virtual async Task InsertElevMaintenanceCardVisitsAsync(elev_maintenance_card_visits elevMaintenanceCardVisits)
        {
            await _elevMaintenanceCardVisitsRepository.InsertAsync(elevMaintenanceCardVisits);
        }

        public virtual async Task UpdateElevMaintenanceCardAsync(elev_maintenance_card elevMaintenanceCard)
        {
            await _elevMaintenanceCardRepository.UpdateAsync(elevMaintenanceCard);
        }

        /// <summary>
        /// Updates write the visit as given, including its signature flag, which decides whether
        /// the two unsigned-visit lookups above still return it.
        /// </summary>
        public virtual async Task UpdateElevMaintenanceCardVisitsAsync(elev_maintenance_card_visits elevMaintenanceCardVisits)
        {
            await _elevMaintenanceCardVisitsRepository.UpdateAsync(elevMaintenanceCardVisits);
        }
    }
}
