/*
 * Wraps two nopCommerce repositories, one for assay note headers and one for their detail rows,
 * behind async create, read, update and delete calls, plus a paged, text-filtered list of notes.
 * Each method makes a single repository call and returns its result, so the only shared state is
 * the pair of injected repositories. Notes and details are handled separately: no note method
 * calls the detail repository, so callers must manage detail rows themselves. Short aliases at the
 * end forward to the note methods under generic names.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    public partial class ElevChangedPartsAssayNoteService : IElevChangedPartsAssayNoteService
    {
        #region Fields

        /// <summary>
        /// Detail-row repository; only the methods with Detail in their name use it.
        /// </summary>
        private readonly IRepository<elev_changed_parts_assay_note_detail> _elevChangedPartsAssayNoteDetailRepository;
        /// <summary>
        /// Note-header repository, used by the listing, the note CRUD methods and, through them,
        /// the aliases.
        /// </summary>
        private readonly IRepository<elev_changed_parts_assay_note> _elevChangedPartsAssayNoteRepository;

        #endregion

        #region Ctor

        /// <summary>
        /// Both repositories come from dependency injection and are kept for the service's
        /// lifetime; nothing here checks them for null.
        /// </summary>
        public ElevChangedPartsAssayNoteService(IRepository<elev_changed_parts_assay_note_detail> elevChangedPartsAssayNoteDetailRepository,
                                                IRepository<elev_changed_parts_assay_note> elevChangedPartsAssayNoteRepository)
        {
            _elevChangedPartsAssayNoteDetailRepository = elevChangedPartsAssayNoteDetailRepository;
            _elevChangedPartsAssayNoteRepository = elevChangedPartsAssayNoteRepository;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Deletes a elevChangedPartsAssayNote
        /// </summary>
        /// <param name="elevChangedPartsAssayNote">The elevChangedPartsAssayNote</param>
        public virtual async Task DeleteElevChangedPartsAssayNoteAsync(elev_changed_parts_assay_note elevChangedPartsAssayNote)
        {
            await _elevChangedPartsAssayNoteRepository.DeleteAsync(elevChangedPartsAssayNote);
        }
        public virtual async Task DeleteElevChangedPartsAssayNoteDetailAsync(elev_changed_parts_assay_note_detail elevChangedPartsAssayNoteDetail)
        {
            await _elevChangedPartsAssayNoteDetailRepository.DeleteAsync(elevChangedPartsAssayNoteDetail);
        }
        /// <summary>
        /// Gets all elevChangedPartsAssayNotes
        /// </summary>
        /// <param name="searchText">Search text searches the note text</param>
        public virtual async Task<IPagedList<elev_changed_parts_assay_note>> GetAllElevChangedPartsAssayNotesAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // Starts from the whole note table as an unexecuted query; the filter and sort below
            // are added to it and run together when the page is fetched.
            var query = _elevChangedPartsAssayNoteRepository.Table;

            // A null or empty searchText adds no filter, so every note is listed; otherwise only
            // notes whose Note contains the text as a substring are kept, and a note with a null
            // Note never matches.
            if (!string.IsNullOrEmpty(searchText))
                query = query.Where(x => (x.Note != null && x.Note.Contains(searchText))
                );

            // Highest Id first; sorting on the unique Id also gives paging a fixed order, so
            // consecutive pages do not overlap.
            query = query.OrderByDescending(x => x.Id);

            // pageIndex is zero-based: with pageIndex 2 and pageSize 10 the page holds the 21st to
            // 30th matching notes in that order, and the default pageSize of int.MaxValue returns
            // every match on one page.
            return await query.ToPagedListAsync(pageIndex, pageSize);
        }

        /// <summary>
        /// Gets a elevChangedPartsAssayNote
        /// </summary>
        /// <param name="elevChangedPartsAssayNoteId">The elevChangedPartsAssayNote identifier</param>
        /// <returns>A task that represents the asynchronous operation. The task result contains the elev_changed_parts_assay_note</returns>
        public virtual async Task<elev_changed_parts_assay_note> GetElevChangedPartsAssayNoteByIdAsync(int elevChangedPartsAssayNoteId)
        {
            // Returns whatever the repository lookup yields; no check is made here that the note
            // exists.
            return await _elevChangedPartsAssayNoteRepository.GetByIdAsync(elevChangedPartsAssayNoteId);
        }
        public virtual async Task<elev_changed_parts_assay_note_detail> GetElevChangedPartsAssayNoteDetailByIdAsync(int elevChangedPartsAssayNoteDetailId)
        {
            return await _elevChangedPartsAssayNoteDetailRepository.GetByIdAsync(elevChangedPartsAssayNoteDetailId);
        }

        /// <summary>
        /// Inserts a elevChangedPartsAssayNote
        /// </summary>
        /// <param name="elevChangedPartsAssayNote">The elevChangedPartsAssayNote</param>
        public virtual async Task InsertElevChangedPartsAssayNoteAsync(elev_changed_parts_assay_note elevChangedPartsAssayNote)
        {
            await _elevChangedPartsAssayNoteRepository.InsertAsync(elevChangedPartsAssayNote);
        }
        public virtual async Task InsertElevChangedPartsAssayNoteDetailAsync(elev_changed_parts_assay_note_detail elevChangedPartsAssayNoteDetail)
        {
            await _elevChangedPartsAssayNoteDetailRepository.InsertAsync(elevChangedPartsAssayNoteDetail);
        }

        /// <summary>
        /// Updates the elevChangedPartsAssayNote
        /// </summary>
        /// <param name="elevChangedPartsAssayNote">The elevChangedPartsAssayNote</param>
        public virtual async Task UpdateElevChangedPartsAssayNoteAsync(elev_changed_parts_assay_note elevChangedPartsAssayNote)
        {
            await _elevChangedPartsAssayNoteRepository.UpdateAsync(elevChangedPartsAssayNote);
        }
        public virtual async Task UpdateElevChangedPartsAssayNoteDetailAsync(elev_changed_parts_assay_note_detail elevChangedPartsAssayNoteDetail)
        {
            await _elevChangedPartsAssayNoteDetailRepository.UpdateAsync(elevChangedPartsAssayNoteDetail);
        }

        /// <summary>
        /// These four aliases forward to the note methods; because the targets are virtual,
        /// overriding InsertElevChangedPartsAssayNoteAsync, for example, also changes what
        /// InsertAsync does.
        /// </summary>
        public virtual Task<elev_changed_parts_assay_note> GetByIdAsync(int id) => GetElevChangedPartsAssayNoteByIdAsync(id);

        public virtual Task InsertAsync(elev_changed_parts_assay_note elevChangedPartsAssayNote) => InsertElevChangedPartsAssayNoteAsync(elevChangedPartsAssayNote);

        public virtual Task UpdateAsync(elev_changed_parts_assay_note elevChangedPartsAssayNote) => UpdateElevChangedPartsAssayNoteAsync(elevChangedPartsAssayNote);

        public virtual Task DeleteAsync(elev_changed_parts_assay_note elevChangedPartsAssayNote) => DeleteElevChangedPartsAssayNoteAsync(elevChangedPartsAssayNote);

        #endregion
    }
}
