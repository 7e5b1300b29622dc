using Nop.Core;
using Nop.Core.Domain.Orders;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Logging;
using Nop.Web.Framework.Models.Extensions;
using System.Linq;
using Nop.Services.Configuration;
using System;
using Nop.Core.Domain.Common;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    public partial class ElevArtGeneralConditionModelFactory : IElevArtGeneralConditionModelFactory
    {
        #region Fields

        private readonly IElevArtGeneralConditionService _elevArtGeneralConditionService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly IElevArtGeneralConditionDetailService _elevArtGeneralConditionDetailService;

        #endregion

        #region Ctor

        public ElevArtGeneralConditionModelFactory(IElevArtGeneralConditionService elevArtGeneralConditionService,
                                                   ILocalizationService localizationService,
                                                   ILocalizedModelFactory localizedModelFactory,
                                                   IElevArtGeneralConditionDetailService elevArtGeneralConditionDetailService)
        {
            _elevArtGeneralConditionService = elevArtGeneralConditionService;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
            _elevArtGeneralConditionDetailService = elevArtGeneralConditionDetailService;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Prepare elev art generalcondition detail search model
        /// </summary>
        /// <param name="searchModel">elev art generalcondition detail search model</param>
        /// <param name="elevArtGeneralCondition"></param>
        /// <returns>elev art generalcondition detail search model</returns>
        protected virtual ElevArtGeneralConditionDetailSearchModel PrepareElevArtGeneralConditionDetailSearchModel(
            ElevArtGeneralConditionDetailSearchModel searchModel, elev_art_generalcondition elevArtGeneralCondition)
        {
            //prepare page parameters
            searchModel.ElevArtGeneralConditionId = elevArtGeneralCondition.Id;
            searchModel.SetGridPageSize(1000);

            // Page size is fixed at 1000 before the model is returned; the grid asks for the lines
            // of the given condition.
            return searchModel;
        }

        #endregion

        #region Methods


        /// <summary>
        /// Sets the grid page size; the search model has no filters of its own.
        /// </summary>
        public virtual Task<ElevArtGeneralConditionSearchModel> PrepareElevArtGeneralConditionSearchModelAsync(ElevArtGeneralConditionSearchModel searchModel)
        {
            searchModel.SetPopupGridPageSize();
            
            return Task.FromResult(searchModel);
        }
        
        /// <summary>
        /// Prepare paged elevArtGeneralCondition list model
        /// </summary>
        /// <param name="searchModel">ElevArtGeneralCondition search model</param>
        /// <returns>ElevArtGeneralCondition list model</returns>
        public virtual async Task<ElevArtGeneralConditionListModel> PrepareElevArtGeneralConditionListModelAsync(ElevArtGeneralConditionSearchModel searchModel)
        {
            //get ElevArtGeneralConditions
            var elevArtGeneralConditions = await _elevArtGeneralConditionService.GetAllElevArtGeneralConditionsAsync(
                pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

            //prepare grid model
            var model = new ElevArtGeneralConditionListModel().PrepareToGrid(searchModel, elevArtGeneralConditions, () =>
            {
                //fill in model values from the entity
                return elevArtGeneralConditions.Select(elevArtGeneralCondition =>
                {
                    return elevArtGeneralCondition.ToModel<ElevArtGeneralConditionModel>();
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare ElevArtGeneralCondition model
        /// </summary>
        /// <param name="model">ElevArtGeneralCondition model</param>
        /// <param name="elevArtGeneralCondition">ElevArtGeneralCondition</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>ElevArtGeneralCondition model</returns>
        public virtual async Task<ElevArtGeneralConditionModel> PrepareElevArtGeneralConditionModelAsync(ElevArtGeneralConditionModel model, elev_art_generalcondition elevArtGeneralCondition, bool excludeProperties = false)
        {
            // The configuration stays null when no entity is given.
            Func<ElevArtGeneralConditionLocalizedModel, int, Task> localizedModelConfiguration = null;

            // With a null entity, the model is returned with empty locale entries.
            if (elevArtGeneralCondition != null)
            {
                //fill in model values from the entity
                model ??= elevArtGeneralCondition.ToModel<ElevArtGeneralConditionModel>();

                // The detail grid of the edit page asks for this condition's lines.
                model.ElevArtGeneralConditionDetailSearchModel = PrepareElevArtGeneralConditionDetailSearchModel(new ElevArtGeneralConditionDetailSearchModel(), elevArtGeneralCondition);

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    locale.Name = await _localizationService.GetLocalizedAsync(elevArtGeneralCondition, entity => entity.Name, languageId, false, false);
                    locale.Description = await _localizationService.GetLocalizedAsync(elevArtGeneralCondition, entity => entity.Description, languageId, false, false);
                    locale.FullDescription = await _localizationService.GetLocalizedAsync(elevArtGeneralCondition, entity => entity.FullDescription, languageId, false, false);
                };

                //set localized models
                if (!excludeProperties)
                {
                    // Name, Description and FullDescription are localized; passing false, false
                    // returns the stored value for that language with no fallback.
                    model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
                }
            }
            else if (model != null && !excludeProperties)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevArtGeneralConditionLocalizedModel>();


            return model;
        }

        /// <summary>
        /// Loads the detail rows of the given condition and pages them in memory.
        /// </summary>
        public virtual async Task<ElevArtGeneralConditionDetailListModel> PrepareElevArtGeneralConditionDetailListModelAsync(ElevArtGeneralConditionDetailSearchModel searchModel, elev_art_generalcondition elevArtGeneralCondition)
        {
            //get ElevArtGeneralConditionDetails
            var elevArtGeneralConditionDetails = (await _elevArtGeneralConditionDetailService.GetElevArtGeneralConditionDetailsByElevArtGeneralConditionIdAsync(elevArtGeneralCondition.Id)).ToPagedList(searchModel);

            //prepare grid model
            var model = new ElevArtGeneralConditionDetailListModel().PrepareToGrid(searchModel, elevArtGeneralConditionDetails, () =>
            {
                //fill in model values from the entity
                return elevArtGeneralConditionDetails.Select(elevArtGeneralConditionDetail =>
                {
                    return elevArtGeneralConditionDetail.ToModel<ElevArtGeneralConditionDetailModel>();
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare ElevArtGeneralConditionDetail model
        /// </summary>
        /// <param name="model">ElevArtGeneralConditionDetail model</param>
        /// <param name="elevArtGeneralCondition">elev_art_generalcondition</param>
        /// <param name="elevArtGeneralConditionDetail">ElevArtGeneralConditionDetail</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>ElevArtGeneralConditionDetail model</returns>
        public virtual async Task<ElevArtGeneralConditionDetailModel> PrepareElevArtGeneralConditionDetailModelAsync(ElevArtGeneralConditionDetailModel model
            , elev_art_generalcondition elevArtGeneralCondition, elev_art_general_condition_detail elevArtGeneralConditionDetail, bool excludeProperties = false)
        {
            // Unlike the general-condition method, locales are set even when the detail entity is
            // null. In that case the configuration is null, and a null model would throw.
            Func<ElevArtGeneralConditionDetailLocalizedModel, int, Task> localizedModelConfiguration = null;

            if (elevArtGeneralConditionDetail != null)
            {
                //fill in model values from the entity
                model ??= elevArtGeneralConditionDetail.ToModel<ElevArtGeneralConditionDetailModel>();

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    locale.GeneralCondition = await _localizationService.GetLocalizedAsync(elevArtGeneralConditionDetail, entity => entity.GeneralCondition, languageId, false, false);
                };
            }
            else if (model != null)
                // A new line belongs to the given condition.
                model.ElevArtGeneralConditionId = elevArtGeneralCondition.Id;

            //set localized models
            if (!excludeProperties)
            {
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
            }

            return model;
        }
        #endregion
    }
}
