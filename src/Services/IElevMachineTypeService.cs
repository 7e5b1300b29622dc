using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// ElevMachineType service interface
    /// </summary>
    public partial interface IElevMachineTypeService
    {
        /// <summary>
        /// Insert elevMachineType
        /// </summary>
        /// <param name="elevMachineType">elevMachineType</param>
        Task InsertElevMachineTypeAsync(elev_machine_type elevMachineType);

        /// <summary>
        /// Update the elevMachineType
        /// </summary>
        /// <param name="elevMachineType">elevMachineType</param>
        Task UpdateElevMachineTypeAsync(elev_machine_type elevMachineType);

        /// <summary>
        /// Delete elevMachineType
        /// </summary>
        /// <param name="elevMachineType">elevMachineType</param>
        Task DeleteElevMachineTypeAsync(elev_machine_type elevMachineType);

        /// <summary>
        /// Gets a elevMachineType
        /// </summary>
        /// <param name="elevMachineTypeId">The elevMachineType identifier</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the td result
        Task<elev_machine_type> GetElevMachineTypeByIdAsync(int elevMachineTypeId);

        /// <summary>
        /// Gets all elevMachineTypes
        /// </summary>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the elevMachineTypes
        Task<IPagedList<elev_machine_type>> GetAllElevMachineTypesAsync(string searchText = null,
            int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// The short forms of the machine type CRUD methods above, as the controllers call them
        /// </summary>
        Task<elev_machine_type> GetByIdAsync(int id);
        Task InsertAsync(elev_machine_type elevMachineType);
        Task UpdateAsync(elev_machine_type elevMachineType);
        Task DeleteAsync(elev_machine_type elevMachineType);
    }
}
