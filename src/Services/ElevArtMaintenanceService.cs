using Nop.Core;
using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Data;
using Nop.Services.Catalog;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Core.Domain.Common;
using Nop.Core.Caching;
using Nop.Services.Events;
using Nop.Core.Domain.Catalog;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// Elev art maintenance service
    /// </summary>
    public partial class ElevArtMaintenanceService : IElevArtMaintenanceService
    {
        #region Fields

        private readonly IRepository<elev_art_maintenance> _elevArtMaintenanceRepository;

        #endregion

        #region Ctor

        public ElevArtMaintenanceService(IRepository<elev_art_maintenance> elevArtMaintenanceRepository)
        {
            _elevArtMaintenanceRepository = elevArtMaintenanceRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes a elev art maintenance
        /// </summary>
        /// <param name="elevArtMaintenance">Elev art maintenance</param>
        public virtual async Task DeleteElevArtMaintenanceAsync(elev_art_maintenance elevArtMaintenance)
        {
            // A null entity is rejected here rather than passed on, so callers get an
            // ArgumentNullException naming this parameter.
            if (elevArtMaintenance == null)
                throw new ArgumentNullException(nameof(elevArtMaintenance));

            // The second argument is false, which in nopCommerce repositories asks that no
            // entity-deleted event be published for this removal.
            await _elevArtMaintenanceRepository.DeleteAsync(elevArtMaintenance, false);
        }

        /// <summary>
        /// Gets all elev art maintenances
        /// </summary>
        /// <param name="rangeStartUtc">Filter by range start date</param>
        /// <param name="rangeEndUtc">Filter by range end date</param>
        /// <param name="searchText">Filter by a defined search text</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>Elev art maintenances</returns>
        public virtual async Task<IPagedList<elev_art_maintenance>> GetAllElevArtMaintenancesAsync(DateTime? rangeStartUtc = null, DateTime? rangeEndUtc = null, string searchText = null, bool? maintenanceFinished = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // Filters are added to this query one at a time and nothing runs against the database
            // until the paged list is built.
            var query = _elevArtMaintenanceRepository.Table;

            // All SearchText for Maintenance
            if (!string.IsNullOrEmpty(searchText))
            {
                // A job matches when any one of the three text fields holds the search text; a
                // null or empty search text adds no filter at all.
                query = query.Where(elevArtMaintenance => elevArtMaintenance.Body.Contains(searchText)
                || elevArtMaintenance.Description.Contains(searchText) || elevArtMaintenance.Name.Contains(searchText));
            }

            // All Filter for Maintenance

            // Filter by Date Time
            if (rangeStartUtc.HasValue)
            {
                // Both date bounds are inclusive, so a job starting exactly at the start or end
                // instant is returned.
                query = query.Where(elevArtMaintenance => rangeStartUtc.Value <= elevArtMaintenance.MaintenanceStartDateUtc);
            }
            // Either bound may be left out, giving an open range on that side.
            if (rangeEndUtc.HasValue)
            {
                query = query.Where(elevArtMaintenance => rangeEndUtc.Value >= elevArtMaintenance.MaintenanceStartDateUtc);
            }

            // Filter by the finished flag (an unset flag counts as not finished)
            if (maintenanceFinished.HasValue)
                query = query.Where(elevArtMaintenance => (elevArtMaintenance.MaintenanceFinished ?? false) == maintenanceFinished.Value);

            // Order by IDElev
            query = query.OrderBy(elevArtMaintenance => elevArtMaintenance.Id);

            // With the default page size of int.MaxValue every match comes back as one page.
            var elevArtMaintenances = await query.ToPagedListAsync(pageIndex, pageSize);
            return elevArtMaintenances;
        }

        /// <summary>
        /// Gets a elev art maintenance
        /// </summary>
        /// <param name="elevArtMaintenanceId">Elev art maintenance identifier</param>
        /// <returns>Elev art maintenance</returns>
        public virtual async Task<elev_art_maintenance> GetElevArtMaintenanceByIdAsync(int elevArtMaintenanceId)
        {
            // The repository returns the matching job, or null when no job has this identifier.
            return await _elevArtMaintenanceRepository.GetByIdAsync(elevArtMaintenanceId);
        }

        /// <summary>
        /// Inserts a elev art maintenance
        /// </summary>
        /// <param name="elevArtMaintenance">Elev art maintenance</param>
        public virtual async Task InsertElevArtMaintenanceAsync(elev_art_maintenance elevArtMaintenance)
        {
            // Inserting goes straight to the repository with no null check in this method.
            await _elevArtMaintenanceRepository.InsertAsync(elevArtMaintenance);
        }

        /// <summary>
        /// Updates the elev art maintenance
        /// </summary>
        /// <param name="elevArtMaintenance">Elev art maintenance</param>
        public virtual async Task UpdateElevArtMaintenanceAsync(elev_art_maintenance elevArtMaintenance)
        {
            await _elevArtMaintenanceRepository.UpdateAsync(elevArtMaintenance);
        }
        #endregion
    }
}
