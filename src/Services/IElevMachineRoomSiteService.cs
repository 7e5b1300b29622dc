using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// ElevMachineRoomSite service interface
    /// </summary>
    public partial interface IElevMachineRoomSiteService
    {
        /// <summary>
        /// Insert elevMachineRoomSite
        /// </summary>
        /// <param name="elevMachineRoomSite">elevMachineRoomSite</param>
        Task InsertElevMachineRoomSiteAsync(elev_machine_room_site elevMachineRoomSite);

        /// <summary>
        /// Update the elevMachineRoomSite
        /// </summary>
        /// <param name="elevMachineRoomSite">elevMachineRoomSite</param>
        Task UpdateElevMachineRoomSiteAsync(elev_machine_room_site elevMachineRoomSite);

        /// <summary>
        /// Delete elevMachineRoomSite
        /// </summary>
        /// <param name="elevMachineRoomSite">elevMachineRoomSite</param>
        Task DeleteElevMachineRoomSiteAsync(elev_machine_room_site elevMachineRoomSite);

        /// <summary>
        /// Gets a elevMachineRoomSite
        /// </summary>
        /// <param name="elevMachineRoomSiteId">The elevMachineRoomSite identifier</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the td result
        Task<elev_machine_room_site> GetElevMachineRoomSiteByIdAsync(int elevMachineRoomSiteId);

        /// <summary>
        /// Gets all elevMachineRoomSites
        /// </summary>
        /// <param name="customerId">Load records allocated to a specified customerId; pass 0 to load all records</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the elevMachineRoomSites
        Task<IPagedList<elev_machine_room_site>> GetAllElevMachineRoomSitesAsync(int customerId = 0, string searchText = null,
            int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// The short forms of the machine room site CRUD methods above, as the controllers call them
        /// </summary>
        Task<elev_machine_room_site> GetByIdAsync(int id);
        Task InsertAsync(elev_machine_room_site elevMachineRoomSite);
        Task UpdateAsync(elev_machine_room_site elevMachineRoomSite);
        Task DeleteAsync(elev_machine_room_site elevMachineRoomSite);
    }
}
