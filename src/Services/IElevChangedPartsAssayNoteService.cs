/*
 * Declares persistence for elev_changed_parts_assay_note records and, in the same interface, CRUD
 * for their elev_changed_parts_assay_note_detail rows. It also declares GetByIdAsync, InsertAsync,
 * UpdateAsync and DeleteAsync, which take the same argument types as the longer-named note
 * methods, so an implementer has two entry points per operation to keep consistent.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services;

/// <summary>
/// ElevChangedPartsAssayNote service interface
/// </summary>
public interface IElevChangedPartsAssayNoteService
{
    Task InsertElevChangedPartsAssayNoteAsync(elev_changed_parts_assay_note elevChangedPartsAssayNote);
    Task UpdateElevChangedPartsAssayNoteAsync(elev_changed_parts_assay_note elevChangedPartsAssayNote);
    Task DeleteElevChangedPartsAssayNoteAsync(elev_changed_parts_assay_note elevChangedPartsAssayNote);
    Task<elev_changed_parts_assay_note> GetElevChangedPartsAssayNoteByIdAsync(int elevChangedPartsAssayNoteId);
    /// <summary>
    /// Only searchText filters; pageIndex 0 and pageSize int.MaxValue are the paging defaults.
    /// </summary>
    Task<IPagedList<elev_changed_parts_assay_note>> GetAllElevChangedPartsAssayNotesAsync(string searchText = null,
    int pageIndex = 0, int pageSize = int.MaxValue);

    /// <summary>
    /// These detail members carry the same signatures as in
    /// IElevChangedPartsAssayNoteDetailService, so a class implementing both interfaces can cover
    /// each pair with one method.
    /// </summary>
    Task InsertElevChangedPartsAssayNoteDetailAsync(elev_changed_parts_assay_note_detail elevChangedPartsAssayNoteDetail);
    Task UpdateElevChangedPartsAssayNoteDetailAsync(elev_changed_parts_assay_note_detail elevChangedPartsAssayNoteDetail);
    Task DeleteElevChangedPartsAssayNoteDetailAsync(elev_changed_parts_assay_note_detail elevChangedPartsAssayNoteDetail);
    Task<elev_changed_parts_assay_note_detail> GetElevChangedPartsAssayNoteDetailByIdAsync(int elevChangedPartsAssayNoteDetailId);

    /// <summary>
    /// The short forms of the changed parts assay note CRUD methods above, as the controllers call them
    /// </summary>
    Task<elev_changed_parts_assay_note> GetByIdAsync(int id);
    Task InsertAsync(elev_changed_parts_assay_note elevChangedPartsAssayNote);
    Task UpdateAsync(elev_changed_parts_assay_note elevChangedPartsAssayNote);
    Task DeleteAsync(elev_changed_parts_assay_note elevChangedPartsAssayNote);
}
