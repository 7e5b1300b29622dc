/*
 * Serves the admin pages that list, create, edit and delete elevator warranty records. Every
 * action first checks the ManageAcl permission; a failed check returns the access-denied view, or
 * access-denied grid JSON for the grid's POST. Create and Edit map the posted model onto an
 * entity, convert the entered start date to UTC, store the record, then save its per-language
 * texts, log the activity and show a notification. The notification, like every activity log entry
 * here, uses a localized resource string. They then redirect to the list or back to the edit page,
 * depending on which save button was pressed, while an invalid post rebuilds the model through the
 * factory and shows the form again.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Logging;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Services;

using Nop.Services.Catalog;
using Nop.Services.Customers;
using Nop.Services.Directory;
using Nop.Services.ExportImport;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Services.Stores;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Framework;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Extensions;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Web.Framework.Models.Extensions;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevArtWarrentyController : BaseAdminController
    {
        #region Fields

        private readonly ICustomerActivityService _customerActivityService;
        /// <summary>
        /// Converts the start date entered in the current user's time zone to UTC in both Create
        /// and Edit.
        /// </summary>
        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly IElevArtWarrentyModelFactory _elevArtWarrentyModelFactory;
        private readonly IElevArtWarrentyService _elevArtWarrentyService;
        private readonly ILocalizationService _localizationService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly IWorkContext _workContext;
        /// <summary>
        /// Writes the per-language Name, Description and Body values in
        /// UpdateAttributeLocalesAsync.
        /// </summary>
        private readonly ILocalizedEntityService _localizedEntityService;

        #endregion

        #region Ctor

        /// <summary>
        /// Only stores the injected services; no work is done until an action runs.
        /// </summary>
        public ElevArtWarrentyController(ICustomerActivityService customerActivityService,
                                         IDateTimeHelper dateTimeHelper,
                                         IElevArtWarrentyModelFactory elevArtWarrentyModelFactory,
                                         IElevArtWarrentyService elevArtWarrentyService,
                                         ILocalizationService localizationService,
                                         INotificationService notificationService,
                                         IPermissionService permissionService,
                                         IWorkContext workContext,
                                         ILocalizedEntityService localizedEntityService)
        {
            _customerActivityService = customerActivityService;
            _dateTimeHelper = dateTimeHelper;
            _elevArtWarrentyModelFactory = elevArtWarrentyModelFactory;
            _elevArtWarrentyService = elevArtWarrentyService;
            _localizationService = localizationService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _workContext = workContext;
            _localizedEntityService = localizedEntityService;
        }

        #endregion

        /// <summary>
        /// Saves the per-language Name, Description and Body of the warranty record; both Create and
        /// Edit call it after the record is saved, as the values are keyed by its Id.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_art_warrenty elevArtWarrenty, ElevArtWarrentyModel model)
        {
            // A null Locales list is treated as empty, so no localized values are written and no
            // exception is thrown.
            foreach (var localized in model.Locales ?? new List<ElevArtWarrentyLocalizedModel>())
            {
                // The three saves for each language run one after another, so a model with two
                // locales makes six calls.
                await _localizedEntityService.SaveLocalizedValueAsync(elevArtWarrenty, x => x.Name, localized.Name, localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevArtWarrenty, x => x.Description, localized.Description, localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevArtWarrenty, x => x.Body, localized.Body, localized.LanguageId);
            }
        }

        /// <summary>
        /// Builds an empty search model for the page; the grid rows are fetched afterwards through
        /// the POST List action.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            // The permission check comes before any data is read, so denied users never reach the
            // factory.
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAcl))
                return AccessDeniedView();

            var model = await _elevArtWarrentyModelFactory.PrepareElevArtWarrentySearchModelAsync(new ElevArtWarrentySearchModel());

            // The full plugin path is given because the view lives in the plugin's folder, not
            // where the default controller-name lookup would search.
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevArtWarrenty/List.cshtml", model);
        }

        /// <summary>
        /// Called by the page's grid, so a denied user gets grid-shaped JSON rather than an HTML
        /// view.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevArtWarrentySearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAcl))
                return await AccessDeniedDataTablesJson();

            var model = await _elevArtWarrentyModelFactory.PrepareElevArtWarrentyListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// Passing a null entity tells the factory there is no stored record to copy values from.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAcl))
                return AccessDeniedView();

            // A blank model is passed in for the factory to fill with defaults for the empty form.
            var model = await _elevArtWarrentyModelFactory.PrepareElevArtWarrentyModelAsync(new ElevArtWarrentyModel(), null);

            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevArtWarrenty/Create.cshtml", model);
        }

        /// <summary>
        /// continueEditing becomes true when the form was submitted with the field named
        /// save-continue.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevArtWarrentyModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAcl))
                return AccessDeniedView();
            // An invalid model skips all storage and falls through to redisplay the form with its
            // errors.
            if (ModelState.IsValid)
            {
                var elevArtWarrenty = model.ToEntity<elev_art_warrenty>();

                // Name is set again after the mapping, so it holds the posted value even if the
                // mapping leaves it unset.
                elevArtWarrenty.Name = model.Name;

                // The form holds the start date in the user's own time zone even though the
                // property name says UTC. It is converted before storing, so a 10:00 entry made at
                // UTC+2 is saved as 08:00.
                elevArtWarrenty.WarrentyStartDateUtc = model.WarrentyStartDateUtc.HasValue ? _dateTimeHelper.ConvertToUtcTime(model.WarrentyStartDateUtc.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync()) : null;

                // Insert comes before the locales, logging and the redirect, because the Id they
                // use is only set once the record is stored.
                await _elevArtWarrentyService.InsertElevArtWarrentyAsync(elevArtWarrenty);
                // Runs after the insert so the localized values can be tied to the new record's
                // Id.
                await UpdateAttributeLocalesAsync(elevArtWarrenty, model);
                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevArtWarrenty", await _localizationService.GetResourceAsync("Service.AddNewService"), elevArtWarrenty);

                // Only reached after the insert and the locale saves have completed.
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Elevators.ElevArtWarrenty.Added"));

                // The plain save button returns to the list, and save-continue reopens the new
                // record for editing.
                if (!continueEditing)
                    return RedirectToAction("List");

                // The Id set by the insert is passed as the route value, so the edit page loads
                // the stored record.
                return RedirectToAction("Edit", new { id = elevArtWarrenty.Id });
            }

            //prepare model
            model = await _elevArtWarrentyModelFactory.PrepareElevArtWarrentyModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevArtWarrenty/Create.cshtml", model);
        }

        /// <summary>
        /// An unknown id sends the user back to the list instead of showing an error page.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAcl))
                return AccessDeniedView();

            //try to get an art warranty by id
            var elevArtWarrenty = await _elevArtWarrentyService.GetElevArtWarrentyByIdAsync(id);
            // No record was found for the id, so there is nothing to edit.
            if (elevArtWarrenty == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevArtWarrentyModelFactory.PrepareElevArtWarrentyModelAsync(null, elevArtWarrenty);

            // The model comes only from the stored record, so the form shows its saved values.
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevArtWarrenty/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired makes this action match only posts carrying a save or save-continue
        /// field, so other submit buttons on the page do not reach it.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevArtWarrentyModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAcl))
                return AccessDeniedView();

            //try to get an art warranty with the specified id
            var elevArtWarrenty = await _elevArtWarrentyService.GetElevArtWarrentyByIdAsync(model.Id);
            // If the record was removed meanwhile, the posted changes are dropped and the user
            // returns to the list.
            if (elevArtWarrenty == null)
                return RedirectToAction("List");

            // On a failed validation the loaded record is left unchanged and is passed with the
            // posted model to rebuild the form.
            if (ModelState.IsValid)
            {
                var currentCustomer = await _workContext.GetCurrentCustomerAsync();

                // The posted values are copied onto the loaded record.
                elevArtWarrenty = model.ToEntity(elevArtWarrenty);
               
                // This runs after the mapping, so the converted UTC value replaces whatever the
                // mapper copied. A cleared date stays null.
                elevArtWarrenty.WarrentyStartDateUtc = model.WarrentyStartDateUtc.HasValue ? _dateTimeHelper.ConvertToUtcTime(model.WarrentyStartDateUtc.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync()) : null;

                // The update comes before the locale saves so both work on the same, already
                // stored record.
                await _elevArtWarrentyService.UpdateElevArtWarrentyAsync(elevArtWarrenty);
                // Each posted language overwrites that language's Name, Description and Body for
                // this record.
                await UpdateAttributeLocalesAsync(elevArtWarrenty, model);
                //activity log
                await _customerActivityService.InsertActivityAsync("EditService", await _localizationService.GetResourceAsync("Service.EditService"), elevArtWarrenty);

                // Only shown once the update and the locale saves have succeeded.
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Elevators.ElevArtWarrenty.Updated"));

                if (!continueEditing)
                    return RedirectToAction("List");

                // Redirecting after the post means a browser refresh reloads the edit page rather
                // than posting the form again.
                return RedirectToAction("Edit", new { id = elevArtWarrenty.Id });
            }

            //prepare model
            model = await _elevArtWarrentyModelFactory.PrepareElevArtWarrentyModelAsync(model, elevArtWarrenty, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevArtWarrenty/Edit.cshtml", model);
        }

        /// <summary>
        /// Only accepts POST, so a plain link or GET request cannot delete a record.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAcl))
                return AccessDeniedView();

            //try to get an art warranty with the specified id
            var elevArtWarrenty = await _elevArtWarrentyService.GetElevArtWarrentyByIdAsync(id);
            // A missing record is treated as already gone: the user returns to the list with no
            // message.
            if (elevArtWarrenty == null)
                return RedirectToAction("List");

            // The record is deleted before logging, and the log entry is written from the entity
            // still held in memory.
            await _elevArtWarrentyService.DeleteElevArtWarrentyAsync(elevArtWarrenty);
            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteService", await _localizationService.GetResourceAsync("Service.DeleteService"), elevArtWarrenty);

            // Shown on the list page that the redirect below opens.
            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Elevators.ElevArtWarrenty.Deleted"));

            // Delete always ends on the list, since the deleted record cannot be edited.
            return RedirectToAction("List");
        }
    }
}
