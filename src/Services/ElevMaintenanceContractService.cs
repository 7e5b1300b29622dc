using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Services.Customers;
using Nop.Services.Events;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// elev_maintenance_contract service
    /// </summary>
    public partial class ElevMaintenanceContractService : IElevMaintenanceContractService
    {
        #region Fields

        private readonly IRepository<elev_maintenance_contract_condition> _elevMaintenanceContractConditionRepository;
        private readonly IRepository<elev_maintenance_contract> _elevMaintenanceContractRepository;
        private readonly IRepository<elev_maintenance_contract_value_detail> _elevMaintenanceContractValueDetailRepository;
        private readonly IRepository<elev_maintenance_contract_value> _elevMaintenanceContractValueRepository;

        #endregion

        #region Ctor

        public ElevMaintenanceContractService(IRepository<elev_maintenance_contract_condition> elevMaintenanceContractConditionRepository,
                                              IRepository<elev_maintenance_contract> elevMaintenanceContractRepository,
                                              IRepository<elev_maintenance_contract_value_detail> elevMaintenanceContractValueDetailRepository,
                                              IRepository<elev_maintenance_contract_value> elevMaintenanceContractValueRepository)
        {
            _elevMaintenanceContractConditionRepository = elevMaintenanceContractConditionRepository;
            _elevMaintenanceContractRepository = elevMaintenanceContractRepository;
            _elevMaintenanceContractValueDetailRepository = elevMaintenanceContractValueDetailRepository;
            _elevMaintenanceContractValueRepository = elevMaintenanceContractValueRepository;
        }

        #endregion

        #region ELEV_MAINTENANCE_CONTRACT_CONDITIONS

        /// <summary>
        /// Gets a list of all supported elev_maintenance_contract_condition for specific contract id
        /// </summary>
        /// <remarks>
        /// Input: (int)elevMaintenanceContractId
        /// Output: list of elev_maintenance_contract_condition
        /// </remarks>
        public virtual async Task<IList<elev_maintenance_contract_condition>> GetElevMaintenanceContractConditionsByMaintenanceContractIdAsync(int elevMaintenanceContractId)
        {
            // Returns all conditions for the contract with no paging or ordering; an unknown id
            // gives an empty list, not null.
            var query = from h in _elevMaintenanceContractConditionRepository.Table
                        where h.ElevMaintenanceContractId == elevMaintenanceContractId
                        select h;

            return await query.ToListAsync();
        }

        /// <summary>
        /// Inserts a new elev_maintenance_contract_condition
        /// </summary>
        /// <remarks>
        /// Input: elev_maintenance_contract_condition
        /// Output: null
        /// </remarks>
        public virtual async Task InsertElevMaintenanceContractConditionsAsync(elev_maintenance_contract_condition elevMaintenanceContractConditions)
        {
            await _elevMaintenanceContractConditionRepository.InsertAsync(elevMaintenanceContractConditions);
        }

        /// <summary>
        /// Update a new elev_maintenance_contract_condition
        /// </summary>
        /// <remarks>
        /// Input: elev_maintenance_contract_condition
        /// Output: null
        /// </remarks>
        public virtual async Task UpdateElevMaintenanceContractConditionsAsync(elev_maintenance_contract_condition elevMaintenanceContractConditions)
        {
            await _elevMaintenanceContractConditionRepository.UpdateAsync(elevMaintenanceContractConditions);
        }

        /// <summary>
        /// Delete a new elev_maintenance_contract_condition
        /// </summary>
        /// <remarks>
        /// Input: elev_maintenance_contract_condition
        /// Output: null
        /// </remarks>
        public virtual async Task DeleteElevMaintenanceContractConditionsAsync(elev_maintenance_contract_condition elevMaintenanceContractConditions)
        {
            await _elevMaintenanceContractConditionRepository.DeleteAsync(elevMaintenanceContractConditions);
        }

        /// <summary>
        /// Gets an elev_maintenance_contract_condition by id
        /// </summary>
        /// <remarks>
        /// Input: (int)elevMaintenanceContractConditionsId
        /// Output: elev_maintenance_contract_condition
        /// </remarks>
        public virtual async Task<elev_maintenance_contract_condition> GetElevMaintenanceContractConditionsByIdAsync(int elevMaintenanceContractConditionsId)
        {
            // The cache key factory returns default, so this read bypasses the repository's entity
            // cache and always hits the database.
            return await _elevMaintenanceContractConditionRepository.GetByIdAsync(elevMaintenanceContractConditionsId, cache => default);
        }


        #endregion

        #region ELEV_MAINTENANCE_CONTRACT

        /// <summary>
        /// Generate Contract Number
        /// </summary>
        /// <remarks>
        /// Input: null
        /// Output: string
        /// </remarks>
        public virtual async Task<string> GenerateMaintenanceContractNumberAsync(string startNumber = null)
        {
            // Loads every contract with no filter (pageSize defaults to int.MaxValue) only to
            // count them, so this cost grows with the table.
            var existingRecords = await GetAllElevMaintenanceContractsAsync();

            // A start number ending in digits ("1000", "MC-0001") starts a running sequence: the next
            // number follows the highest one stored with the same prefix and is never below the start,
            // keeping the start's digit count.
            var startDigits = new string((startNumber ?? string.Empty).Reverse().TakeWhile(char.IsDigit).Reverse().ToArray());
            if (startDigits.Length > 0)
            {
                var prefix = startNumber[..^startDigits.Length];
                var next = existingRecords
                    .Where(c => c.MaintenanceContractNum?.StartsWith(prefix) == true && long.TryParse(c.MaintenanceContractNum[prefix.Length..], out _))
                    .Select(c => long.Parse(c.MaintenanceContractNum[prefix.Length..]) + 1)
                    .Append(long.Parse(startDigits)).Max();

                return prefix + next.ToString(new string('0', startDigits.Length));
            }
            var count = existingRecords.Count + 1;

            // The number is today's date in the current culture's short date format (DateTime.Now
            // is local time) followed by the total contract count plus one; with 41 contracts
            // stored it might read "05/03/2024/42", but the date part depends on server culture.
            // Because the count is of all contracts, not just today's, the suffix keeps rising
            // across days; deleting a contract lowers the count, so the next number can repeat one
            // already issued, and two concurrent calls see the same count.
            return $"{DateTime.Now:d}/{count}";
        }

        /// <summary>
        /// Gets maintenance contract by contract number
        /// </summary>
        /// <remarks>
        /// Input: string
        /// Output: elev_maintenance_contract
        /// </remarks>
        public virtual async Task<elev_maintenance_contract> GetMaintenanceContractByContractNumAsync(string contractNum)
        {
            // Contract numbers are not enforced unique here; if several share a number, the one
            // with the highest id wins because of the query's ordering. A null or empty
            // contractNum applies no filter and returns the newest contract overall.
            var query = await GetAllElevMaintenanceContractsAsync(contractNum: contractNum);

            return query.FirstOrDefault();
        }

        /// <summary>
        /// Delete an elev_maintenance_contract from database
        /// </summary>
        /// <remarks>
        /// Input: elev_maintenance_contract
        /// Output: null
        /// </remarks>
        public virtual async Task DeleteElevMaintenanceContractAsync(elev_maintenance_contract elevMaintenanceContract)
        {
            // Only the contract row is removed here; its values, value details and conditions are
            // deleted through their own methods.
            await _elevMaintenanceContractRepository.DeleteAsync(elevMaintenanceContract);
        }

        /// <summary>
        /// Delete an elev_maintenance_contract_value from database
        /// </summary>
        /// <remarks>
        /// Input: elev_maintenance_contract_value
        /// Output: null
        /// </remarks>
        public virtual async Task DeleteElevMaintenanceContractValueAsync(elev_maintenance_contract_value elevMaintenanceContractValue)
        {
            await _elevMaintenanceContractValueRepository.DeleteAsync(elevMaintenanceContractValue);
        }

        /// <summary>
        /// Delete an elev_maintenance_contract_value_detail from database
        /// </summary>
        /// <remarks>
        /// Input: elev_maintenance_contract_value_detail
        /// Output: null
        /// </remarks>
        public virtual async Task DeleteElevMaintenanceContractValueDetailAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail)
        {
            await _elevMaintenanceContractValueDetailRepository.DeleteAsync(elevMaintenanceContractValueDetail);
        }

        /// <summary>
        /// Gets all elev_maintenance_contract
        /// </summary>
        /// <remarks>
        /// Input: (int)pageIndex, (int)pageSize
        /// Input: (int)customerId, (int)elevatorTypeId
        /// Input: (string)contractNum, (string)searchText
        /// Input: (DateTime)startRangeUtc, (DateTime)endRangeUtc
        /// Input: (bool?)overrideApprovedByCustomer, (bool?)overrideApprovedByOwner
        /// Output: (paged list of elev_maintenance_contract)
        /// </remarks>
        public virtual async Task<IPagedList<elev_maintenance_contract>> GetAllElevMaintenanceContractsAsync(
            int customerId = 0,
            string contractNum = null,
            int elevatorTypeId = 0,
            DateTime? startRangeUtc = null,
            DateTime? endRangeUtc = null,
            string searchText = default,
            int pageIndex = 0,
            int pageSize = int.MaxValue,
            bool? overrideApprovedByCustomer = null,
            bool? overrideApprovedByOwner = null)
        {
            // Ordering by id descending comes first so every filter below keeps newest-first
            // order, which FirstOrDefault callers rely on to get the latest contract.
            IQueryable<elev_maintenance_contract> query = from h in _elevMaintenanceContractRepository.Table
                        orderby h.Id descending
                        select h;

            // searchText is a substring match on the contract number only; blank or whitespace text adds
            // no filter.
            if (!string.IsNullOrWhiteSpace(searchText))
                query = query.Where(h => h.MaintenanceContractNum.Contains(searchText));

            // Zero or negative ids mean "any customer"; the same convention holds for
            // elevatorTypeId.
            if (customerId > 0)
                query = query.Where(c => c.CustomerId == customerId);

            // contractNum is an exact match and, unlike searchText, whitespace-only input still
            // filters.
            if (!string.IsNullOrEmpty(contractNum))
                query = query.Where(c => c.MaintenanceContractNum == contractNum);

            if (elevatorTypeId > 0)
                query = query.Where(c => c.ElevTypeId == elevatorTypeId);

            // Both range ends compare against the contract's start date and are inclusive; passing only one
            // gives an open-ended range, and a start after the end yields an empty list.
            if (startRangeUtc.HasValue)
                query = query.Where(p => startRangeUtc.Value <= p.MaintenanceContractStartDateUtc);

            if (endRangeUtc.HasValue)
                query = query.Where(p => endRangeUtc.Value >= p.MaintenanceContractStartDateUtc);

            // A null flag means no filter; true or false keeps only contracts whose flag matches
            // exactly.
            if (overrideApprovedByCustomer.HasValue)
                query = query.Where(p => overrideApprovedByCustomer == p.ApprovedByCustomer);

            if (overrideApprovedByOwner.HasValue)
                query = query.Where(p => overrideApprovedByOwner == p.ApprovedByOwner);

            // pageIndex is zero based; the default pageSize returns all matches as one page.
            return await query.ToPagedListAsync(pageIndex, pageSize);
        }

        /// <summary>
        /// Gets an elev_maintenance_contract by elev_maintenance_contract id
        /// </summary>
        /// <remarks>
        /// Input: (int)elevMaintenanceContractId
        /// Output: (elev_maintenance_contract)
        /// </remarks>
        public virtual async Task<elev_maintenance_contract> GetElevMaintenanceContractByIdAsync(int elevMaintenanceContractId)
        {
            // Same uncached read as for conditions, so freshly updated contracts are seen without
            // cache invalidation.
            return await _elevMaintenanceContractRepository.GetByIdAsync(elevMaintenanceContractId, cache => default);
        }

        /// <summary>
        /// Gets an elev_maintenance_contract_value by contract value id
        /// </summary>
        /// <remarks>
        /// Input: (int)elevMaintenanceContractValueId
        /// Output: (elev_maintenance_contract_value)
        /// </remarks>
        public virtual async Task<elev_maintenance_contract_value> GetElevMaintenanceContractValueByIdAsync(int elevMaintenanceContractValueId)
        {
            // Unlike the contract and condition lookups, this uses the repository's default
            // caching.
            return await _elevMaintenanceContractValueRepository.GetByIdAsync(elevMaintenanceContractValueId);
        }

        /// <summary>
        /// Gets an elev_maintenance_contract by contract value id
        /// </summary>
        /// <remarks>
        /// Input: (int)contractValueId
        /// Output: (elev_maintenance_contract)
        /// </remarks>
        public virtual async Task<elev_maintenance_contract> GetElevMaintenanceContractByMaintenanceContractValueIdAsync(int contractValueId)
        {
            var contractValue = await GetElevMaintenanceContractValueByIdAsync(contractValueId);
            // The contract links to its value row by the value's id; the lookup returns null when
            // no contract holds that value.
            var contract = contractValue != null ? await _elevMaintenanceContractRepository.Table.FirstOrDefaultAsync(c => c.ElevMaintenanceContractValueId == contractValue.Id) : null;

            return contract;
        }

        /// <summary>
        /// Gets an elev_maintenance_contract_value_detail by contract value detail id
        /// </summary>
        /// <remarks>
        /// Input: (int)elevMaintenanceContractValueDetailId
        /// Output: (elev_maintenance_contract_value_detail)
        /// </remarks>
        public virtual async Task<elev_maintenance_contract_value_detail> GetElevMaintenanceContractValueDetailByIdAsync(int elevMaintenanceContractValueDetailId)
        {
            return await _elevMaintenanceContractValueDetailRepository.GetByIdAsync(elevMaintenanceContractValueDetailId);
        }
        

        /// <summary>
        /// Inserts an elev_maintenance_contract
        /// </summary>
        /// <remarks>
        /// Input: (elev_maintenance_contract)elevMaintenanceContract
        /// Output: null
        /// </remarks>
        public virtual async Task InsertElevMaintenanceContractAsync(elev_maintenance_contract elevMaintenanceContract)
        {
            await _elevMaintenanceContractRepository.InsertAsync(elevMaintenanceContract);
        }

        /// <summary>
        /// Inserts an elev_maintenance_contract_value
        /// </summary>
        /// <remarks>
        /// Input: (elev_maintenance_contract_value)elevMaintenanceContractValue
        /// Output: null
        /// </remarks>
        public virtual async Task InsertElevMaintenanceContractValueAsync(elev_maintenance_contract_value elevMaintenanceContractValue)
        {
            await _elevMaintenanceContractValueRepository.InsertAsync(elevMaintenanceContractValue);
        }

        /// <summary>
        /// Inserts an elev_maintenance_contract_value_detail
        /// </summary>
        /// <remarks>
        /// Input: (elev_maintenance_contract_value_detail)elevMaintenanceContractValueDetail
        /// Output: null
        /// </remarks>
        public virtual async Task InsertElevMaintenanceContractValueDetailAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail)
        {
            await _elevMaintenanceContractValueDetailRepository.InsertAsync(elevMaintenanceContractValueDetail);
        }

        /// <summary>
        /// Updates an elev_maintenance_contract
        /// </summary>
        /// <remarks>
        /// Input: (elev_maintenance_contract)elevMaintenanceContract
        /// Output: null
        /// </remarks>
        public virtual async Task UpdateElevMaintenanceContractAsync(elev_maintenance_contract elevMaintenanceContract)
        {
            await _elevMaintenanceContractRepository.UpdateAsync(elevMaintenanceContract);
        }

        /// <summary>
        /// Updates an elev_maintenance_contract_value
        /// </summary>
        /// <remarks>
        /// Input: (elev_maintenance_contract_value)elevMaintenanceContractValue
        /// Output: null
        /// </remarks>
        public virtual async Task UpdateElevMaintenanceContractValueAsync(elev_maintenance_contract_value elevMaintenanceContractValue)
        {
            await _elevMaintenanceContractValueRepository.UpdateAsync(elevMaintenanceContractValue);
        }


        /// <summary>
        /// Updates an elev_maintenance_contract_value_detail
        /// </summary>
        /// <remarks>
        /// Input: (elev_maintenance_contract_value_detail)elevMaintenanceContractValueDetail
        /// Output: null
        /// </remarks>
        public virtual async Task UpdateElevMaintenanceContractValueDetailAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail)
        {
            await _elevMaintenanceContractValueDetailRepository.UpdateAsync(elevMaintenanceContractValueDetail);
        }

        /// <summary>
        /// Gets latest elev_maintenance_contract ready for signing
        /// </summary>
        /// <remarks>
        /// Input: (int)customerId
        /// Output: (elev_maintenance_contract)
        /// </remarks>
        public virtual async Task<elev_maintenance_contract> GetLatestMaintenanceContractReadyForSignByCustomerIdAsync(int customerId)
        {
            // Ready for signing means confirmed by the owner but not yet uploaded signed by the
            // customer. Results come newest first by id, so FirstOrDefault yields the highest id
            // match, or null when none match or customerId is 0 or less and no customer filter
            // applies.
            var elevContracts = await GetAllElevMaintenanceContractsAsync(
                customerId: customerId,
                overrideApprovedByCustomer: false,
                overrideApprovedByOwner: true
            );

            return elevContracts.FirstOrDefault();
        }

        #endregion

    }
}
