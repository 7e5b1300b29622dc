using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// ElevGenInternalPlate service interface
    /// </summary>
    public partial interface IElevGenInternalPlateService
    {
        /// <summary>
        /// Insert elevGenInternalPlate
        /// </summary>
        /// <param name="elevGenInternalPlate">elevGenInternalPlate</param>
        Task InsertElevGenInternalPlateAsync(elev_gen_internal_plate elevGenInternalPlate);

        /// <summary>
        /// Update the elevGenInternalPlate
        /// </summary>
        /// <param name="elevGenInternalPlate">elevGenInternalPlate</param>
        Task UpdateElevGenInternalPlateAsync(elev_gen_internal_plate elevGenInternalPlate);

        /// <summary>
        /// Delete elevGenInternalPlate
        /// </summary>
        /// <param name="elevGenInternalPlate">elevGenInternalPlate</param>
        Task DeleteElevGenInternalPlateAsync(elev_gen_internal_plate elevGenInternalPlate);

        /// <summary>
        /// Gets a elevGenInternalPlate
        /// </summary>
        /// <param name="elevGenInternalPlateId">The elevGenInternalPlate identifier</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the td result
        Task<elev_gen_internal_plate> GetElevGenInternalPlateByIdAsync(int elevGenInternalPlateId);

        /// <summary>
        /// Gets all elevGenInternalPlates
        /// </summary>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the elevGenInternalPlates
        Task<IPagedList<elev_gen_internal_plate>> GetAllElevGenInternalPlatesAsync(string searchText = null,
            int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Gets the entity by its id (the form the controller calls)
        /// </summary>
        Task<elev_gen_internal_plate> GetByElevGenInternalPlateIdAsync(int id);
    }
}
