/*
 * Builds the admin models for installation records. The search model gets a finished-state
 * drop-down whose option values 1 and 2 match the filter mapping in the list method, where the
 * selected id becomes a nullable bool for the service. The list method converts the date bounds
 * from the user's time zone to UTC, asks the service for one page and maps each entity to a grid
 * row. The edit-model method maps the entity and fills per-language Name, Description and Body
 * through the localized model factory.
 */
using Nop.Core;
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
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Services.Localization;
using System.Threading.Tasks;
using Nop.Services.Directory;
using Nop.Services.Catalog;
using Nop.Web.Framework.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;


namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    public partial class ElevArtInstallModelFactory : IElevArtInstallModelFactory
    {
        #region Fields

        /// <summary>
        /// Supplies the current user's time zone and the conversion to UTC for the created-on
        /// filters.
        /// </summary>
        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly IElevArtInstallService _elevArtInstallService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;

        #endregion

        #region Ctor

        public ElevArtInstallModelFactory(IDateTimeHelper dateTimeHelper,
                                          IElevArtInstallService elevArtInstallService,
                                          ILocalizationService localizationService,
                                          ILocalizedModelFactory localizedModelFactory)
        {
            _dateTimeHelper = dateTimeHelper;
            _elevArtInstallService = elevArtInstallService;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
        }

        #endregion

        #region Methods


        /// <summary>
        /// Fills only the finished-state options. No page-size setter is called here, so PageSize
        /// stays as the incoming model carries it.
        /// </summary>
        public virtual async Task<ElevArtInstallSearchModel> PrepareElevArtInstallSearchModelAsync(ElevArtInstallSearchModel searchModel)
        {
           
            //prepare available finished states: 1 finished, 2 not finished
            var availablesVals = new[] { (1, "Plugins.FenriNia.Eevator.Admin.InstallFinished"), (2, "Plugins.FenriNia.Eevator.Admin.NotFinished") };
            // A new list replaces any options the incoming model held, so calling this twice does
            // not duplicate entries.
            searchModel.AvailableElevArtInstallFinishedOptions = new List<SelectListItem>();



            // Resource keys resolve in the current working language. Values 1 and 2 are the ones
            // the list method maps to true and false.
            foreach (var item in availablesVals)
            {
                // One option per state, with its number as the option value.
                searchModel.AvailableElevArtInstallFinishedOptions.Add(new SelectListItem
                {
                    Text =  await _localizationService.GetResourceAsync(item.Item2),
                    Value = item.Item1.ToString()
                });
            }

       

            // The "All" entry is inserted first with no Value, so selecting it posts an empty
            // finished filter.
            searchModel.AvailableElevArtInstallFinishedOptions.Insert(0, new SelectListItem
            {
                Text = await _localizationService.GetResourceAsync("Admin.Common.All"),
            });

          


            // Final option order: All (no value), finished (1), not finished (2).
            return searchModel;
        }

        /// <summary>
        /// Prepare paged ElevArtInstall list model
        /// </summary>
        /// <param name="searchModel">ElevArtInstall search model</param>
        /// <returns>ElevArtInstall list model</returns>
        public virtual async Task<ElevArtInstallListModel> PrepareElevArtInstallListModelAsync(ElevArtInstallSearchModel searchModel)
        {
            //get parameters to filter ElevArtInstalles
            var createDateFromValue = !searchModel.CreatedOnFrom.HasValue ? null
                : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnFrom.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());
            // Each bound is converted from the current user's time zone to UTC. For a zone two
            // hours ahead of UTC, 10:00 becomes 08:00. An absent bound stays null, and the time
            // zone is fetched separately for each bound.
            var createDateToValue = !searchModel.CreatedOnTo.HasValue ? null
                : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnTo.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());

            //get ElevArtInstalles
            var elevArtInstalles = await _elevArtInstallService.GetAllElevArtInstallAsync(
                searchText: searchModel.SearchText,
                installFinished: searchModel.SearchElevArtInstallFinishedId == 0 ? null : searchModel.SearchElevArtInstallFinishedId == 1,
                createdFromUtc: createDateFromValue,
                createdToUtc: createDateToValue,
                pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

            //prepare grid model
            var model = await new ElevArtInstallListModel().PrepareToGridAsync(searchModel, elevArtInstalles, () =>
            {
                //fill in model values from the entity
                return elevArtInstalles.SelectAwait(async elevArtInstall =>
                {

                    // The lambda is async only to fit SelectAwait. The mapping itself is a
                    // synchronous call to the admin mapper extension.
                    return elevArtInstall.ToModel<ElevArtInstallModel>();
                });
            });

            // The grid's Page is one-based and the service's index is zero-based: Page 3 with
            // PageSize 20 asks for pageIndex 2, rows 41 to 60. SearchElevArtInstallFinishedId 0
            // reaches the service as null, 1 as true, and any other value such as 2 as false.
            return model;
        }

    
        /// <summary>
        /// Prepare ElevArtInstall model
        /// </summary>
        /// <param name="model">ElevArtInstall model</param>
        /// <param name="elevArtInstall">ElevArtInstall</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>ElevArtInstall model</returns>
        public virtual async Task<ElevArtInstallModel> PrepareElevArtInstallModelAsync(ElevArtInstallModel model, elev_art_install elevArtInstall, bool excludeProperties = false)
        {
            // Stays null when no entity is given, so the localized factory builds the locale
            // entries without filling any values.
            Func<ElevArtInstallLocalizedModel, int, Task> localizedModelConfiguration = null;

            // With an entity, a model passed in by the caller is kept as it is. Only a null model
            // is replaced by a fresh mapping.
            if (elevArtInstall != null)
            {
                //fill in model values from the entity
                model ??= elevArtInstall.ToModel<ElevArtInstallModel>();

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // The two false flags give no fallback to a default value and no check for two
                    // published languages, so each locale holds exactly what is stored for that
                    // language, possibly nothing.
                    locale.Name = await _localizationService.GetLocalizedAsync(elevArtInstall, entity => entity.Name, languageId, false, false);
                    locale.Description = await _localizationService.GetLocalizedAsync(elevArtInstall, entity => entity.Description, languageId, false, false);
                    locale.Body = await _localizationService.GetLocalizedAsync(elevArtInstall, entity => entity.Body, languageId, false, false);
                };
           }

            //set localized models
            if (!excludeProperties)
            {
                // Skipped when excludeProperties is true, which leaves Locales as the model
                // already holds it.
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
            }

            return model;
        }
        #endregion
    }
}
