using LinqToDB;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    public partial class ElevArtWarrentyService : IElevArtWarrentyService
    {
        #region Fields

        private readonly IRepository<elev_art_warrenty> _elevArtWarrentyRepository;

        #endregion

        #region Ctor

        public ElevArtWarrentyService(IRepository<elev_art_warrenty> elevArtWarrentyRepository)
        {
            _elevArtWarrentyRepository = elevArtWarrentyRepository;
        }

        #endregion


        /// <summary>
        /// Deletes an elevArtWarrenty
        /// </summary>
        /// <param name="elevArtWarrenty">ElevArtWarrenty</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task DeleteElevArtWarrentyAsync(elev_art_warrenty elevArtWarrenty)
        {
            await _elevArtWarrentyRepository.DeleteAsync(elevArtWarrenty);
        }

        /// <summary>
        /// Gets all ElevArtWarrentys
        /// </summary>
        /// <param name="createdFromUtc"></param>
        /// <param name="createdToUtc"></param>
        /// <param name="searchText"></param>
        /// <param name="warrentyMachineFinished"></param>
        /// <param name="warrentyOtherPartsFinished"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public virtual async Task<IPagedList<elev_art_warrenty>> GetAllElevArtWarrentysAsync(
            DateTime? createdFromUtc = null,
            DateTime? createdToUtc = null,
            string searchText = null,
            bool? warrentyMachineFinished = null,
            bool? warrentyOtherPartsFinished = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            // Filters are added to the query one by one and run in the database. Nothing runs
            // until the paging call at the end.
            var query = _elevArtWarrentyRepository.Table;

            // Both date bounds are inclusive. If the from date is later than the to date, the
            // result is empty.
            if (createdFromUtc != null)
                query = query.Where(post => post.WarrentyStartDateUtc >= createdFromUtc.Value);

            if (createdToUtc != null)
                query = query.Where(post => post.WarrentyStartDateUtc <= createdToUtc.Value);

            // A null flag means the filter is not applied. True or false matches only records with
            // that exact value.
            if (warrentyMachineFinished != null)
                query = query.Where(flag => flag.WarrentyOnMachineFinished == warrentyMachineFinished);

            if (warrentyOtherPartsFinished != null)
                query = query.Where(flag => flag.WarrentyOnOtherPartsFinished == warrentyOtherPartsFinished);

            // A null or empty search text skips this filter. A record matches if the text is found
            // in its name.
            if (!string.IsNullOrEmpty(searchText))
                query = query.Where(article =>
                    article.Name.Contains(searchText));
#pragma warning restore CA1307

            // Newest records come first. A fixed order keeps each page's contents the same between
            // requests.
            query = query.OrderByDescending(article => article.WarrentyStartDateUtc);

            // pageIndex starts at zero. For example, pageIndex 2 with pageSize 20 returns records
            // 41 to 60. With the default pageSize everything comes back as a single page.
            return await query.ToPagedListAsync(pageIndex, pageSize);
        }

        /// <summary>
        /// Gets an elevArtWarrenty by identifier
        /// </summary>
        /// <param name="elevArtWarrentyId">elevArtWarrentyId identifier</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task<elev_art_warrenty> GetElevArtWarrentyByIdAsync(int elevArtWarrentyId)
        {
            // The cache key function returns default, so each call reads from the database instead
            // of the cache.
            return await _elevArtWarrentyRepository.GetByIdAsync(elevArtWarrentyId, cache => default);
        }

        /// <summary>
        /// Gets ElevArtWarrentys that havent finished and are able to be reminded
        /// </summary>
        /// <returns></returns>
        public virtual async Task<IList<elev_art_warrenty>> GetElevArtWarrentysNotFinishedAsync()
        {
            // A record qualifies when at least one part is unfinished, and at least one of the
            // two end dates is already past. The two conditions are
            // checked separately, so the past date need not belong to the unfinished part.
            // DateTime.UtcNow is taken when the query runs.
            var records = await _elevArtWarrentyRepository.Table
                .Where(a => ((a.WarrentyOnMachineFinished == false) ||
                    (a.WarrentyOnOtherPartsFinished == false)) && 
                    (a.WarrentyMachineEndDateUtc < DateTime.UtcNow || a.WarrentyOtherPartsEndDateUtc < DateTime.UtcNow))
                .ToListAsync();
            return records;
        }

        /// <summary>
        /// Inserts an ElevArtWarrenty
        /// </summary>
        /// <param name="elevArtWarrenty">ElevArtWarrenty</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task InsertElevArtWarrentyAsync(elev_art_warrenty elevArtWarrenty)
        {
            await _elevArtWarrentyRepository.InsertAsync(elevArtWarrenty);
        }

        /// <summary>
        /// Updates an ElevArtWarrenty
        /// </summary>
        /// <param name="elevArtWarrenty">ElevArtWarrenty</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task UpdateElevArtWarrentyAsync(elev_art_warrenty elevArtWarrenty)
        {
            await _elevArtWarrentyRepository.UpdateAsync(elevArtWarrenty);
        }
    }
}
