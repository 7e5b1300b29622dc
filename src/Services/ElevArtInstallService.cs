using System.Linq;
using LinqToDB;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using System.Threading.Tasks;
using System;
using System.Collections.Generic;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// elev_art_install service
    /// </summary>
    public partial class ElevArtInstallService : IElevArtInstallService
    {
        #region Fields

        private readonly IRepository<elev_art_install> _elevArtInstallRepository;

        #endregion

        #region Ctor

        public ElevArtInstallService(IRepository<elev_art_install> elevArtInstallRepository)
        {
            _elevArtInstallRepository = elevArtInstallRepository;
        }

        #endregion

        /// <summary>
        /// Inserts a ElevArtInstall
        /// </summary>
        /// <param name="elevArtInstall">ElevArtInstall</param>
        public virtual async Task InsertElevArtInstallAsync(elev_art_install elevArtInstall)
        {
            // After the insert, the generated key is available on the entity's Id.
            await _elevArtInstallRepository.InsertAsync(elevArtInstall);
        }

        /// <summary>
        /// Updates the ElevArtInstall
        /// </summary>
        /// <param name="elevArtInstall">ElevArtInstall</param>
        public virtual async Task UpdateElevArtInstallAsync(elev_art_install elevArtInstall)
        {
            await _elevArtInstallRepository.UpdateAsync(elevArtInstall);
        }

        /// <summary>
        /// Deletes the ElevArtInstall
        /// </summary>
        /// <param name="elevArtInstall">ElevArtInstall</param>
        public virtual async Task DeleteElevArtInstallAsync(elev_art_install elevArtInstall)
        {
            await _elevArtInstallRepository.DeleteAsync(elevArtInstall);
        }

        /// <summary>
        /// get ElevArtInstall by id
        /// </summary>
        /// <param name="elevArtInstallId">elevArtInstallId</param>
        public virtual async Task<elev_art_install> GetElevArtInstallByIdAsync(int elevArtInstallId)
        {
            // Returns null when no install has this id.
            return await _elevArtInstallRepository.GetByIdAsync(elevArtInstallId);
        }

        /// <summary>
        /// Gets elev_art_install
        /// </summary>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>elev_art_install</returns>
        public virtual async Task<IPagedList<elev_art_install>> GetAllElevArtInstallAsync(DateTime? createdFromUtc = null,
            DateTime? createdToUtc = null, string searchText = null, bool? installFinished = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // The created-date bounds, the search text and the finished flag narrow this query.
            var query = _elevArtInstallRepository.Table;

            if (createdFromUtc.HasValue)
                query = query.Where(x => x.created_date >= createdFromUtc.Value);
            if (createdToUtc.HasValue)
                query = query.Where(x => x.created_date <= createdToUtc.Value);

            if (!string.IsNullOrEmpty(searchText))
                query = query.Where(x => x.Name.Contains(searchText));
            if (installFinished.HasValue)
                query = query.Where(x => (x.InstallFinished ?? false) == installFinished.Value);

            // No ordering is applied, so the page contents depend on database order. The default
            // page size of int.MaxValue returns every matching install on one page.
            return await query.ToPagedListAsync(pageIndex, pageSize);
        }

        /// <summary>
        /// Gets not finished installs
        /// </summary>
        public virtual async Task<IList<elev_art_install>> GetElevArtInstallsNotFinishedAsync()
        {
            // An install counts as unfinished unless InstallFinished is true; setting the flag
            // drops it from this list. The result is not paged, so every matching row is loaded
            // into memory at once.
            return await _elevArtInstallRepository.Table.Where(_ => _.InstallFinished != true)
                .ToListAsync();
        }
    }
}
