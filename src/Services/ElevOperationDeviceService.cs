/*
 * Provides create, read, update and delete operations for operation devices through one injected
 * repository, plus a paged listing with an optional name search. Every write rejects null before
 * delegating to the repository, and the by-id read passes straight through. The listing loads all
 * matching devices newest id first and pages them in memory. No call order is required.
 */
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// The operation device service
    /// </summary>
    public partial class ElevOperationDeviceService : IElevOperationDeviceService
    {
        #region Fields

        private readonly IRepository<elev_operation_device> _elevOperationDeviceRepository;

        #endregion

        #region Ctor

        public ElevOperationDeviceService(IRepository<elev_operation_device> elevOperationDeviceRepository)
        {
            _elevOperationDeviceRepository = elevOperationDeviceRepository;
        }

        #endregion

        #region Methods
        /// <summary>
        /// A null argument throws ArgumentNullException before the repository is called, and the
        /// insert and update methods below follow the same check.
        /// </summary>
        public virtual async Task DeleteElevOperationDeviceAsync(elev_operation_device elevOperationDevice)
        {
            if (elevOperationDevice == null)
                throw new ArgumentNullException(nameof(elevOperationDevice));

            await _elevOperationDeviceRepository.DeleteAsync(elevOperationDevice);
        }

        /// <summary>
        /// Only searchText, pageIndex and pageSize shape the result.
        /// </summary>
        public virtual async Task<IPagedList<elev_operation_device>> GetAllElevOperationDevicesAsync(
            int customerId = 0,
            string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // This ascending orderby is overridden by the descending sort applied before the rows
            // are loaded.
            IQueryable<elev_operation_device> query = from tempElevOperationDevice in _elevOperationDeviceRepository.Table
                        orderby tempElevOperationDevice.Id
                        select tempElevOperationDevice;

            // Null or empty text returns every device; otherwise only devices whose name contains
            // the text.
            if (!string.IsNullOrEmpty(searchText))
                query = query.Where(e => e.Name.Contains(searchText));
            // All matching devices are loaded before paging, highest id first.
            var elevOperationDevices = await query.OrderByDescending(e => e.Id).ToListAsync();
            // The page is cut in memory: with 7 devices, pageIndex 0 and pageSize 5 give the five
            // newest, and pageIndex 1 gives the remaining two.
            return new PagedList<elev_operation_device>(elevOperationDevices, pageIndex, pageSize);
        }

        public virtual async Task<elev_operation_device> GetElevOperationDeviceByIdAsync(int elevOperationDeviceId)
        {
            return await _elevOperationDeviceRepository.GetByIdAsync(elevOperationDeviceId);
        }

        public virtual async Task InsertElevOperationDeviceAsync(elev_operation_device elevOperationDevice)
        {
            if (elevOperationDevice == null)
                throw new ArgumentNullException(nameof(elevOperationDevice));

            await _elevOperationDeviceRepository.InsertAsync(elevOperationDevice);
        }

        public virtual async Task UpdateElevOperationDeviceAsync(elev_operation_device elevOperationDevice)
        {
            if (elevOperationDevice == null)
                throw new ArgumentNullException(nameof(elevOperationDevice));

            await _elevOperationDeviceRepository.UpdateAsync(elevOperationDevice);
        }

        #endregion
    }
}
