using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// ElevGenElevator service interface
    /// </summary>
    public partial interface IElevGenElevatorService
    {
        /// <summary>
        /// Insert elevGenElevator
        /// </summary>
        /// <param name="elevGenElevator">elevGenElevator</param>
        Task InsertElevGenElevatorAsync(elev_gen_elevator elevGenElevator);

        /// <summary>
        /// Update the elevGenElevator
        /// </summary>
        /// <param name="elevGenElevator">elevGenElevator</param>
        Task UpdateElevGenElevatorAsync(elev_gen_elevator elevGenElevator);

        /// <summary>
        /// Delete elevGenElevator
        /// </summary>
        /// <param name="elevGenElevator">elevGenElevator</param>
        Task DeleteElevGenElevatorAsync(elev_gen_elevator elevGenElevator);

        /// <summary>
        /// Delete elevGenElevators older than the specified number of years
        /// </summary>
        /// <returns>A task that represents the asynchronous operation</returns>
        Task DeleteOldElevGenElevatorsBeforeYearsAsync(int years);

        /// <summary>
        /// Gets a elevGenElevator
        /// </summary>
        /// <param name="elevGenElevatorId">The elevGenElevator identifier</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the td result
        Task<elev_gen_elevator> GetElevGenElevatorByIdAsync(int elevGenElevatorId);

        /// <summary>
        /// Get ElevGenElevator.
        /// </summary>
        /// <param name="quoteId">Quote id</param>
        /// <returns>ElevGenElevator</returns>
        /// The task result contains the td result
        Task<IList<elev_gen_elevator>> GetElevGenElevatorsByCustomerIdAsync(int quoteId);

        /// <summary>
        /// Gets all elevGenElevators
        /// </summary>
        /// <param name="elevCorporationId">Load records allocated to a specified corporationId; pass 0 to load all records</param>
        /// <param name="searchElevTypeId">Load records allocated to a specified searchElevTypeId; pass 0 to load all records</param>
        /// <param name="searchElevMachineId">Load records allocated to a specified searchElevMachineId; pass 0 to load all records</param>
        /// <param name="searchQuoteId">Load records allocated to a specified searchQuoteId; pass 0 to load all records</param>
        /// <param name="createdFromUtc">Item creation from; null to load all records</param>
        /// <param name="createdToUtc">Item creation to; null to load all records</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the elevGenElevators
        Task<IPagedList<elev_gen_elevator>> GetAllElevGenElevatorsAsync(int elevCorporationId = 0,int searchElevTypeId = 0,
            int elevBuildTypeId = 0, int searchElevMachineId = 0, int searchQuoteId = 0, DateTime? createdFromUtc = null, 
            DateTime? createdToUtc = null,string searchText = null, 
            int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
