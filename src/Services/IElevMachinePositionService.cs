using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// ElevMachinePosition service interface
    /// </summary>
    public partial interface IElevMachinePositionService
    {
        /// <summary>
        /// Insert elevMachinePosition
        /// </summary>
        /// <param name="elevMachinePosition">elevMachinePosition</param>
        Task InsertElevMachinePositionAsync(elev_machine_position elevMachinePosition);

        /// <summary>
        /// Update the elevMachinePosition
        /// </summary>
        /// <param name="elevMachinePosition">elevMachinePosition</param>
        Task UpdateElevMachinePositionAsync(elev_machine_position elevMachinePosition);

        /// <summary>
        /// Delete elevMachinePosition
        /// </summary>
        /// <param name="elevMachinePosition">elevMachinePosition</param>
        Task DeleteElevMachinePositionAsync(elev_machine_position elevMachinePosition);

        /// <summary>
        /// Gets a elevMachinePosition
        /// </summary>
        /// <param name="elevMachinePositionId">The elevMachinePosition identifier</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the td result
        Task<elev_machine_position> GetElevMachinePositionByIdAsync(int elevMachinePositionId);

        /// <summary>
        /// Gets all elevMachinePositions
        /// </summary>
        /// <param name="customerId">Load records allocated to a specified customerId; pass 0 to load all records</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the elevMachinePositions
        Task<IPagedList<elev_machine_position>> GetAllElevMachinePositionsAsync(int customerId = 0, string searchText = null,
            int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Gets the entity by its id (the form the controller calls)
        /// </summary>
        Task<elev_machine_position> GetByElevMachinePositionIdAsync(int id);
    }
}
