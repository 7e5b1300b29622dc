/*
 * Stores and looks up elev_contract records and the default article records they draw on, through
 * nopCommerce repositories. GenerateContractNumberAsync first passes the configured start number
 * and every stored contract number to ElevNumbering.NextNumber. Only when that returns null does
 * it build a date prefix with a three-digit suffix, checking the contracts from
 * GetAllElevContractsAsync for a free suffix. Most contract lookups add a Deleted == false filter,
 * but GetElevContractByIdAsync, GetContractByQuoteIdAsync and
 * DeleteOldElevContractsBeforeYearsAsync do not. Each article table is read only by its default
 * getter, which takes the first row flagged DefaultRecord.
 */
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Services.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    public partial class ElevContractService : IElevContractService
    {
        #region Fields

        /// <summary>
        /// One repository per article table; each one is read only by the matching default-record
        /// getter below.
        /// </summary>
        private readonly IRepository<elev_art_purposeofcontract> _argPurposeOfContractRepository;
        private readonly IRepository<elev_art_contract_copy> _elevArtContractCopyRepository;
        private readonly IRepository<elev_art_contract_value> _elevArtContractValueRepository;
        private readonly IRepository<elev_art_generalcondition> _elevArtGeneralconditionRepository;
        private readonly IRepository<elev_art_introduction> _elevArtIntroDuctionRepository;
        private readonly IRepository<elev_art_opening> _elevArtOpeningRepository;
        /// <summary>
        /// Backs every contract query; its Table includes rows flagged Deleted, so each query adds
        /// its own Deleted filter where one is wanted.
        /// </summary>
        private readonly IRepository<elev_contract> _elevContractRepository;
        /// <summary>
        /// Used only to load EevatorSettings for the contract start number.
        /// </summary>
        private readonly ISettingService _settingService;

        #endregion

        #region Ctor

        public ElevContractService(IRepository<elev_art_purposeofcontract> argPurposeOfContractRepository,
                                   IRepository<elev_art_contract_copy> elevArtContractCopyRepository,
                                   IRepository<elev_art_contract_value> elevArtContractValueRepository,
                                   IRepository<elev_art_generalcondition> elevArtGeneralconditionRepository,
                                   IRepository<elev_art_introduction> elevArtIntroDuctionRepository,
                                   IRepository<elev_art_opening> elevArtOpeningRepository,
                                   IRepository<elev_contract> elevContractRepository,
                                   ISettingService settingService)
        {
            _settingService = settingService;
            _argPurposeOfContractRepository = argPurposeOfContractRepository;
            _elevArtContractCopyRepository = elevArtContractCopyRepository;
            _elevArtContractValueRepository = elevArtContractValueRepository;
            _elevArtGeneralconditionRepository = elevArtGeneralconditionRepository;
            _elevArtIntroDuctionRepository = elevArtIntroDuctionRepository;
            _elevArtOpeningRepository = elevArtOpeningRepository;
            _elevContractRepository = elevContractRepository;
        }

        #endregion

        #region Methods

        public virtual async Task<string> GenerateContractNumberAsync()
        {
            // A start number in the settings sets the numbering; without one the numbers come from the date.
            var startNumber = (await _settingService.LoadSettingAsync<EevatorSettings>()).InstallContractStartNumber;
            // NextNumber receives the ContractNum of every stored row, including rows flagged
            // Deleted, because this Table read has no Deleted filter; the whole column is loaded
            // into memory first.
            var nextNumber = ElevNumbering.NextNumber(startNumber, await _elevContractRepository.Table.Select(c => c.ContractNum).ToListAsync());
            if (nextNumber != null)
                return nextNumber;

            // The prefix uses the current time converted from UTC into the SE Asia Standard Time
            // zone, so the date part follows that zone's calendar day rather than UTC's.
            var datetimeNow = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, TimeZoneInfo.FindSystemTimeZoneById("SE Asia Standard Time"));
            // Month and day get a leading zero below 10, giving the year, a two-digit month, a
            // two-digit day, a slash, the year again and a dash; month 3 and day 9 appear as 03
            // and 09.
            string generatedContractNum = string.Concat(datetimeNow.Year, (datetimeNow.Month < 10 ? "0" : string.Empty), datetimeNow.Month, (datetimeNow.Day < 10 ? "0" : string.Empty), datetimeNow.Day, '/', datetimeNow.Year, '-');

            // Loads every non-deleted contract in one page, because of the default page size, so
            // the count and the suffix checks below run in memory.
            var contracts = await GetAllElevContractsAsync();
            // Only contracts created within the past month are counted, but the suffix checks
            // below compare against all loaded contracts, whatever their creation date.
            int generateCount = contracts.Count(x => x.CreatedOnUtc >= DateTime.Now.AddMonths(-1));

            // With no contract from the past month, suffix 001 is returned without checking
            // whether that number is already stored.
            if (generateCount.Equals(0))
                return generatedContractNum + "001";

            for (int i = 1; i <= generateCount; i++)
            {
                // The loop stops before i reaches the count, so it probes suffixes 1 to count
                // minus 1; a count of 3 tries 001 and then 002 and returns the first one not
                // already stored.
                if (i.Equals(generateCount))
                    break;

                // The "000" format pads to three digits, so 7 becomes 007, while 1000 stays 1000.
                string contractNumberToCheck = generatedContractNum + i.ToString("000");
                if (!contracts.Any(x => x.ContractNum.Equals(contractNumberToCheck)))
                    return contractNumberToCheck;
            }

            // When every probed suffix is taken, this returns the first unused suffix from count+1
            // upward, so a count of 3 yields 004 unless that is already used.
            int nextSuffix = generateCount + 1;
            while (contracts.Any(x => x.ContractNum.Equals(generatedContractNum + nextSuffix.ToString("000"))))
                nextSuffix++;
            return generatedContractNum + nextSuffix.ToString("000");
        }

        /// <summary>
        /// Deletes an item
        /// </summary>
        /// <param name="elevContract">Item</param>
        public virtual async Task DeleteElevContractAsync(elev_contract elevContract)
        {
            await _elevContractRepository.DeleteAsync(elevContract);
        }
        public virtual async Task DeleteOldElevContractsBeforeYearsAsync(int years)
        {
            // Contracts created before the current time minus the given years are selected,
            // including ones already flagged Deleted; years = 2 selects every contract older than
            // two years, and 0 selects everything created before now.
            var oldContracts = await _elevContractRepository.Table.Where(x => x.CreatedOnUtc < DateTime.Now.AddYears(-years)).ToListAsync();
            // All selected rows are passed to the repository in a single DeleteAsync call.
            await _elevContractRepository.DeleteAsync(oldContracts);
        }
        /// <summary>
        /// Gets all
        /// </summary>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>Elev contracts</returns>
        public virtual async Task<IPagedList<elev_contract>> GetAllElevContractsAsync(int customerId = 0, 
            string contractNum = null, int quoteId = 0,
            DateTime? createdFromUtc = null,
            DateTime? createdToUtc = null,
            string searchText = null,
            int storeId = 0, int pageIndex = 0,
            int pageSize = int.MaxValue, bool? overrideApprovedByCustomer = null, bool? overrideApprovedByOwner = null)
        {
            #region My select codes

            // Each filter below applies only when its argument is set: a positive id, a non-empty
            // string, or a non-null date or flag. With all defaults, every non-deleted contract is
            // returned.
            var query = _elevContractRepository.Table;
            if (customerId > 0)
                query = query.Where(x => x.CustomerId == customerId);
            if (!string.IsNullOrEmpty(contractNum))
                query = query.Where(x => x.ContractNum == contractNum);
            // The text matches as a substring in either of the two columns.
            if (!string.IsNullOrEmpty(searchText))
                query = query.Where(x => x.ContractNum.Contains(searchText) || x.Title.Contains(searchText));

            // Both date bounds are inclusive, so a contract created exactly at createdFromUtc or
            // createdToUtc is kept.
            if (createdFromUtc.HasValue)
                query = query.Where(x => x.CreatedOnUtc >= createdFromUtc);

            if (createdToUtc.HasValue)
                query = query.Where(x => x.CreatedOnUtc <= createdToUtc);

            if (storeId > 0)
                query = query.Where(x => x.StoreId == storeId);

            // A null flag skips this filter, while true or false keeps only contracts whose
            // approval flag matches it exactly.
            if(overrideApprovedByOwner != null)
                query = query.Where(x => x.ApprovedByOwner == overrideApprovedByOwner);

            if (overrideApprovedByCustomer != null)
                query = query.Where(x => x.ApprovedByCustomer == overrideApprovedByCustomer);

            if (quoteId > 0)
                query = query.Where(x => x.QuoteId == quoteId);

            // Rows flagged Deleted are always dropped, whatever other filters were given.
            query = query.Where(x => x.Deleted == false);

            // Approved (by the owner) or signed (by the customer) contracts come first, then the most
            // recently created. Paging runs after this ordering, so page contents stay stable.
            var elevContracts = await query.OrderByDescending(x=>x.ApprovedByOwner || x.ApprovedByCustomer).ThenByDescending(x=>x.CreatedOnUtc).ToPagedListAsync(pageIndex, pageSize);

            #endregion
            return elevContracts;
        }

        /// <summary>
        /// Gets item
        /// </summary>
        /// <param name="elevContractId">Item identifier</param>
        /// <returns>Item</returns>
        public virtual async Task<elev_contract> GetElevContractByIdAsync(int elevContractId)
        {
            // Unlike the list queries, this method adds no Deleted filter.
            return await _elevContractRepository.GetByIdAsync(elevContractId, cache => default);
        }
        public virtual async Task<elev_contract> GetContractByContractNumAsync(string contractNum)
        {
            // Several non-deleted contracts can share a number, and the last row of the unordered
            // result is returned, so which one is picked depends on the database's row order. The
            // result is null when none match.
            return (await _elevContractRepository.Table.Where(x => x.ContractNum == contractNum && x.Deleted == false).ToListAsync()).LastOrDefault();
        }

        public virtual async Task<elev_contract> GetContractByQuoteIdAsync(int quoteId)
        {
            // Uses the same last-row rule as the contract-number lookup, but rows flagged Deleted
            // are included here.
            return (await _elevContractRepository.Table.Where(x => x.QuoteId == quoteId).ToListAsync()).LastOrDefault();
        }

        public virtual async Task<elev_art_opening> GetDefaultElevArtOpeningAsync()
        {
            // Only the first default row is used, even if several are flagged as
            // default. The method returns null when none exists.
            return (await _elevArtOpeningRepository.Table.Where(x => x.DefaultRecord == true).ToListAsync()).FirstOrDefault();
        }

        public virtual async Task<elev_art_introduction> GetDefaultElevArtIntroDuctionAsync()
        {
            return (await _elevArtIntroDuctionRepository.Table.Where(x => x.DefaultRecord == true).ToListAsync()).FirstOrDefault();
        }

        public virtual async Task<elev_art_purposeofcontract> GetDefaultElevArtPurposeOfContractAsync()
        {
            return (await _argPurposeOfContractRepository.Table.Where(x => x.DefaultRecord == true).ToListAsync()).FirstOrDefault();
        }

        public virtual async Task<elev_art_contract_value> GetDefaultElevArtContractValueAsync()
        {
            return (await _elevArtContractValueRepository.Table.Where(x => x.DefaultRecord == true).ToListAsync()).FirstOrDefault();
        }

        public virtual async Task<elev_art_generalcondition> GetDefaultElevArtGeneralConditionAsync()
        {
            return (await _elevArtGeneralconditionRepository.Table.Where(x => x.DefaultRecord == true).ToListAsync()).FirstOrDefault();
        }

        public virtual async Task<elev_art_contract_copy> GetDefaultElevArtContractCopyAsync()
        {
            return (await _elevArtContractCopyRepository.Table.Where(x => x.DefaultRecord == true).ToListAsync()).FirstOrDefault();
        }

        public virtual async Task<IList<elev_contract>> GetElevContractsByCustomerIdAsync(int customerId)
        {
            // Returns all of the customer's non-deleted contracts, unpaged and unordered, or an
            // empty list when there are none.
            return (await _elevContractRepository.Table.Where(x => x.CustomerId == customerId && x.Deleted == false).ToListAsync());
        }

        public virtual async Task<elev_contract> GetLatestContractReadyForSignByCustomerIdAsync (int customerId)
        {
            // Among contracts ready for signing (approved by the owner), the most recently created
            // is returned. The result is null when the customer has none.
            return (await _elevContractRepository.Table.Where(x => x.CustomerId == customerId && x.Deleted == false && x.ApprovedByOwner == true).ToListAsync())?.OrderByDescending(x => x.CreatedOnUtc).FirstOrDefault();
        }

        public virtual async Task<elev_contract> GetElevContractByContractValueIdAsync(int contractValueId)
        {
            // Picks the first non-deleted contract linked to that contract-value record, in
            // database row order, or null when none is linked.
            return (await _elevContractRepository.Table.Where(x => x.ElevArtContractValueId == contractValueId && x.Deleted == false).ToListAsync())?.FirstOrDefault();
        }

        /// <summary>
        /// Inserts an item
        /// </summary>
        /// <param name="elevContract">item</param>
        public virtual async Task InsertElevContractAsync(elev_contract elevContract)
        {
            await _elevContractRepository.InsertAsync(elevContract);
        }

        /// <summary>
        /// Updates the item
        /// </summary>
        /// <param name="elevContract">item</param>
        public virtual async Task UpdateElevContractAsync(elev_contract elevContract)
        {
            await _elevContractRepository.UpdateAsync(elevContract);
        }

        #endregion
    }
}
