using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Eevator.Factories;

public partial class ElevChangedPartsAssayNoteModelFactory : IElevChangedPartsAssayNoteModelFactory
{


    #region Methods


    /// <summary>
    /// Points the detail grid at its parent note and sets the normal grid page size. The popup size
    /// used by the note search is not applied here.
    /// </summary>
    protected virtual ElevChangedPartsAssayNoteDetailSearchModel PrepareElevChangedPartsAssayNoteDetailSearchModel(ElevChangedPartsAssayNoteDetailSearchModel searchModel, elev_changed_parts_assay_note elevChangedPartsAssayNote)
    {
        searchModel.elev_changed_parts_assay_note_id = elevChangedPartsAssayNote.id;

        //set default search page size
        searchModel.SetGridPageSize();

        return searchModel;
    }

    /// <summary>
    /// Prepare elevChangedPartsAssayNote search model
    /// </summary>
    /// <param name="searchModel">elevChangedPartsAssayNote search model</param>
    /// <returns>elevChangedPartsAssayNote search model</returns>
    public virtual Task<ElevChangedPartsAssayNoteSearchModel> PrepareElevChangedPartsAssayNoteSearchModelAsync(ElevChangedPartsAssayNoteSearchModel searchModel)
    {
        //prepare page parameters
        searchModel.SetPopupGridPageSize();

        return Task.FromResult(searchModel);
    }

    /// <summary>
    /// Prepare paged elevChangedPartsAssayNote list model
    /// </summary>
    /// <param name="searchModel">elevChangedPartsAssayNote search model</param>
    /// <returns>elevChangedPartsAssayNote list model</returns>
    public virtual async Task<ElevChangedPartsAssayNoteListModel> PrepareElevChangedPartsAssayNoteListModelAsync(ElevChangedPartsAssayNoteSearchModel searchModel)
    {
        ArgumentNullException.ThrowIfNull(searchModel);

        // The grid sends a 1-based page number and the service takes a 0-based index, so page 1 is
        // sent as 0. The service does the paging, so only one page of notes is loaded.
        IPagedList<elev_changed_parts_assay_note> elevChangedPartsAssayNotes = await _elevChangedPartsAssayNoteService.SearchElevChangedPartsAssayNotesAsync(
            active: searchModel.SearchActive,
            id: searchModel.Id,
            page: searchModel.Page - 1,
            pageSize: searchModel.PageSize);

        // The row projection runs inside PrepareToGrid, and the paging totals come from the paged
        // list, not from the rows.
        var model = new ElevChangedPartsAssayNoteListModel().PrepareToGrid(searchModel, elevChangedPartsAssayNotes, () =>
        {
            return elevChangedPartsAssayNotes.Select(elevChangedPartsAssayNote =>
            {
                //fill in model values from the entity
                var elevChangedPartsAssayNoteModel = elevChangedPartsAssayNote.ToModel<ElevChangedPartsAssayNoteModel>();

                return elevChangedPartsAssayNoteModel;
            });
        });

        return model;
    }

    /// <summary>
    /// Prepare elevChangedPartsAssayNote model
    /// </summary>
    /// <param name="model">elevChangedPartsAssayNote model</param>
    /// <param name="elevChangedPartsAssayNote">elevChangedPartsAssayNote</param>
    /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
    /// <returns>elevChangedPartsAssayNote model</returns>
    public virtual async Task<ElevChangedPartsAssayNoteModel> PrepareElevChangedPartsAssayNoteModelAsync(ElevChangedPartsAssayNoteModel model, elev_changed_parts_assay_note elevChangedPartsAssayNote, bool excludeProperties = false)
    {
        // The entity must exist even when a posted model is passed in, because the locales, the
        // language data and the detail parent id are all read from it.
        ArgumentNullException.ThrowIfNull(elevChangedPartsAssayNote);
        // A posted model is kept as it is after a failed save, so the user's input is not
        // overwritten by stored values.
        model ??= elevChangedPartsAssayNote.ToModel<ElevChangedPartsAssayNoteModel>();

        //define localized model configuration action
        Func<ElevChangedPartsAssayNoteLocalizedModel, int, Task> localizedModelConfiguration = async (locale, languageId) =>
        {
            //fill in model values from the entity
            locale.custom_string = await _localizationService.GetLocalizedAsync(elevChangedPartsAssayNote, entity => entity.custom_string, languageId, false, false);
            // The trailing false arguments stop a fallback to the default language, so an empty
            // translation stays empty and is not shown as the base text.
            locale.label = await _localizationService.GetLocalizedAsync(elevChangedPartsAssayNote, entity => entity.label, languageId, false, false);
            locale.error_message = await _localizationService.GetLocalizedAsync(elevChangedPartsAssayNote, entity => entity.error_message, languageId, false, false);
        };

        // Language data is filled even when excludeProperties is true; only the per-language
        // locale list is skipped.
        ElevAdminModelFactory.PrepareLanguage(model, elevChangedPartsAssayNote);
        //set localized models
        if (!excludeProperties)
        {
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
        }

        // Passing null means no status is preselected from this model's value.
        await _elevAdminModelFactory.PrepareStatusAsync(model.status_list, null);

        // The embedded detail model is tied to this note so that a new detail line added from the
        // edit page saves under the right parent.
        model.changed_parts_assay_note_detail.elev_changed_parts_assay_note_id = elevChangedPartsAssayNote.id;

        return model;
    }



