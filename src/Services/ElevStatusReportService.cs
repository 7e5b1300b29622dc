using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// Represents the Elevator Status Report service implementation
    /// </summary>
    public class ElevStatusReportService : IElevStatusReportService
    {
        #region Fields

        private readonly IRepository<elev_status_report> _elevStatusReportRepository;
        private readonly IRepository<elev_status_report_changed_item> _elevStatusReportChangedItemRepository;
        private readonly IRepository<elev_contract> _elevContractRepository;

        #endregion

        #region Ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="ElevStatusReportService"/> class.
        /// </summary>
        /// <param name="elevStatusReportRepository">Elevator Status Report repository</param>
        /// <param name="elevStatusReportChangedItemRepository">Elevator Status Report Changed Item repository</param>
        public ElevStatusReportService(IRepository<elev_status_report> elevStatusReportRepository,
            IRepository<elev_status_report_changed_item> elevStatusReportChangedItemRepository,
            IRepository<elev_contract> elevContractRepository)
        {
            _elevStatusReportRepository = elevStatusReportRepository;
            _elevStatusReportChangedItemRepository = elevStatusReportChangedItemRepository;
            _elevContractRepository = elevContractRepository;
        }

        #endregion

        #region Methods

        #region  elev_status_report

        /// <summary>
        /// Gets all Elevator Status Report
        /// </summary>
        /// <param name="contractId">contractId</param>
        /// <param name="customerId">customerId</param>
        /// <param name="startRangeUtc">startRangeUtc</param>
        /// <param name="endRangeUtc">endRangeUtc</param>
        /// <param name="searchText">searchText</param>
        /// <param name="pageIndex">pageIndex</param>
        /// <param name="pageSize">pageSize</param>
        /// <returns>Elevator Status Report list</returns>
        public virtual async Task<IPagedList<elev_status_report>> GetAllElevStatusReportsAsync(
            int contractId = 0,
            int customerId = 0,
            System.DateTime? startRangeUtc = null,
            System.DateTime? endRangeUtc = null,
            string searchText = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue,
            bool? isWarrentyElevator = null, 
            bool? isMaintenanceElevator = null, 
            bool? isNewElevator = null
            )
        {
            // Builds one paged query: the filters below are applied in order, then ordered by status
            // date, newest first, and paged by the repository.
            var all = await _elevStatusReportRepository.GetAllPagedAsync(query =>
            {
                // Whitespace-only text does not filter. The match uses the untrimmed text, so
                // leading or trailing spaces must appear in the field for a row to match.
                if (searchText?.Trim()?.Length > 0)
                {
                    query = query.Where(s =>
                         _elevContractRepository.Table.Any(c => c.Id == s.ContractId && c.Title.Contains(searchText)) ||
                         s.CustomerName.Contains(searchText) ||
                         s.ElevatorNum.Contains(searchText));
                }

                //load only live
                query = query.Where(c => c.Deleted == false);

                // A row passes if its status date is on or after the start.
                if (startRangeUtc.HasValue)
                    query = query.Where(d => startRangeUtc.Value <= d.StatusDateUtc);

                // Same rule for the end bound, inclusive.
                if (endRangeUtc.HasValue)
                    query = query.Where(d => d.StatusDateUtc <= endRangeUtc.Value);

                // Zero or a negative id means no contract filter. The same holds for the customer
                // id below.
                if (contractId > 0)
                    query = query.Where(d => contractId == d.ContractId);

                if (customerId > 0)
                    query = query.Where(d => customerId == d.CustomerId);


                // Stays null while no elevator kind flag is given. Each non-null flag creates the
                // list, but only a true flag adds a kind to it.
                List<int>? machineIds = null; 

                // Passing false for every flag leaves the list empty. The filter is then skipped
                // and all kinds are returned, the same as passing null.
                if (isNewElevator is not null)
                {
                    if (machineIds is null)
                        machineIds = new List<int>();

                    if (isNewElevator.Value is true)
                        machineIds.Add((int)Services.ElevatorTypeNames.New);
                }

                if (isMaintenanceElevator.HasValue)
                {
                    if (machineIds is null)
                        machineIds = new List<int>();

                    if (isMaintenanceElevator.Value is true)
                        machineIds.Add((int)Services.ElevatorTypeNames.Contract);
                }

                if (isWarrentyElevator.HasValue)
                {
                    if (machineIds is null)
                        machineIds = new List<int>();

                    if (isWarrentyElevator.Value is true)
                        machineIds.Add((int)Services.ElevatorTypeNames.Warranty);
                }

                // Kinds are ORed. For example, New = true and Warranty = true returns reports of
                // either kind. Each kind in the list matches the report's flag for that kind.
                if (machineIds is not null && machineIds.Any())
                    query = query.Where(d => (machineIds.Contains((int)Services.ElevatorTypeNames.New) && d.IsNewElevator == true)
                        || (machineIds.Contains((int)Services.ElevatorTypeNames.Contract) && d.IsMaintenanceElevator == true)
                        || (machineIds.Contains((int)Services.ElevatorTypeNames.Warranty) && d.IsWarrentyElevator == true));

                // The repository needs an ordered query for stable paging. The default pageSize of
                // int.MaxValue returns everything in one page.
                return query.OrderByDescending(d => d.StatusDateUtc);
            }, pageIndex, pageSize);

            return all;
        }

        /// <summary>
        /// Get Elevator Status Report by Id
        /// </summary>
        /// <param name="elevStatusReportId">Elevator Status Report identifier</param>
        /// <returns>Elevator Status Report</returns>
        public virtual async Task<elev_status_report> GetElevStatusReportByIdAsync(int elevStatusReportId)
        {
            // Reads by primary key with no isdeleted check, so a soft-deleted report can still be
            // returned here.
            return await _elevStatusReportRepository.GetByIdAsync(elevStatusReportId);
        }


        /// <summary>
        /// Insert Elevator Status Report
        /// </summary>
        /// <param name="elevStatusReport">Elevator Status Report</param>
        public virtual async Task InsertElevStatusReportAsync(elev_status_report elevStatusReport)
        {
            await _elevStatusReportRepository.InsertAsync(elevStatusReport);
        }

        /// <summary>
        /// Update Elevator Status Report
        /// </summary>
        /// <param name="elevStatusReport">Elevator Status Report</param>
        public virtual async Task UpdateElevStatusReportAsync(elev_status_report elevStatusReport)
        {
            await _elevStatusReportRepository.UpdateAsync(elevStatusReport);
        }

        /// <summary>
        /// Delete Elevator Status Report
        /// </summary>
        /// <param name="elevStatusReport">Elevator Status Report</param>
        public virtual async Task DeleteElevStatusReportAsync(elev_status_report elevStatusReport)
        {
            // Whether this removes the row or marks it deleted depends on the repository and the
            // entity. The list query above relies only on isdeleted being false.
            await _elevStatusReportRepository.DeleteAsync(elevStatusReport);
        }

        #endregion

        #region  elev_status_report_changed_item

        /// <summary>
        /// Get Elevator Status Report by elevStatusReportId
        /// </summary>
        /// <param name="elevStatusReportId">elevStatusReportId identifier</param>
        /// <returns>Elevator Status Report</returns>
        public virtual async Task<IList<elev_status_report_changed_item>> GetElevStatusReportChangedItemByelevStatusReportIdAsync(int elevStatusReportId)
        {
            // Returns the live changed parts of one report. An id with no parts gives an empty
            // list, not null.
            var elevStatusReports = await _elevStatusReportChangedItemRepository.GetAllAsync(query =>
            {

                return from item in query
                       where item.ElevStatusReportId == elevStatusReportId
                       select item;
            });

            // The result is copied into a new list so callers get a list they can change without
            // touching the query result.
            return elevStatusReports.ToList();
        }

        /// <summary>
        /// Get Elevator Status Report by elev_status_report_changed_item
        /// </summary>
        /// <param name="elevStatusReportChangedItemId">elev_status_report_changed_item identifier</param>
        /// <returns>Elevator Status Report</returns>
        public virtual async Task<elev_status_report_changed_item> GetElevStatusReportChangedItemByIdAsync(int elevStatusReportChangedItemId)
        {
            // Like the report lookup, this does not filter out soft-deleted items.
            return await _elevStatusReportChangedItemRepository.GetByIdAsync(elevStatusReportChangedItemId);
        }


        /// <summary>
        /// Insert Elevator Status Report
        /// </summary>
        /// <param name="elevStatusReportChangedItem">Elevator Status Report</param>
        public virtual async Task InsertElevStatusReportChangedItemAsync(elev_status_report_changed_item elevStatusReportChangedItem)
        {
            await _elevStatusReportChangedItemRepository.InsertAsync(elevStatusReportChangedItem);
        }

        /// <summary>
        /// Update Elevator Status Report
        /// </summary>
        /// <param name="elevStatusReportChangedItem">Elevator Status Report</param>
        public virtual async Task UpdateElevStatusReportChangedItemAsync(elev_status_report_changed_item elevStatusReportChangedItem)
        {
            await _elevStatusReportChangedItemRepository.UpdateAsync(elevStatusReportChangedItem);
        }

        /// <summary>
        /// Delete Elevator Status Report
        /// </summary>
        /// <param name="elevStatusReportChangedItem">Elevator Status Report</param>
        public virtual async Task DeleteElevStatusReportChangedItemAsync(elev_status_report_changed_item elevStatusReportChangedItem)
        {
            // Deleting a changed item does not touch its parent report, and deleting a report does
            // nothing to its items here.
            await _elevStatusReportChangedItemRepository.DeleteAsync(elevStatusReportChangedItem);
        }

        #endregion

        #endregion
    }
}
