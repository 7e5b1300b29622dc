using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services;

/// <summary>
/// Handles note detail rows apart from their parent note. IElevChangedPartsAssayNoteService
/// declares the same four detail operations.
/// </summary>
public interface IElevChangedPartsAssayNoteDetailService
{
    Task DeleteElevChangedPartsAssayNoteDetailAsync(elev_changed_parts_assay_note_detail aWorkDetail);

    /// <summary>
    /// Deletes elevChangedPartsAssayNote details
    /// </summary>
    /// <param name="elevChangedPartsAssayNote">ElevChangedPartsAssayNote identifier</param>
    Task DeleteElevChangedPartsAssayNoteDetailsAsync(int elevChangedPartsAssayNote);

    Task<elev_changed_parts_assay_note_detail> GetElevChangedPartsAssayNoteDetailByIdAsync(int elevChangedPartsAssayNoteDetailId);

    /// <summary>
    /// Gets elevChangedPartsAssayNote details
    /// </summary>
    /// <param name="elevChangedPartsAssayNoteId">ElevChangedPartsAssayNote identifier</param>
    /// <returns>elevChangedPartsAssayNote details</returns>
    Task<IList<elev_changed_parts_assay_note_detail>> GetElevChangedPartsAssayNoteDetailsByElevChangedPartsAssayNoteIdAsync(int elevChangedPartsAssayNoteId);

    /// <summary>
    /// Returns every note detail row with no filter and no paging.
    /// </summary>
    Task<IList<elev_changed_parts_assay_note_detail>> GetElevChangedPartsAssayNoteDetailsAsync();

    Task InsertElevChangedPartsAssayNoteDetailAsync(elev_changed_parts_assay_note_detail aWorkDetail);

    Task UpdateElevChangedPartsAssayNoteDetailAsync(elev_changed_parts_assay_note_detail aWorkDetail);

    /// <summary>
    /// The short forms of the changed parts assay note detail CRUD methods above, as the controllers call them
    /// </summary>
    Task<elev_changed_parts_assay_note_detail> GetByIdAsync(int id);
    Task InsertAsync(elev_changed_parts_assay_note_detail elevChangedPartsAssayNoteDetail);
    Task UpdateAsync(elev_changed_parts_assay_note_detail elevChangedPartsAssayNoteDetail);
    Task DeleteAsync(elev_changed_parts_assay_note_detail elevChangedPartsAssayNoteDetail);
}
