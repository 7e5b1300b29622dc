/*
 * Declares asynchronous create, update, delete and get-by-id members for elev_operation_device
 * records, plus a paged listing filtered by customer id and search text.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    public interface IElevOperationDeviceService
    {
        Task InsertElevOperationDeviceAsync(elev_operation_device elevOperationDevice);
        Task UpdateElevOperationDeviceAsync(elev_operation_device elevOperationDevice);
        Task DeleteElevOperationDeviceAsync(elev_operation_device elevOperationDevice);
        Task<elev_operation_device> GetElevOperationDeviceByIdAsync(int elevOperationDeviceId);

        /// <summary>
        /// customerId defaults to 0 and searchText to null. pageSize defaults to int.MaxValue, so
        /// an unpaged call asks for every match in one page.
        /// </summary>
        Task<IPagedList<elev_operation_device>> GetAllElevOperationDevicesAsync(int customerId = 0,
            string searchText = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue);
    }
}
