/*
 * Builds the admin screen models for warranty records, which have two separate finished states:
 * one for the machine and one for the other parts. The search model gets a dropdown for each state
 * and a grid page size. The list method turns each chosen id into a nullable flag, converts the
 * local creation date range to UTC, and passes both flags with the text and paging values to the
 * warranty service. The edit model is mapped from the entity only when none is given, then gets
 * the stored per-language Name, Description and Body.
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
    /// Represents the elev_art_warrenty model factory implementation
    /// </summary>
    public partial class ElevArtWarrentyModelFactory : IElevArtWarrentyModelFactory
    {
        #region Fields

        /// <summary>
        /// Gives the user's time zone and converts the form's local dates to UTC for the creation
        /// date filter.
        /// </summary>
        private readonly IDateTimeHelper _dateTimeHelper;
        /// <summary>
        /// Returns one filtered page of warranty records, taking both finished flags.
        /// </summary>
        private readonly IElevArtWarrentyService _elevArtWarrentyService;
        /// <summary>
        /// Builds one locale entry per language for the edit form.
        /// </summary>
        private readonly ILocalizedModelFactory _localizedModelFactory;
        /// <summary>
        /// Reads dropdown texts and each warranty's stored translations.
        /// </summary>
        private readonly ILocalizationService _localizationService;

        #endregion

        #region Ctor

        /// <summary>
        /// The services are injected once and held in readonly fields.
        /// </summary>
        public ElevArtWarrentyModelFactory(IDateTimeHelper dateTimeHelper,
                                           IElevArtWarrentyService elevArtWarrentyService,
                                           ILocalizedModelFactory localizedModelFactory,
                                           ILocalizationService localizationService)
        {
            // Each assignment keeps a service for the whole life of the factory.
            _dateTimeHelper = dateTimeHelper;
            _elevArtWarrentyService = elevArtWarrentyService;
            _localizedModelFactory = localizedModelFactory;
            _localizationService = localizationService;
        }

        #endregion

        /// <summary>
        /// Prepare elev_art_warrenty search model
        /// </summary>
        /// <param name="searchModel">elev_art_warrenty search model</param>
        /// <returns>elev_art_warrenty search model</returns>
        public virtual async Task<ElevArtWarrentySearchModel> PrepareElevArtWarrentySearchModelAsync(ElevArtWarrentySearchModel searchModel)
        {
            // The two finished-state dropdowns: 0 all, 1 finished, 2 not finished.
            foreach (var options in new[] { searchModel.AvailableElevArtWarrentyMachineFinishedOptions = new List<SelectListItem>(),
                searchModel.AvailableElevArtWarrentyOtherPartsFinishedOptions = new List<SelectListItem>() })
            {
                // Each pass of the loop first assigns a new empty list to the model property and
                // then fills it, so the machine list and the other-parts list get the same three
                // options; these values must match the ids the list method compares against.
                options.Add(new SelectListItem(await _localizationService.GetResourceAsync("Admin.Common.All"), "0"));
                // Value "1" is read back as true in the list method.
                options.Add(new SelectListItem(await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.Admin.WarrentyFinished"), "1"));
                // Value "2", like any id other than 0 and 1, is read back as false.
                options.Add(new SelectListItem(await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.Admin.NotFinished"), "2"));
            }
            // The page size set here is what the list method passes to the service as pageSize.
            searchModel.SetGridPageSize();
            // The same search model instance comes back, now carrying both option lists.
            return await Task.FromResult(searchModel);
        }

        /// <summary>
        /// Prepare paged elev_art_warrenty list model
        /// </summary>
        /// <param name="searchModel">elev_art_warrenty search model</param>
        /// <returns>elev_art_warrenty list model</returns>
        public virtual async Task<ElevArtWarrentyListModel> PrepareElevArtWarrentyListModelAsync(ElevArtWarrentySearchModel searchModel)
        {
            //get parameters to filter results
            var active = searchModel.SearchElevArtWarrentyMachineFinishedId == 0 ? (bool?)null : searchModel.SearchElevArtWarrentyMachineFinishedId == 1;
            // This works the same way as the machine flag above: id 0 gives null (no filter), 1
            // gives true, and any other id gives false. For example, choosing "not finished" (2)
            // for other parts passes false. Both flags go to the service in the order machine
            // first, other parts second.
            var otherPartsFinished = searchModel.SearchElevArtWarrentyOtherPartsFinishedId == 0 ? (bool?)null : searchModel.SearchElevArtWarrentyOtherPartsFinishedId == 1;
            // The conversions below use the zone of the user viewing the grid.
            var timeZone = await _dateTimeHelper.GetCurrentTimeZoneAsync();
            // A missing 'from' date leaves the lower bound null, so no start limit is passed.
            var createdFrom = searchModel.CreatedOnFrom.HasValue ? _dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnFrom.Value, timeZone) : (DateTime?)null;
            // The end date is pushed one day forward after conversion; for example a 'to' date of
            // the 3rd becomes midnight of the 4th in the user's zone, in UTC, so the chosen day is
            // not cut off at its start.
            var createdTo = searchModel.CreatedOnTo.HasValue ? _dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnTo.Value, timeZone).AddDays(1) : (DateTime?)null;

            //get elevArtWarrentyes
            var elevArtWarrentyes = await _elevArtWarrentyService.GetAllElevArtWarrentysAsync(createdFrom, createdTo, searchModel.SearchText, active, otherPartsFinished,
                searchModel.Page - 1, searchModel.PageSize);

            //prepare list model
            var model = await new ElevArtWarrentyListModel().PrepareToGridAsync(searchModel, elevArtWarrentyes, () =>
            {
                // Rows are mapped one by one.
                return elevArtWarrentyes.SelectAwait(async elevArtWarrenty =>
                {
                    //fill in model values from the entity
                    var elevArtWarrentyModel = elevArtWarrenty.ToModel<ElevArtWarrentyModel>();
                    // The row carries only the mapped entity fields.
                    return elevArtWarrentyModel;
                });
            });

            // The list model holds this page's rows and the totals taken from the paged list.
            return model;
        }

        /// <summary>
        /// Prepare elev_art_warrenty model
        /// </summary>
        /// <param name="model">elev_art_warrenty model</param>
        /// <param name="elevArtWarrenty">elev_art_warrenty</param>
        /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
        /// <returns>elev_art_warrenty model</returns>
        public virtual async Task<ElevArtWarrentyModel> PrepareElevArtWarrentyModelAsync(ElevArtWarrentyModel model,
            elev_art_warrenty elevArtWarrenty, bool excludeProperties = false)
        {
            // Only a missing model is replaced by one mapped from the entity; a given model keeps
            // the values it already has.
            if (elevArtWarrenty != null)
            {
                //fill in model values from the entity
                model ??= elevArtWarrenty.ToModel<ElevArtWarrentyModel>();
            }

            // The model must not be null here; a new record (no entity) gets empty locale entries.
            if (!excludeProperties)
            {
                // Fills one entry for each language by calling the callback with that entry and
                // its language id.
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevArtWarrentyLocalizedModel>(async (locale, languageId) =>
                {
                    // A warranty that is being created has no stored translations, so its entries
                    // stay empty.
                    if (elevArtWarrenty == null)
                        return;
                    // The false flags return only the text saved for this language, never the
                    // entity's default value, so blank means no translation exists.
                    locale.Name = await _localizationService.GetLocalizedAsync(elevArtWarrenty, entity => entity.Name, languageId, false, false);
                    // Description is read the same way, per language.
                    locale.Description = await _localizationService.GetLocalizedAsync(elevArtWarrenty, entity => entity.Description, languageId, false, false);
                    locale.Body = await _localizationService.GetLocalizedAsync(elevArtWarrenty, entity => entity.Body, languageId, false, false);
                });
            }

            // Returns the filled model for the edit view.
            return model;
        }
    }
}
