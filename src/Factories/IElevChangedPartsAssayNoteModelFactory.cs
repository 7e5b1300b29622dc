using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elevChangedPartsAssayNote model factory
    /// </summary>
    public partial interface IElevChangedPartsAssayNoteModelFactory
    {
        /// <summary>
        /// Prepare elevChangedPartsAssayNote search model
        /// </summary>
        /// <param name="searchModel">elevChangedPartsAssayNote search model</param>
        /// <returns>elevChangedPartsAssayNote search model</returns>
        Task<ElevChangedPartsAssayNoteSearchModel> PrepareElevChangedPartsAssayNoteSearchModelAsync(ElevChangedPartsAssayNoteSearchModel searchModel);

        /// <summary>
        /// Prepare paged elevChangedPartsAssayNote list model
        /// </summary>
        /// <param name="searchModel">elevChangedPartsAssayNote search model</param>
        /// <returns>elevChangedPartsAssayNote list model</returns>
        Task<ElevChangedPartsAssayNoteListModel> PrepareElevChangedPartsAssayNoteListModelAsync(ElevChangedPartsAssayNoteSearchModel searchModel);

        /// <summary>
        /// Prepare elevChangedPartsAssayNote model
        /// </summary>
        /// <param name="model">elevChangedPartsAssayNote model</param>
        /// <param name="elevChangedPartsAssayNote">elevChangedPartsAssayNote</param>
        /// <returns>elevChangedPartsAssayNote model</returns>
        Task<ElevChangedPartsAssayNoteModel> PrepareElevChangedPartsAssayNoteModelAsync(ElevChangedPartsAssayNoteModel model, elev_changed_parts_assay_note elevChangedPartsAssayNote, bool excludeProperties = false);

        /// <summary>
        /// Lists the detail rows belonging to the given changed-parts note, paged and filtered by
        /// the detail search model; the parent note entity is supplied by the caller.
        /// </summary>
        Task<ElevChangedPartsAssayNoteDetailListModel> PrepareElevChangedPartsAssayNoteDetailListModelAsync(
        ElevChangedPartsAssayNoteDetailSearchModel searchModel,
        elev_changed_parts_assay_note elevChangedPartsAssayNote);

        /// <summary>
        /// Prepares the edit model for one detail row of a changed-parts note; the parent note and
        /// the row are passed separately, and excludeProperties follows the same pattern as the
        /// parent model method.
        /// </summary>
        Task<ElevChangedPartsAssayNoteDetailModel> PrepareElevChangedPartsAssayNoteDetailModelAsync(
        ElevChangedPartsAssayNoteDetailModel model,
        elev_changed_parts_assay_note elevChangedPartsAssayNote,
        elev_changed_parts_assay_note_detail elevChangedPartsAssayNoteDetail,
        bool excludeProperties = false);

    }
}