    /// <summary>
    /// Prepare elevChangedPartsAssayNoteDetail list model
    /// </summary>
    /// <param name="searchModel">elevChangedPartsAssayNoteDetail search model</param>
    /// <returns>elevChangedPartsAssayNoteDetail list model</returns>
    public virtual async Task<ElevChangedPartsAssayNoteDetailListModel> PrepareElevChangedPartsAssayNoteDetailListModelAsync(ElevChangedPartsAssayNoteDetailSearchModel searchModel, elev_changed_parts_assay_note elevChangedPartsAssayNote)
    {
        ArgumentNullException.ThrowIfNull(searchModel);

        // Details are loaded without paging arguments and paged in memory with ToPagedList, so
        // every detail of the note is read before one page is cut from it.
        IPagedList<elev_changed_parts_assay_note_detail> elevChangedPartsAssayNoteDetails = (await _elevChangedPartsAssayNoteDetailService.SearchElevChangedPartsAssayNoteDetailsAsync(
            active: searchModel.SearchActive,
            id: searchModel.Id,
            elevChangedPartsAssayNote: elevChangedPartsAssayNote.id)).ToPagedList(searchModel);

        var model = new ElevChangedPartsAssayNoteDetailListModel().PrepareToGrid(searchModel, elevChangedPartsAssayNoteDetails, () =>
        {
            return elevChangedPartsAssayNoteDetails.Select(elevChangedPartsAssayNoteDetail =>
            {
                //fill in model values from the entity
                var elevChangedPartsAssayNoteDetailModel = elevChangedPartsAssayNoteDetail.ToModel<ElevChangedPartsAssayNoteDetailModel>();

                return elevChangedPartsAssayNoteDetailModel;
            });
        });

        return model;
    }

    /// <summary>
    /// Prepare elevChangedPartsAssayNoteDetail model
    /// </summary>
    /// <param name="model">elevChangedPartsAssayNoteDetail model</param>
    /// <param name="elevChangedPartsAssayNote">elevChangedPartsAssayNote</param>
    /// <param name="elevChangedPartsAssayNoteDetail">elevChangedPartsAssayNoteDetail</param>
    /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
    /// <returns>elevChangedPartsAssayNoteDetail model</returns>
    public virtual async Task<ElevChangedPartsAssayNoteDetailModel> PrepareElevChangedPartsAssayNoteDetailModelAsync(ElevChangedPartsAssayNoteDetailModel model, elev_changed_parts_assay_note elevChangedPartsAssayNote,
        elev_changed_parts_assay_note_detail elevChangedPartsAssayNoteDetail, bool excludeProperties = false)
    {
        // The note is needed because a new detail model takes its parent id from it.
        ArgumentNullException.ThrowIfNull(elevChangedPartsAssayNote);

        //define localized model configuration action
        Func<ElevChangedPartsAssayNoteDetailLocalizedModel, int, Task> localizedModelConfiguration = null;

        // Localized values exist only for a stored detail. For a new one the configuration stays
        // null, so the locale list has entries without stored texts.
        if (elevChangedPartsAssayNoteDetail is not null)
        {
            //fill in model values from the entity
            model ??= elevChangedPartsAssayNoteDetail.ToModel<ElevChangedPartsAssayNoteDetailModel>();

            localizedModelConfiguration = async (locale, languageId) =>
            {
                locale.custom_string = await _localizationService.GetLocalizedAsync(elevChangedPartsAssayNoteDetail, entity => entity.custom_string, languageId, false, false);
            };
        }

        // Reached only when both the model and the detail are null, which means a new detail line
        // under this note.
        if (model is null)
        {
            model = new ElevChangedPartsAssayNoteDetailModel()
            {
                elev_changed_parts_assay_note_id = elevChangedPartsAssayNote.id
            };
        }

        //set localized models
        if (!excludeProperties)
        {
            // A null configuration is passed on when there is no stored detail.
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
        }

        return model;
    }

    #endregion
}
