using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Localization;
using Nop.Services.Seo;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Eevator.Factories;

public partial class ElevAdditionalWorkModelFactory : IElevAdditionalWorkModelFactory {
    /// <summary>
    /// Grid pages are 1-based while the service takes a 0-based page index, so page 1 maps to
    /// pageIndex 0.
    /// </summary>
    public virtual async Task<ElevAdditionalWorkListModel> PrepareElevAdditionalWorkListModelAsync(ElevAdditionalWorkSearchModel searchModel) {
        var elevAdditionalWorks = await _Service.GetAllElevAdditionalWorksAsync(showHidden: true,
            searchModel.Name,
            searchModel.WorkType,
            pageIndex: searchModel.Page - 1,
            pageSize: searchModel.PageSize);


        // The projection runs lazily inside the grid helper, one model per entity on the current
        // page, with paging totals taken from the paged list.
        var model = await new ElevAdditionalWorkListModel().PrepareToGridAsync(searchModel, elevAdditionalWorks, () => {
            return elevAdditionalWorks.SelectAwait(async elevAdditionalWork => {
                var campusModel = elevAdditionalWork.ToModel<ElevAdditionalWorkModel>();
                return campusModel;
            });
        });
        return model;
    }


    public virtual async Task<ElevAdditionalWorkModel> PrepareElevAdditionalWorkModelAsync(ElevAdditionalWorkModel model, elev_additional_work elevAdditionalWork, bool excludeProperties = false) {
        Func<ElevAdditionalWorkLocalizedModel, int, Task> localizedModelConfiguration = null;

        if (elevAdditionalWork != null) {
            //fill in model values from the entity
            model ??= elevAdditionalWork.ToModel<ElevAdditionalWorkModel>();

            //prepare nested search model
            PrepareElevAdditionalWorkDetailSearchModel(model.ElevAdditionalWorkDetailSearchModel, elevAdditionalWork);

            //define localized model configuration action
            localizedModelConfiguration = async (locale, languageId) => {
                // The two false arguments ask for the value stored for this language only, with no
                // fallback to the default language, so an untranslated name stays empty in the
                // edit form.
                locale.Name = await _localizationService.GetLocalizedAsync(elevAdditionalWork, entity => entity.Name, languageId, false, false);
                // Same rule for the search-friendly name: only a URL record for this exact
                // language is loaded.
                locale.SEName = await _urlRecordService.GetSeNameAsync(elevAdditionalWork, languageId, false, false);
            };
        }


        // Locales are filled only for an existing record; for a new record the model is returned
        // as passed in, and a null model stays null.
        if (!excludeProperties) {
            if (elevAdditionalWork != null)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
        }

        return model;
    }


    public virtual async Task<ElevAdditionalWorkDetailListModel> PrepareElevAdditionalWorkDetailListModelAsync(ElevAdditionalWorkDetailSearchModel searchModel, elev_additional_work elevAdditionalWork) {
        // With no parent record the service is asked for parent id 0, so the grid is built from
        // whatever that query returns rather than failing on null.
        var elevAdditionalWorkDetails = await _Service.GetAdditionalWorkDetailsByElevAdditionalWorkIdAsync(
            elevAdditionalWorkId: elevAdditionalWork?.Id ?? 0,
            showHidden: true,
            pageIndex: searchModel.Page - 1,
            pageSize: searchModel.PageSize);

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
        elev_additionalwork_detail elevAdditionalWorkDetail, bool excludeProperties = false) {
        Func<ElevAdditionalWorkDetailLocalizedModel, int, Task> localizedModelConfiguration = null;

        // A model already passed in is kept as is, so values the user posted survive a redisplay
        // after failed validation.
        if (elevAdditionalWorkDetail != null) {
            //fill in model values from the entity
            model ??= elevAdditionalWorkDetail
                .ToModel<ElevAdditionalWorkDetailModel>();


            //define localized model configuration action
            localizedModelConfiguration = async (locale, languageId) => {
                locale.Name = await _localizationService.GetLocalizedAsync(elevAdditionalWorkDetail, entity => entity.Name,
                    languageId, false, false);
            };
        }

        if (!excludeProperties) {
            // Detail lines carry only a localized name, no search-friendly URL name.
            if (elevAdditionalWorkDetail != null)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(
                    localizedModelConfiguration);
        }

        return model;
    }
}
