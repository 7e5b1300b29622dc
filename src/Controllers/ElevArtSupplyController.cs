/*
 * Serves the admin pages for supply records: list, create, edit and delete, each writing through
 * the service, saving per-language values, logging an activity entry and setting a success
 * notification before redirecting. Create and Edit also derive fields before saving. From
 * InstallationDate plus warrantyDuration months they compute warrantyDueDate and an HTML expiry
 * text prefixed by warrantyDurationDescriptive. From SupplyStartDateUtc plus SupplyPeriodDays they
 * compute SupplyEndDateUtc, converting both due dates to UTC with the current user's time zone.
 * Edit recomputes each group only when one of its inputs differs from a fresh lookup of the
 * record.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using LinqToDB;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Blogs;
using Nop.Core.Domain.Directory;
using Nop.Core.Domain.News;
using Nop.Core.Infrastructure;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Directory;
using Nop.Services.Events;
using Nop.Services.ExportImport;
using Nop.Services.Helpers;
using Nop.Plugin.FenriNia.Eevator;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevArtSupplyController : BaseAdminController
    {
        #region Fields

        /// <summary>
        /// Receives the add, edit and delete entries written after each successful change.
        /// </summary>
        private readonly ICustomerActivityService _customerActivityService;
        /// <summary>
        /// Builds the search, list and edit models that the views and the JSON list response
        /// receive.
        /// </summary>
        private readonly IElevArtSupplyModelFactory _elevArtSupplyModelFactory;
        /// <summary>
        /// Reads and writes supply records; each id-based action begins with a lookup through it.
        /// </summary>
        private readonly IElevArtSupplyService _elevArtSupplyService;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Stores the per-language values written by UpdateAttributeLocalesAsync.
        /// </summary>
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;

        #endregion

        #region Ctor

        /// <summary>
        /// The date helper used for the derived fields is not injected here; Create and Edit
        /// resolve it where they need it.
        /// </summary>
        public ElevArtSupplyController(ICustomerActivityService customerActivityService,
                                       IElevArtSupplyModelFactory elevArtSupplyModelFactory,
                                       IElevArtSupplyService elevArtSupplyService,
                                       ILocalizationService localizationService,
                                       ILocalizedEntityService localizedEntityService,
                                       INotificationService notificationService)
        {
            _customerActivityService = customerActivityService;
            _elevArtSupplyModelFactory = elevArtSupplyModelFactory;
            _elevArtSupplyService = elevArtSupplyService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
        }

        #endregion


        #region Methods

        /// <summary>
        /// Writes the localized Name, Description and Body for each language entry in the model.
        /// Each value triggers a separate save call.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_art_supply elevArtSupply, ElevArtSupplyModel model)
        {
            // Locales must not be null here, because the loop enumerates it directly.
            foreach (var localized in model.Locales)
            {
                // One model entry makes three save calls, all using the same LanguageId.
                await _localizedEntityService.SaveLocalizedValueAsync(elevArtSupply,
                    x => x.Name,
                    localized.Name,
                    localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevArtSupply, x => x.Description, localized.Description, localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevArtSupply, x => x.Body, localized.Body, localized.LanguageId);
            }
        }

        #endregion

        #region Supply

        /// <summary>
        /// Starts from an empty search model, so the page opens with whatever defaults the factory
        /// prepares.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            //prepare model
            var model = await _elevArtSupplyModelFactory.PrepareElevArtSupplySearchModelAsync(new ElevArtSupplySearchModel());

            // The view is addressed by its full path because it lives in the plugin's folder, not
            // where the admin area looks for views by default.
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtSupply/List.cshtml", model);
        }


        /// <summary>
        /// This overload answers the list page's data requests and returns JSON rather than a view.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevArtSupplySearchModel searchModel)
        {
            //prepare model
            var model = await _elevArtSupplyModelFactory.PrepareElevArtSupplyListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// Passing a new model and no entity asks the factory for an empty form for a new record.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            //prepare model
            var model = await _elevArtSupplyModelFactory.PrepareElevArtSupplyModelAsync(new ElevArtSupplyModel(), null);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtSupply/Create.cshtml", model);
        }

        /// <summary>
        /// continueEditing is set to true when the posted form contains the save-continue button.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevArtSupplyModel model, bool continueEditing)
        {
            // The warranty fields are derived before the insert, so the first stored row already
            // holds the due date and its text.
            // The supply end date is derived there too.
            if (ModelState.IsValid)
            {
                //fill entity from model
                var elevArtSupply = model.ToEntity<elev_art_supply>();

                // Both values must be present; if either is missing, warrantyDueDate and
                // warrantyDueDateDescriptive keep whatever the mapping gave them.
                if (elevArtSupply.InstallationDate.HasValue && elevArtSupply.warrantyDuration.HasValue)
                {
                    // Resolved from the engine's service container at the point of use rather than
                    // taken from the constructor.
                    var dateTimeHelper = EngineContext.Current.Resolve<IDateTimeHelper>();
                    // Captured once so the expiry check below compares against a single instant.
                    var dateTimeNow = DateTime.UtcNow;
                    // This value is used only in the expiry comparison; it goes through the
                    // helper's single-argument conversion, while the stored due date below uses
                    // the user's time zone.
                    var duedateasutctime = dateTimeHelper.ConvertToUtcTime(elevArtSupply.InstallationDate.Value.AddMonths(elevArtSupply.warrantyDuration.Value));
                    // AddMonths keeps the day where it can and otherwise clamps to the last day of
                    // the month, so day 31 plus one month into a 30-day month gives day 30; a
                    // negative duration moves the date backwards.
                    var duedateaslocaltime = elevArtSupply.InstallationDate.Value.AddMonths(elevArtSupply.warrantyDuration.Value);
                    // With a warrantyDuration of -1, the comparison time is pushed 1000 years
                    // ahead, so the expiry text is still built even though the due date is one
                    // month before installation. Any other duration compares the converted due
                    // date itself.
                    var adminNotifyTime = elevArtSupply.warrantyDuration == -1 ? duedateasutctime.AddYears(1000) : duedateasutctime;
                    // The installation date plus the duration is read as local time in the current
                    // user's time zone and stored as UTC.
                    elevArtSupply.warrantyDueDate = dateTimeHelper.ConvertToUtcTime(duedateaslocaltime, await dateTimeHelper.GetCurrentTimeZoneAsync());
                    // Days 1, 21 and 31 get st, days 2 and 22 get nd, days 3 and 23 get rd, and
                    // every other day, including 11, 12 and 13, keeps th.
                    var ordinal = "th";
                    if (duedateaslocaltime.Day == 1 || duedateaslocaltime.Day == 21 || duedateaslocaltime.Day == 31)
                    {
                        ordinal = "st";
                    }
                    else
                    if (duedateaslocaltime.Day == 2 || duedateaslocaltime.Day == 22)
                    {
                        ordinal = "nd";
                    }
                    else
                    if (duedateaslocaltime.Day == 3 || duedateaslocaltime.Day == 23)
                    {
                        ordinal = "rd";
                    }

                    // The text is empty once the comparison time is earlier than now. Otherwise,
                    // for a due date on day 2 it reads Expiry, a line break, the date in bold as
                    // dd MMM. yyyy, a line break, then the month name and 2 followed by a space
                    // and nd. Month names follow the current culture.
                    elevArtSupply.warrantyDueDateDescriptive =
                        (adminNotifyTime >= dateTimeNow) ?
                        string.Format("Expiry<br><strong>{0}</strong><br>{1} {2}",
                                      duedateaslocaltime.ToString("dd MMM. yyyy"),
                                      duedateaslocaltime.ToString("MMMM d"),
                                       ordinal
                                       ) : "";

                    // The duration text is put in front, and concatenation treats a null as empty.
                    // An expired warranty therefore stores only the duration text followed by a
                    // newline.
                    elevArtSupply.warrantyDueDateDescriptive =
                        elevArtSupply.warrantyDurationDescriptive + Environment.NewLine +
                        elevArtSupply.warrantyDueDateDescriptive;
                }

                // The calculation runs only when both the start date and the period are set.
                // Otherwise the end date is stored exactly as mapped from the model.
                if (elevArtSupply.SupplyStartDateUtc.HasValue && elevArtSupply.SupplyPeriodDays.HasValue)
                {
                    var dateTimeHelper = EngineContext.Current.Resolve<IDateTimeHelper>();
                    // The end date is the start date plus SupplyPeriodDays days. For example,
                    // 15 Jan 2023 plus 30 days gives 14 Feb 2023.
                    var duedateaslocaltime = elevArtSupply.SupplyStartDateUtc.Value.AddDays(elevArtSupply.SupplyPeriodDays.Value);
                    // The end date is read as local time in the current user's time zone and
                    // converted to UTC before it is stored.
                    elevArtSupply.SupplyEndDateUtc = dateTimeHelper.ConvertToUtcTime(duedateaslocaltime, await dateTimeHelper.GetCurrentTimeZoneAsync());
                }

                // The insert comes before the locale saves and the activity log because both use
                // the Id it gives the entity.
                await _elevArtSupplyService.InsertElevArtSupplyAsync(elevArtSupply);
                await UpdateAttributeLocalesAsync(elevArtSupply, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevArtSupply",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevArtSupply"), elevArtSupply.Id), elevArtSupply);

                // The notification is set before the redirect so that it appears on whichever page
                // follows.
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.ElevArtSupply.Added"));

                if (continueEditing)
                {
                    //selected tab
                    await SaveSelectedTabNameAsync();

                    // Uses the Id assigned by the insert above.
                    return RedirectToAction(nameof(Edit), new { id = elevArtSupply.Id });
                }

                return RedirectToAction(nameof(List));
            }

            //prepare model
            model = await _elevArtSupplyModelFactory.PrepareElevArtSupplyModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtSupply/Create.cshtml", model);
        }

        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            //try to get ElevArtSupply with the specified id
            var elevArtSupply = await _elevArtSupplyService.GetElevArtSupplyByIdAsync(id);
            // An unknown id sends the user back to the list with no error message.
            if (elevArtSupply == null)
                return RedirectToAction(nameof(List));

            //prepare model
            var model = await _elevArtSupplyModelFactory.PrepareElevArtSupplyModelAsync(null, elevArtSupply);

            // ViewBag.ShowTour is set only when requested, so otherwise the view sees no value for
            // it.
            if (showtour)
            {
                ViewBag.ShowTour = true;
            }
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtSupply/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired picks this action only when the form posts a save or save-continue
        /// value.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing"), FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevArtSupplyModel model, bool continueEditing)
        {
            //try to get ElevArtSupply with the specified id
            var elevArtSupply = await _elevArtSupplyService.GetElevArtSupplyByIdAsync(model.Id);
            // The lookup happens before validation, so a missing record redirects even when the
            // form is invalid.
            if (elevArtSupply == null)
                return RedirectToAction(nameof(List));

            if (ModelState.IsValid)
            {
                // The posted values are mapped onto the loaded entity, so the derived fields below
                // start from the model's values.
                elevArtSupply = model.ToEntity(elevArtSupply);

                //original
                var orig_elevArtSupply = await _elevArtSupplyService.GetElevArtSupplyByIdAsync(model.Id);

                // Values are compared as trimmed, lowercased strings, and a null prints as empty,
                // so a cleared field also counts as changed. This if has no braces, so it guards
                // only the next if and with it the whole warranty block; for example, a stored
                // duration of 12 against a posted 24 runs the block.
                if (orig_elevArtSupply.InstallationDate.ToString().Trim().ToLower() != elevArtSupply.InstallationDate.ToString().Trim().ToLower() ||
                    orig_elevArtSupply.warrantyDuration.ToString().Trim().ToLower() != elevArtSupply.warrantyDuration.ToString().Trim().ToLower())
                // A field cleared to empty leaves the derived fields as the mapping set them.
                if (elevArtSupply.InstallationDate.HasValue && elevArtSupply.warrantyDuration.HasValue)
                {

                    // Resolved from the engine's service container at the point of use, as in
                    // Create.
                    var dateTimeHelper = EngineContext.Current.Resolve<Nop.Services.Helpers.IDateTimeHelper>();
                    var dateTimeNow = DateTime.UtcNow;
                    // Used only in the expiry comparison, as in Create; the stored due date below
                    // uses the user's time zone instead.
                    var duedateasutctime = dateTimeHelper.ConvertToUtcTime(elevArtSupply.InstallationDate.Value.AddMonths(elevArtSupply.warrantyDuration.Value));
                    var duedateaslocaltime = elevArtSupply.InstallationDate.Value.AddMonths(elevArtSupply.warrantyDuration.Value);
                    // This is the same rule as in Create: a duration of -1 moves the comparison
                    // time 1000 years ahead, so the expiry text is always produced.
                    var adminNotifyTime = elevArtSupply?.warrantyDuration == -1 ? duedateasutctime.AddYears(1000) : duedateasutctime;
                    // The local due date is converted with the current user's time zone and stored
                    // as UTC.
                    elevArtSupply.warrantyDueDate = dateTimeHelper.ConvertToUtcTime(duedateaslocaltime, await dateTimeHelper.GetCurrentTimeZoneAsync());
                    // This is the same suffix choice as in Create: st for days 1, 21 and 31, nd
                    // for 2 and 22, rd for 3 and 23, and th otherwise.
                    var ordinal = "th";
                    if (duedateaslocaltime.Day == 1 || duedateaslocaltime.Day == 21 || duedateaslocaltime.Day == 31)
                    {
                        ordinal = "st";
                    }
                    else
                    if (duedateaslocaltime.Day == 2 || duedateaslocaltime.Day == 22)
                    {
                        ordinal = "nd";
                    }
                    else
                    if (duedateaslocaltime.Day == 3 || duedateaslocaltime.Day == 23)
                    {
                        ordinal = "rd";
                    }

                    // This is overwritten first, then prefixed, so saving an edit again rebuilds
                    // the text instead of piling up earlier prefixes.
                    elevArtSupply.warrantyDueDateDescriptive =
                        (adminNotifyTime >= dateTimeNow) ?
                        string.Format("Expiry<br><strong>{0}</strong><br>{1} {2}",
                                      duedateaslocaltime.ToString("dd MMM. yyyy"),
                                      duedateaslocaltime.ToString("MMMM d"),
                                       ordinal
                                       ) : "";


                    // The posted warrantyDurationDescriptive and a newline go in front of the
                    // expiry text; when the text is empty, only the prefix and newline remain.
                    elevArtSupply.warrantyDueDateDescriptive =
                        elevArtSupply.warrantyDurationDescriptive + Environment.NewLine +
                        elevArtSupply.warrantyDueDateDescriptive;


                }

                // The supply start date and period are compared the same way. When neither
                // changed, or one of them is now empty, the end date is left as the mapping set it.
                if ((orig_elevArtSupply.SupplyStartDateUtc.ToString().Trim().ToLower() != elevArtSupply.SupplyStartDateUtc.ToString().Trim().ToLower() ||
                    orig_elevArtSupply.SupplyPeriodDays.ToString().Trim().ToLower() != elevArtSupply.SupplyPeriodDays.ToString().Trim().ToLower())
                    && elevArtSupply.SupplyStartDateUtc.HasValue && elevArtSupply.SupplyPeriodDays.HasValue)
                {

                    // The helper is resolved again because the instance from the warranty block is
                    // scoped to that block.
                    var dateTimeHelper = EngineContext.Current.Resolve<Nop.Services.Helpers.IDateTimeHelper>();
                    // This uses the same calculation as Create: the start date plus the period in
                    // days.
                    var duedateaslocaltime = elevArtSupply.SupplyStartDateUtc.Value.AddDays(elevArtSupply.SupplyPeriodDays.Value);
                    // The local end date is converted to UTC in the current user's time zone. The
                    // value stored is UTC.
                    elevArtSupply.SupplyEndDateUtc = dateTimeHelper.ConvertToUtcTime(duedateaslocaltime, await dateTimeHelper.GetCurrentTimeZoneAsync());
                }
               

                // The update comes before the locale saves, so the row and its per-language values
                // are written in that order.
                await _elevArtSupplyService.UpdateElevArtSupplyAsync(elevArtSupply);
                await UpdateAttributeLocalesAsync(elevArtSupply, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevArtSupply",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevArtSupply"), elevArtSupply.Id), elevArtSupply);

                // The notification is set before the redirect so that it appears on whichever page
                // follows.
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.ElevArtSupply.Updated"));

                if (continueEditing)
                {
                    //selected tab
                    await SaveSelectedTabNameAsync();

                    // Save-and-continue reopens this record's edit page; a plain save returns to
                    // the list.
                    return RedirectToAction(nameof(Edit), new { id = elevArtSupply.Id });
                }

                return RedirectToAction(nameof(List));
            }

            //prepare model
            model = await _elevArtSupplyModelFactory.PrepareElevArtSupplyModelAsync(model, elevArtSupply, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtSupply/Edit.cshtml", model);
        }

        /// <summary>
        /// Deleting is only reachable by POST; a missing id redirects silently like the other
        /// actions.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            //try to get ElevArtSupply with the specified id
            var elevArtSupply = await _elevArtSupplyService.GetElevArtSupplyByIdAsync(id);
            if (elevArtSupply == null)
                return RedirectToAction(nameof(List));

            // The entity object stays in memory after deletion, so its Id is still available for
            // the activity-log text below.
            await _elevArtSupplyService.DeleteElevArtSupplyAsync(elevArtSupply);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevArtSupply",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevArtSupply"), elevArtSupply.Id), elevArtSupply);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.ElevArtSupply.Deleted"));

            return RedirectToAction(nameof(List));
        }


        #endregion
    }
}
