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
    /// Elev art opening service
    /// </summary>
    public partial class ElevArtOpeningService : IElevArtOpeningService
    {
        #region Fields

        private readonly IRepository<elev_art_opening> _elevArtOpeningRepository;

        #endregion

        #region Ctor

        public ElevArtOpeningService(IRepository<elev_art_opening> elevArtOpeningRepository)
        {
            _elevArtOpeningRepository = elevArtOpeningRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes a elev art opening
        /// </summary>
        /// <param name="elevArtOpening">Elev art opening</param>
        public virtual async Task DeleteElevArtOpeningAsync(elev_art_opening elevArtOpening)
        {
            // A null opening is rejected before any repository call is made.
            if (elevArtOpening == null)
                throw new ArgumentNullException(nameof(elevArtOpening));

            // Passing false asks the repository not to publish an entity-deleted event for this
            // opening.
            await _elevArtOpeningRepository.DeleteAsync(elevArtOpening, false);
        }

        /// <summary>
        /// Gets all elev art openings
        /// </summary>
        /// <param name="searchText">Filter by a defined search text</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>Elev art openings</returns>
        public virtual async Task<IPagedList<elev_art_opening>> GetAllElevArtOpeningsAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // The name filter is only added when search text is given, so an empty search lists
            // every opening.
            var query = _elevArtOpeningRepository.Table;

            // All SearchText for Opening
            if (!string.IsNullOrEmpty(searchText))
            {
                // Matching is a substring test on the name, so part of a name is enough.
                query = query.Where(elevArtOpening => elevArtOpening.Name.Contains(searchText));
            }

            // No ordering is applied before paging, so the order of openings across pages is left
            // to the database.
            var elevArtOpenings = await query.ToPagedListAsync(pageIndex, pageSize);
            return elevArtOpenings;
        }

        /// <summary>
        /// Gets a elev art opening
        /// </summary>
        /// <param name="elevArtOpeningId">Elev art opening identifier</param>
        /// <returns>Elev art opening</returns>
        public virtual async Task<elev_art_opening> GetElevArtOpeningByIdAsync(int elevArtOpeningId)
        {
            // The result is null when no opening has this identifier.
            return await _elevArtOpeningRepository.GetByIdAsync(elevArtOpeningId);
        }

        /// <summary>
        /// Inserts a elev art opening
        /// </summary>
        /// <param name="elevArtOpening">Elev art opening</param>
        public virtual async Task InsertElevArtOpeningAsync(elev_art_opening elevArtOpening)
        {
            // The opening is passed to the repository unchanged, with no null check here.
            await _elevArtOpeningRepository.InsertAsync(elevArtOpening);
        }

        /// <summary>
        /// Updates the elev art opening
        /// </summary>
        /// <param name="elevArtOpening">Elev art opening</param>
        public virtual async Task UpdateElevArtOpeningAsync(elev_art_opening elevArtOpening)
        {
            // Updating relies on the opening already carrying the identifier of a stored row.
            await _elevArtOpeningRepository.UpdateAsync(elevArtOpening);
        }
        #endregion
    }
}
