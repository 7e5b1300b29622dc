/*
 * Stores and retrieves preparation work records and their detail records, each through its own
 * injected repository. Every method forwards a single call to the matching repository, and nothing
 * is shared between calls beyond those two repositories. Only the header records have a filtered,
 * paged listing: it matches by name, keeps active rows, sorts newest first and pages the result.
 * The methods need no particular call order.
 */
using System.Linq;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// ElevArtPreparationWork service
    /// </summary>
    public partial class ElevArtPreparationWorkService : IElevArtPreparationWorkService
    {
        #region Fields

        /// <summary>
        /// Used only by the detail methods; the listing reads only the header repository.
        /// </summary>
        private readonly IRepository<elev_art_preparationwork_detail> _elevArtPreparationWorkDetailRepository;
        private readonly IRepository<elev_art_preparationwork> _elevArtPreparationWorkRepository;

        #endregion

        #region Ctor

        public ElevArtPreparationWorkService(IRepository<elev_art_preparationwork_detail> elevArtPreparationWorkDetailRepository,
                                             IRepository<elev_art_preparationwork> elevArtPreparationWorkRepository)
        {
            _elevArtPreparationWorkDetailRepository = elevArtPreparationWorkDetailRepository;
            _elevArtPreparationWorkRepository = elevArtPreparationWorkRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes an elevArtPreparationWork
        /// </summary>
        /// <param name="elevArtPreparationWork">ElevArtPreparationWork</param>
        public virtual async Task DeleteElevArtPreparationWorkAsync(elev_art_preparationwork elevArtPreparationWork)
        {
            // Only the header repository is called, so this method does not itself remove any
            // detail rows linked to the record.
            await _elevArtPreparationWorkRepository.DeleteAsync(elevArtPreparationWork);
        }

        /// <summary>
        /// Deletes an elevArtPreparationWorkDetail
        /// </summary>
        /// <param name="elevArtPreparationWorkDetail">ElevArtPreparationWorkDetail</param>
        public virtual async Task DeleteElevArtPreparationWorkDetailAsync(elev_art_preparationwork_detail elevArtPreparationWorkDetail)
        {
            await _elevArtPreparationWorkDetailRepository.DeleteAsync(elevArtPreparationWorkDetail);
        }

        /// <summary>
        /// Gets all elevArtPreparationWorks
        /// </summary>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>ElevArtPreparationWorks</returns>
        public virtual async Task<IPagedList<elev_art_preparationwork>> GetAllElevArtPreparationWorksAsync(
            string searchText = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            //add sorting
            return await _elevArtPreparationWorkRepository.GetAllPagedAsync(query =>
            {
                // Null or "" skips the name filter, but a whitespace-only string is still applied
                // as a substring match.
                if (!string.IsNullOrEmpty(searchText))
                {
                    // This is a substring test, so "ab" matches both "cab" and "abc"; a short
                    // search text can return many rows.
                    query = query.Where(e => e.Name.Contains(searchText));
                }

                // Retired records (IsActive cleared by Delete) are left out.
                query = query.Where(e => e.IsActive);

                // A higher Id comes first, so the most recently inserted rows lead. With the
                // default pageSize of int.MaxValue, page 0 holds every matching row; pageIndex 1
                // with pageSize 20 gives rows 21 to 40 of the filtered, sorted set.
                query = query.OrderByDescending(m => m.Id);

                // Filtering and sorting must stay inside this callback because the repository
                // pages the returned query, so any filter added after paging would shrink pages
                // unevenly.
                return query;
            }, pageIndex, pageSize);
        }

        /// <summary>
        /// Gets a elevArtPreparationWork
        /// </summary>
        /// <param name="elevArtPreparationWorkId">ElevArtPreparationWork identifier</param>
        /// <returns>ElevArtPreparationWork</returns>
        public virtual async Task<elev_art_preparationwork> GetElevArtPreparationWorkByIdAsync(int elevArtPreparationWorkId)
        {
            // The lambda returns a default cache key, and how that key is handled is left to the
            // repository.
            return await _elevArtPreparationWorkRepository.GetByIdAsync(elevArtPreparationWorkId, cache => default);
        }
        /// <summary>
        /// Mirrors the header lookup for detail rows, using the same key handling.
        /// </summary>
        public virtual async Task<elev_art_preparationwork_detail> GetElevArtPreparationWorkDetailByIdAsync(int elevArtPreparationWorkDetailId)
        {
            return await _elevArtPreparationWorkDetailRepository.GetByIdAsync(elevArtPreparationWorkDetailId, cache => default);
        }

        /// <summary>
        /// Inserts an elevArtPreparationWork
        /// </summary>
        /// <param name="elevArtPreparationWork">ElevArtPreparationWork</param>
        public virtual async Task InsertElevArtPreparationWorkAsync(elev_art_preparationwork elevArtPreparationWork)
        {
            // The entity is passed as given; the name filter and the IsActive filter in the
            // listing only see it through the values set by the caller.
            await _elevArtPreparationWorkRepository.InsertAsync(elevArtPreparationWork);
        }
        /// <summary>
        /// Inserts an elevArtPreparationWorkDetail
        /// </summary>
        /// <param name="elevArtPreparationWorkDetail">ElevArtPreparationWorkDetail</param>
        public virtual async Task InsertElevArtPreparationWorkDetailAsync(elev_art_preparationwork_detail elevArtPreparationWorkDetail)
        {
            // The detail is inserted on its own, so the caller supplies whatever links it to its
            // header.
            await _elevArtPreparationWorkDetailRepository.InsertAsync(elevArtPreparationWorkDetail);
        }

        /// <summary>
        /// Updates the elevArtPreparationWork
        /// </summary>
        /// <param name="elevArtPreparationWork">ElevArtPreparationWork</param>
        public virtual async Task UpdateElevArtPreparationWorkAsync(elev_art_preparationwork elevArtPreparationWork)
        {
            await _elevArtPreparationWorkRepository.UpdateAsync(elevArtPreparationWork);
        }

        /// <summary>
        /// Updates the elevArtPreparationWorkDetail
        /// </summary>
        /// <param name="elevArtPreparationWorkDetail">ElevArtPreparationWorkDetail</param>
        public virtual async Task UpdateElevArtPreparationWorkDetailAsync(elev_art_preparationwork_detail elevArtPreparationWorkDetail)
        {
            // Writes only the detail row; its header is left untouched.
            await _elevArtPreparationWorkDetailRepository.UpdateAsync(elevArtPreparationWorkDetail);
        }

        #endregion
    }
}
