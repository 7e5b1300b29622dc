/*
 * Builds the admin screen models for supply records. The search model gets a finished-state
 * dropdown and a grid page size. The list method reads those values back: it turns the chosen
 * finished id into a nullable flag (0 gives null, 1 gives true, any other id gives false) and
 * turns the local date range into UTC before asking the supply service for one page. The edit
 * model is mapped from the entity only when no model is passed in, and it also gets the stored
 * per-language Name, Description and Body.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Models.Extensions;
using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Web.Framework.Models;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Helpers;
using Nop.Web.Framework.Factories;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elev_art_supply model factory implementation
    /// </summary>
    public partial class ElevArtSupplyModelFactory : IElevArtSupplyModelFactory
    {
        #region Fields

        /// <summary>
        /// Gives the current user's time zone and the local-to-UTC conversion used for the creation
        /// date filter.
        /// </summary>
        private readonly IDateTimeHelper _dateTimeHelper;
        /// <summary>
        /// Returns the filtered page of supply records shown in the grid.
        /// </summary>
        private readonly IElevArtSupplyService _elevArtSupplyService;
        /// <summary>
        /// Builds one locale entry per language for the edit form.
        /// </summary>
        private readonly ILocalizedModelFactory _localizedModelFactory;
        /// <summary>
        /// Reads the dropdown texts and the stored translations of each supply record.
        /// </summary>
        private readonly ILocalizationService _localizationService;

        #endregion

        #region Ctor

        /// <summary>
        /// All four services come in through dependency injection and, being readonly, stay fixed
        /// after construction.
        /// </summary>
        public ElevArtSupplyModelFactory(IDateTimeHelper dateTimeHelper,
                                         IElevArtSupplyService elevArtSupplyService,
                                         ILocalizedModelFactory localizedModelFactory,
                                         ILocalizationService localizationService)
        {
            _dateTimeHelper = dateTimeHelper;
            _elevArtSupplyService = elevArtSupplyService;
            _localizedModelFactory = localizedModelFactory;
            _localizationService = localizationService;
        }

        #endregion

        /// <summary>
        /// Prepare elev_art_supply search model
        /// </summary>
        /// <param name="searchModel">elev_art_supply search model</param>
        /// <returns>elev_art_supply search model</returns>
        public virtual async Task<ElevArtSupplySearchModel> PrepareElevArtSupplySearchModelAsync(ElevArtSupplySearchModel searchModel)
        {
            // The finished-state dropdown: 0 all, 1 finished, 2 not finished.
            searchModel.AvailableElevArtSupplyFinishedOptions = new List<SelectListItem>
            {
                new SelectListItem(await _localizationService.GetResourceAsync("Admin.Common.All"), "0"),
                new SelectListItem(await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.Admin.ElevArtSupplyFinished"), "1"),
                new SelectListItem(await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.Admin.NotFinished"), "2")
            };
            // Sets the page size that the list method later reads back as searchModel.PageSize
            // when it asks for a page.
            searchModel.SetGridPageSize();
            // The instance passed in is returned, now holding the option list and page size;
            // Task.FromResult only wraps it.
            return await Task.FromResult(searchModel);
        }

        /// <summary>
        /// Prepare paged elev_art_supply list model
        /// </summary>
        /// <param name="searchModel">elev_art_supply search model</param>
        /// <returns>elev_art_supply list model</returns>
        public virtual async Task<ElevArtSupplyListModel> PrepareElevArtSupplyListModelAsync(ElevArtSupplySearchModel searchModel)
        {
            //get parameters to filter results
            var active = searchModel.SearchElevArtSupplyFinishedId == 0 ? (bool?)null : searchModel.SearchElevArtSupplyFinishedId == 1;
            // Dates typed into the form count as times in the current user's zone and are turned
            // into UTC before filtering.
            var timeZone = await _dateTimeHelper.GetCurrentTimeZoneAsync();
            var createdFrom = searchModel.CreatedOnFrom.HasValue ? _dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnFrom.Value, timeZone) : (DateTime?)null;
            // The upper bound is moved one day past the chosen date; for example a 'to' date of
            // the 10th at local midnight becomes local midnight of the 11th, expressed in UTC, so
            // times during the 10th are not cut off at its start.
            var createdTo = searchModel.CreatedOnTo.HasValue ? _dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnTo.Value, timeZone).AddDays(1) : (DateTime?)null;

            //get elevArtSupplyes
            var elevArtSupplyes = await _elevArtSupplyService.GetAllElevArtSupplysAsync(createdFrom, createdTo, searchModel.SearchText, active,
                searchModel.Page - 1, searchModel.PageSize);

            //prepare list model
            var model = await new ElevArtSupplyListModel().PrepareToGridAsync(searchModel, elevArtSupplyes, () =>
            {
                // Rows are mapped one by one.
                return elevArtSupplyes.SelectAwait(async elevArtSupply =>
                {
                    //fill in model values from the entity
                    var elevArtSupplyModel = elevArtSupply.ToModel<ElevArtSupplyModel>();
                    // A row holds only what the mapper copies from the entity; nothing related is
                    // looked up here.
                    return elevArtSupplyModel;
                });
            });

            // The result holds the mapped rows of this page together with the paging totals taken
            // from the service's paged list.
            return model;
        }

        /// <summary>
        /// Prepare elev_art_supply model
        /// </summary>
        /// <param name="model">elev_art_supply model</param>
        /// <param name="elevArtSupply">elev_art_supply</param>
        /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
        /// <returns>elev_art_supply model</returns>
        public virtual async Task<ElevArtSupplyModel> PrepareElevArtSupplyModelAsync(ElevArtSupplyModel model,
            elev_art_supply elevArtSupply, bool excludeProperties = false)
        {
            // A model passed in, as when a posted form is shown again, is kept as it is; the
            // entity is mapped only when model is null, and it is still used below for
            // translations.
            if (elevArtSupply != null)
            {
                //fill in model values from the entity
                model ??= elevArtSupply.ToModel<ElevArtSupplyModel>();
            }

            // The model must not be null here; a new record (no entity) gets empty locale entries.
            if (!excludeProperties)
            {
                // The callback runs once for each language's entry and fills that entry for the
                // given language id.
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevArtSupplyLocalizedModel>(async (locale, languageId) =>
                {
                    // With no entity there is nothing stored to read, so each entry stays blank
                    // apart from its language.
                    if (elevArtSupply == null)
                        return;
                    // The two false flags ask only for the translation stored for this language,
                    // with no fallback to the entity's own value, so an untranslated field stays
                    // empty instead of showing the default text.
                    locale.Name = await _localizationService.GetLocalizedAsync(elevArtSupply, entity => entity.Name, languageId, false, false);
                    locale.Description = await _localizationService.GetLocalizedAsync(elevArtSupply, entity => entity.Description, languageId, false, false);
                    locale.Body = await _localizationService.GetLocalizedAsync(elevArtSupply, entity => entity.Body, languageId, false, false);
                });
            }

            // Returns either the model passed in or the newly mapped one, with its locales filled
            // unless excludeProperties was set.
            return model;
        }
    }
}
