using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// ElevGenElevator service
    /// </summary>
    public partial class ElevGenElevatorService : IElevGenElevatorService
    {
        #region Fields

        private readonly IRepository<elev_gen_elevator> _elevGenElevatorRepository;

        #endregion

        #region Ctor

        public ElevGenElevatorService(IRepository<elev_gen_elevator> elevGenElevatorRepository)
        {
            _elevGenElevatorRepository = elevGenElevatorRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Inserts an elevator
        /// </summary>
        /// <param name="elevGenElevator">Elevator</param>
        public virtual async Task InsertElevGenElevatorAsync(elev_gen_elevator elevGenElevator)
        {
            await _elevGenElevatorRepository.InsertAsync(elevGenElevator);
        }

        /// <summary>
        /// Updates the elevator
        /// </summary>
        /// <param name="elevGenElevator">Elevator</param>
        public virtual async Task UpdateElevGenElevatorAsync(elev_gen_elevator elevGenElevator)
        {
            await _elevGenElevatorRepository.UpdateAsync(elevGenElevator);
        }

        /// <summary>
        /// Deletes an elevator
        /// </summary>
        /// <param name="elevGenElevator">Elevator</param>
        public virtual async Task DeleteElevGenElevatorAsync(elev_gen_elevator elevGenElevator)
        {
            await _elevGenElevatorRepository.DeleteAsync(elevGenElevator);
        }

        /// <summary>
        /// Deletes elevators created more than the given number of years ago
        /// </summary>
        /// <param name="years">Age in years</param>
        public virtual async Task DeleteOldElevGenElevatorsBeforeYearsAsync(int years)
        {
            // Rows without a creation date are kept.
            var olderThanUtc = DateTime.UtcNow.AddYears(-years);
            var oldElevators = await _elevGenElevatorRepository.Table.Where(x => x.CreatedOnUtc < olderThanUtc).ToListAsync();
            await _elevGenElevatorRepository.DeleteAsync(oldElevators);
        }

        /// <summary>
        /// Gets an elevator by identifier
        /// </summary>
        /// <param name="elevGenElevatorId">Elevator identifier</param>
        public virtual async Task<elev_gen_elevator> GetElevGenElevatorByIdAsync(int elevGenElevatorId)
        {
            return await _elevGenElevatorRepository.GetByIdAsync(elevGenElevatorId, cache => default);
        }

        /// <summary>
        /// Gets the elevators of a quote
        /// </summary>
        /// <param name="quoteId">Quote identifier</param>
        public virtual async Task<IList<elev_gen_elevator>> GetElevGenElevatorsByCustomerIdAsync(int quoteId)
        {
            // The elevator holds no customer; it belongs to a quote, as the parameter says.
            return await _elevGenElevatorRepository.Table.Where(x => x.QuoteId == quoteId).OrderBy(x => x.Id).ToListAsync();
        }

        /// <summary>
        /// Gets all elevators
        /// </summary>
        /// <param name="elevCorporationId">Corporation identifier; 0 for all</param>
        /// <param name="searchElevTypeId">Elevator type identifier; 0 for all</param>
        /// <param name="elevBuildTypeId">Build type identifier; 0 for all</param>
        /// <param name="searchElevMachineId">Machine identifier; 0 for all</param>
        /// <param name="searchQuoteId">Quote identifier; 0 for all</param>
        /// <param name="createdFromUtc">Created from (inclusive); null for no bound</param>
        /// <param name="createdToUtc">Created to (inclusive); null for no bound</param>
        /// <param name="searchText">Text looked for in the name, description, elevator number and stop names</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        public virtual async Task<IPagedList<elev_gen_elevator>> GetAllElevGenElevatorsAsync(int elevCorporationId = 0, int searchElevTypeId = 0,
            int elevBuildTypeId = 0, int searchElevMachineId = 0, int searchQuoteId = 0, DateTime? createdFromUtc = null,
            DateTime? createdToUtc = null, string searchText = null,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            return await _elevGenElevatorRepository.GetAllPagedAsync(query =>
            {
                if (elevCorporationId > 0)
                    query = query.Where(x => x.CorporationId == elevCorporationId);

                if (searchElevTypeId > 0)
                    query = query.Where(x => x.ElevTypeId == searchElevTypeId);

                if (elevBuildTypeId > 0)
                    query = query.Where(x => x.ElevBuildTypeId == elevBuildTypeId);

                if (searchElevMachineId > 0)
                    query = query.Where(x => x.ElevMachineId == searchElevMachineId);

                if (searchQuoteId > 0)
                    query = query.Where(x => x.QuoteId == searchQuoteId);

                if (createdFromUtc.HasValue)
                    query = query.Where(x => x.CreatedOnUtc >= createdFromUtc.Value);

                if (createdToUtc.HasValue)
                    query = query.Where(x => x.CreatedOnUtc <= createdToUtc.Value);

                if (!string.IsNullOrEmpty(searchText))
                    query = query.Where(x => x.Name.Contains(searchText) || x.Description.Contains(searchText)
                        || x.ElevNumber.Contains(searchText) || x.StopNames.Contains(searchText));

                // Newest elevators first, so paging returns the same slices between requests.
                return query.OrderByDescending(x => x.CreatedOnUtc).ThenByDescending(x => x.Id);
            }, pageIndex, pageSize);
        }

        #endregion
    }
}
