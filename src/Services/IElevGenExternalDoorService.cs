using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// ElevGenExternalDoor service interface
    /// </summary>
    public partial interface IElevGenExternalDoorService
    {
        /// <summary>
        /// Insert elevGenExternalDoor
        /// </summary>
        /// <param name="elevGenExternalDoor">elevGenExternalDoor</param>
        Task InsertElevGenExternalDoorAsync(elev_gen_external_door elevGenExternalDoor);

        /// <summary>
        /// Update the elevGenExternalDoor
        /// </summary>
        /// <param name="elevGenExternalDoor">elevGenExternalDoor</param>
        Task UpdateElevGenExternalDoorAsync(elev_gen_external_door elevGenExternalDoor);

        /// <summary>
        /// Delete elevGenExternalDoor
        /// </summary>
        /// <param name="elevGenExternalDoor">elevGenExternalDoor</param>
        Task DeleteElevGenExternalDoorAsync(elev_gen_external_door elevGenExternalDoor);

        /// <summary>
        /// Gets a elevGenExternalDoor
        /// </summary>
        /// <param name="elevGenExternalDoorId">The elevGenExternalDoor identifier</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the td result
        Task<elev_gen_external_door> GetElevGenExternalDoorByIdAsync(int elevGenExternalDoorId);

        /// <summary>
        /// Gets all elevGenExternalDoors
        /// </summary>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the elevGenExternalDoors
        Task<IPagedList<elev_gen_external_door>> GetAllElevGenExternalDoorsAsync(string searchText = null,
            int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
