using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// ElevGenExternalPlate service interface
    /// </summary>
    public partial interface IElevGenExternalPlateService
    {
        /// <summary>
        /// Insert elevGenExternalPlate
        /// </summary>
        /// <param name="elevGenExternalPlate">elevGenExternalPlate</param>
        Task InsertElevGenExternalPlateAsync(elev_gen_external_plate elevGenExternalPlate);

        /// <summary>
        /// Update the elevGenExternalPlate
        /// </summary>
        /// <param name="elevGenExternalPlate">elevGenExternalPlate</param>
        Task UpdateElevGenExternalPlateAsync(elev_gen_external_plate elevGenExternalPlate);

        /// <summary>
        /// Delete elevGenExternalPlate
        /// </summary>
        /// <param name="elevGenExternalPlate">elevGenExternalPlate</param>
        Task DeleteElevGenExternalPlateAsync(elev_gen_external_plate elevGenExternalPlate);

        /// <summary>
        /// Gets a elevGenExternalPlate
        /// </summary>
        /// <param name="elevGenExternalPlateId">The elevGenExternalPlate identifier</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the td result
        Task<elev_gen_external_plate> GetElevGenExternalPlateByIdAsync(int elevGenExternalPlateId);

        /// <summary>
        /// Gets all elevGenExternalPlates
        /// </summary>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the elevGenExternalPlates
        Task<IPagedList<elev_gen_external_plate>> GetAllElevGenExternalPlatesAsync(string searchText = null,
            int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
