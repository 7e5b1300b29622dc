using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Web.Framework.Models.Extensions;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Localization;
using Nop.Web.Framework.Factories;

namespace Nop.Plugin.FenriNia.Eevator.Factories;

public partial class ElevChangedPartsAssayNoteModelFactory : IElevChangedPartsAssayNoteModelFactory
{
    #region Fields

    private readonly IElevChangedPartsAssayNoteDetailService _elevChangedPartsAssayNoteDetailService;
    private readonly IElevChangedPartsAssayNoteService _elevChangedPartsAssayNoteService;
    private readonly IElevChangedPartsAssayService _elevChangedPartsAssayService;
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedModelFactory _localizedModelFactory;

    #endregion

    #region Ctor

    public ElevChangedPartsAssayNoteModelFactory(IElevChangedPartsAssayNoteDetailService elevChangedPartsAssayNoteDetailService,
                                                 IElevChangedPartsAssayNoteService elevChangedPartsAssayNoteService,
                                                 IElevChangedPartsAssayService elevChangedPartsAssayService,
                                                 ILocalizationService localizationService,
                                                 ILocalizedModelFactory localizedModelFactory)
    {
        _elevChangedPartsAssayNoteDetailService = elevChangedPartsAssayNoteDetailService;
        _elevChangedPartsAssayNoteService = elevChangedPartsAssayNoteService;
        _elevChangedPartsAssayService = elevChangedPartsAssayService;
        _localizationService = localizationService;
        _localizedModelFactory = localizedModelFactory;
    }

    #endregion



    #region Methods


    /// <summary>
    /// Points the detail grid at its parent note and sets the normal grid page size. The popup size
    /// used by the note search is not applied here.
    /// </summary>
    protected virtual ElevChangedPartsAssayNoteDetailSearchModel PrepareElevChangedPartsAssayNoteDetailSearchModel(ElevChangedPartsAssayNoteDetailSearchModel searchModel, elev_changed_parts_assay_note elevChangedPartsAssayNote)
    {
        searchModel.ElevChangedPartsAssayNoteId = elevChangedPartsAssayNote.Id;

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
        IPagedList<elev_changed_parts_assay_note> elevChangedPartsAssayNotes = await _elevChangedPartsAssayNoteService.GetAllElevChangedPartsAssayNotesAsync(
            pageIndex: searchModel.Page - 1,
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
        // A posted model is kept as it is after a failed save, so the user's input is not
        // overwritten by stored values; a new note (no entity) keeps the model it was given.
        model ??= elevChangedPartsAssayNote.ToModel<ElevChangedPartsAssayNoteModel>();

        //define localized model configuration action
        Func<ElevChangedPartsAssayNoteLocalizedModel, int, Task> localizedModelConfiguration = async (locale, languageId) =>
        {
            //fill in model values from the entity
            // The trailing false arguments stop a fallback to the default language, so an empty
            // translation stays empty and is not shown as the base text.
            if (elevChangedPartsAssayNote != null)
                locale.Note = await _localizationService.GetLocalizedAsync(elevChangedPartsAssayNote, entity => entity.Note, languageId, false, false);
        };

        //set localized models
        if (!excludeProperties)
        {
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
        }

        // The note's one dropdown: the assay it belongs to.
        foreach (var assay in await _elevChangedPartsAssayService.GetAllElevChangedPartsAssaysAsync())
            model.AvailableElevChangedPartsAssays.Add(new SelectListItem(assay.Title, assay.Id.ToString(), assay.Id == model.ElevChangedPartsAssayId));

        // The embedded detail grid is tied to this note so that a new detail line added from the
        // edit page saves under the right parent.
        if (elevChangedPartsAssayNote != null)
            model.ElevChangedPartsAssayNoteDetailSearchModel = PrepareElevChangedPartsAssayNoteDetailSearchModel(model.ElevChangedPartsAssayNoteDetailSearchModel, elevChangedPartsAssayNote);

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
        IPagedList<elev_changed_parts_assay_note_detail> elevChangedPartsAssayNoteDetails = (await _elevChangedPartsAssayNoteDetailService.GetElevChangedPartsAssayNoteDetailsByElevChangedPartsAssayNoteIdAsync(
            elevChangedPartsAssayNote.Id)).ToPagedList(searchModel);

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
                locale.Note = await _localizationService.GetLocalizedAsync(elevChangedPartsAssayNoteDetail, entity => entity.Note, languageId, false, false);
            };
        }

        // Reached only when both the model and the detail are null, which means a new detail line
        // under this note.
        if (model is null)
        {
            model = new ElevChangedPartsAssayNoteDetailModel()
            {
                ElevChangedPartsAssayNoteId = elevChangedPartsAssayNote.Id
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
