/*
 * Manages elev_changed_parts_assay_note_detail rows in the same way as the assay detail service:
 * every command and query goes through one repository held in a readonly field set by the
 * constructor. Bulk deletion looks up a note's children by ElevChangedPartsAssayNoteId and removes
 * them one by one through the single-row delete. A second set of short-named members,
 * GetByIdAsync, InsertAsync, UpdateAsync and DeleteAsync, forwards to the long-named methods, so
 * both names reach the same repository call.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Services;
using Nop.Services.Common;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    public class ElevChangedPartsAssayNoteDetailService : IElevChangedPartsAssayNoteDetailService
    {
        #region Commands

        public virtual async Task InsertElevChangedPartsAssayNoteDetailAsync(elev_changed_parts_assay_note_detail elevChangedPartsAssayNoteDetail)
        {
            await _elevChangedPartsAssayDetailRepository.InsertAsync(elevChangedPartsAssayNoteDetail);
        }

        public virtual async Task UpdateElevChangedPartsAssayNoteDetailAsync(elev_changed_parts_assay_note_detail elevChangedPartsAssayNoteDetail)
        {
            await _elevChangedPartsAssayDetailRepository.UpdateAsync(elevChangedPartsAssayNoteDetail);
        }

        public virtual async Task DeleteElevChangedPartsAssayNoteDetailAsync(elev_changed_parts_assay_note_detail elevChangedPartsAssayNoteDetail)
        {
             await _elevChangedPartsAssayDetailRepository.DeleteAsync(elevChangedPartsAssayNoteDetail);
        }

        /// <summary>
        /// Deletes each note detail row whose ElevChangedPartsAssayNoteId matches, awaiting one
        /// repository delete per row in descending Id order. An id with no children leaves the
        /// table untouched.
        /// </summary>
        public virtual async Task DeleteElevChangedPartsAssayNoteDetailsAsync(int elevChangedPartsAssayNote)
        {
            var elevDetails = await GetElevChangedPartsAssayNoteDetailsByElevChangedPartsAssayNoteIdAsync(elevChangedPartsAssayNote);
            if (elevDetails.Count > 0)
            {
                foreach (var t in elevDetails)                
                    await DeleteElevChangedPartsAssayNoteDetailAsync(t);

            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Repository of note detail rows, set once in the constructor and used by every command
        /// and query here.
        /// </summary>
        private readonly IRepository<elev_changed_parts_assay_note_detail> _elevChangedPartsAssayDetailRepository;

        #endregion
        #region Ctor

        public ElevChangedPartsAssayNoteDetailService(
                                       IRepository<elev_changed_parts_assay_note_detail> elevChangedPartsAssayDetailRepository
                                       )
        {
            _elevChangedPartsAssayDetailRepository = elevChangedPartsAssayDetailRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns all note detail rows, unfiltered and unpaged, sorted by ascending Id.
        /// </summary>
        public virtual async Task<IList<elev_changed_parts_assay_note_detail>> GetElevChangedPartsAssayNoteDetailsAsync()
        {
            var query = (from c in _elevChangedPartsAssayDetailRepository.Table
                         orderby c.Id
                         select c);
            return await query.ToListAsync();
        }

        /// <summary>
        /// Filters on the note key and sorts by descending Id, so the newest rows come first and
        /// the bulk delete removes them in that order.
        /// </summary>
        public virtual async Task<IList<elev_changed_parts_assay_note_detail>> GetElevChangedPartsAssayNoteDetailsByElevChangedPartsAssayNoteIdAsync(int elevChangedPartsAssayNoteId)
        {
            var query = (from c in _elevChangedPartsAssayDetailRepository.Table
                         where c.ElevChangedPartsAssayNoteId == elevChangedPartsAssayNoteId
                         orderby c.Id descending
                         select c);

            return await query.ToListAsync();
        }

        /// <summary>
        /// No null check is made here; whatever the repository returns is passed back.
        /// </summary>
        public virtual async Task<elev_changed_parts_assay_note_detail> GetElevChangedPartsAssayNoteDetailByIdAsync(int elevChangedPartsAssayNoteDetailId)
        {
            var elevChangedPartsAssayNoteDetail = await
                _elevChangedPartsAssayDetailRepository.GetByIdAsync(elevChangedPartsAssayNoteDetailId);
            return elevChangedPartsAssayNoteDetail;
        }

        /// <summary>
        /// Returns the long-named method's task directly without awaiting it, so the result and any
        /// exception come from that same call.
        /// </summary>
        public virtual Task<elev_changed_parts_assay_note_detail> GetByIdAsync(int id) => GetElevChangedPartsAssayNoteDetailByIdAsync(id);

        /// <summary>
        /// Forwards to the long-named insert in the same way as GetByIdAsync.
        /// </summary>
        public virtual Task InsertAsync(elev_changed_parts_assay_note_detail elevChangedPartsAssayNoteDetail) => InsertElevChangedPartsAssayNoteDetailAsync(elevChangedPartsAssayNoteDetail);

        /// <summary>
        /// Forwards to the long-named update, which calls the repository's UpdateAsync.
        /// </summary>
        public virtual Task UpdateAsync(elev_changed_parts_assay_note_detail elevChangedPartsAssayNoteDetail) => UpdateElevChangedPartsAssayNoteDetailAsync(elevChangedPartsAssayNoteDetail);

        /// <summary>
        /// Forwards to the single-row delete, the same method the bulk delete calls for each child.
        /// </summary>
        public virtual Task DeleteAsync(elev_changed_parts_assay_note_detail elevChangedPartsAssayNoteDetail) => DeleteElevChangedPartsAssayNoteDetailAsync(elevChangedPartsAssayNoteDetail);

        #endregion

    }
}
