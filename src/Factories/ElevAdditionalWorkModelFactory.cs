/*
 * Builds the admin view models for additional works and their detail lines: paged grid lists, and
 * single edit models that carry per-language names. Entities come from the two work services and
 * are converted with ToModel mapping. The service results for each grid are paged by the search
 * model's page settings. Preparing a work's edit model also sets its nested detail search model to
 * that work's Id, which the detail grid then uses to fetch only that work's lines. Localized names
 * are filled only when an entity is given and properties are not excluded.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Localization;
using Nop.Services.Seo;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Plugin.FenriNia.Eevator.Services;

namespace Nop.Plugin.FenriNia.Eevator.Factories;

public partial class ElevAdditionalWorkModelFactory : IElevAdditionalWorkModelFactory {
    #region Fields

    private readonly IElevAdditionalWorkDetailService _elevAdditionalWorkDetailService;
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedModelFactory _localizedModelFactory;
    private readonly IElevAdditionalWorkService _elevAdditionalWorkService;

    #endregion

    #region Ctor

    public ElevAdditionalWorkModelFactory(IElevAdditionalWorkDetailService elevAdditionalWorkDetailService,
                                          ILocalizationService localizationService,
                                          ILocalizedModelFactory localizedModelFactory,
                                          IElevAdditionalWorkService elevAdditionalWorkService)
    {
        _elevAdditionalWorkDetailService = elevAdditionalWorkDetailService;
        _localizationService = localizationService;
        _localizedModelFactory = localizedModelFactory;
        _elevAdditionalWorkService = elevAdditionalWorkService;
    }

    #endregion

    /// <summary>
    /// The list search has no filters to fill; only the grid page size is set.
    /// </summary>
    public virtual Task<ElevAdditionalWorkSearchModel> PrepareElevAdditionalWorkSearchModelAsync(ElevAdditionalWorkSearchModel searchModel) {
        searchModel.SetGridPageSize();
        return Task.FromResult(searchModel);
    }

    /// <summary>
    /// The detail grid of an additional work lists only that work's lines.
    /// </summary>
    protected virtual ElevAdditionalWorkDetailSearchModel PrepareElevAdditionalWorkDetailSearchModel(ElevAdditionalWorkDetailSearchModel searchModel, elev_additional_work elevAdditionalWork) {
        searchModel.ElevAdditionalWorkId = elevAdditionalWork.Id;
        searchModel.SetGridPageSize();
        return searchModel;
    }

    public virtual async Task<ElevAdditionalWorkListModel> PrepareElevAdditionalWorkListModelAsync(ElevAdditionalWorkSearchModel searchModel) {
        // The service result is cut to one page by the search model's page and page size; for
        // example, page 2 with size 15 keeps items 16 to 30.
        var elevAdditionalWorks = (await _elevAdditionalWorkService.GetAllElevAdditionalWorksAsync()).ToPagedList(searchModel);


        // PrepareToGridAsync takes the paged list for its totals and calls this lambda to turn
        // each row into a model; only the mapped fields are filled.
        var model = await new ElevAdditionalWorkListModel().PrepareToGridAsync(searchModel, elevAdditionalWorks, () => {
            return elevAdditionalWorks.SelectAwait(async elevAdditionalWork => {
                var campusModel = elevAdditionalWork.ToModel<ElevAdditionalWorkModel>();
                return campusModel;
            });
        });
        return model;
    }


    /// <summary>
    /// With a null entity, the given model is returned unchanged and no Locales are set; if the
    /// model is also null, null is returned.
    /// </summary>
    public virtual async Task<ElevAdditionalWorkModel> PrepareElevAdditionalWorkModelAsync(ElevAdditionalWorkModel model, elev_additional_work elevAdditionalWork, bool excludeProperties = false) {
        Func<ElevAdditionalWorkLocalizedModel, int, Task> localizedModelConfiguration = null;

        // A model the caller already passed in is kept and not overwritten from the entity, so
        // posted form values survive being shown again.
        if (elevAdditionalWork != null) {
            //fill in model values from the entity
            model ??= elevAdditionalWork.ToModel<ElevAdditionalWorkModel>();

            //prepare nested search model
            PrepareElevAdditionalWorkDetailSearchModel(model.ElevAdditionalWorkDetailSearchModel, elevAdditionalWork);

            //define localized model configuration action
            localizedModelConfiguration = async (locale, languageId) => {
                // With returnDefaultValue false, a language that has no stored localization gets
                // no fallback to the entity's own Name.
                locale.Name = await _localizationService.GetLocalizedAsync(elevAdditionalWork, entity => entity.Name, languageId, false, false);
            };
        }


        // Setting excludeProperties to true leaves Locales as the caller supplied them.
        if (!excludeProperties) {
            if (elevAdditionalWork != null)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
        }

        return model;
    }


    /// <summary>
    /// A null work falls back to Id 0, so the lines are looked up for work Id 0.
    /// </summary>
    public virtual async Task<ElevAdditionalWorkDetailListModel> PrepareElevAdditionalWorkDetailListModelAsync(ElevAdditionalWorkDetailSearchModel searchModel, elev_additional_work elevAdditionalWork) {
        var elevAdditionalWorkDetails = (await _elevAdditionalWorkDetailService.GetElevAdditionalWorkDetailsByElevAdditionalWorkIdAsync(
            elevAdditionalWork?.Id ?? 0)).ToPagedList(searchModel);

        // Same grid pattern as the work list: the page supplies the totals, and each detail line
        // is mapped on its own.
        var model = await new ElevAdditionalWorkDetailListModel().PrepareToGridAsync(searchModel, elevAdditionalWorkDetails,
            () => {
                return elevAdditionalWorkDetails.SelectAwait(async elevAdditionalWorkDetail => {
                    var campusModel = elevAdditionalWorkDetail.ToModel<ElevAdditionalWorkDetailModel>();
                    
                    return campusModel;
                });
            });

        return model;
    }

    public virtual async Task<ElevAdditionalWorkDetailModel> PrepareElevAdditionalWorkDetailModelAsync(ElevAdditionalWorkDetailModel model, elev_additional_work elevAdditionalWork,
        elev_additionalwork_detail elevAdditionalWorkDetail = null, bool excludeProperties = false) {
        Func<ElevAdditionalWorkDetailLocalizedModel, int, Task> localizedModelConfiguration = null;

        // Follows the work model's rules: an existing model is kept, and a null detail leaves the
        // model and its Locales untouched.
        if (elevAdditionalWorkDetail != null) {
            //fill in model values from the entity
            model ??= elevAdditionalWorkDetail
                .ToModel<ElevAdditionalWorkDetailModel>();


            //define localized model configuration action
            localizedModelConfiguration = async (locale, languageId) => {
                // Passing false for returnDefaultValue leaves a language's name without a fallback
                // to the detail's own Name when no localization is stored.
                locale.Name = await _localizationService.GetLocalizedAsync(elevAdditionalWorkDetail, entity => entity.Name,
                    languageId, false, false);
            };
        }

        if (!excludeProperties) {
            if (elevAdditionalWorkDetail != null)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(
                    localizedModelConfiguration);
        }

        // Returns null when both the model and the detail are null.
        return model;
    }
}
