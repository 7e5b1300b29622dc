/*
 * Admin pages for elev_operation_method records: grid list, create, edit and delete, all protected
 * by the ManageAttributes permission. The model factory prepares the search, grid and form models,
 * the method service persists the entities, and UpdateAttributeLocalesAsync stores the
 * per-language Name and FullDescription after each save. After a successful write, the flow logs
 * an activity, shows a success notification and redirects. When continuing to edit, it first
 * stores the selected tab so the Edit page reopens on it. When validation fails, the factory
 * rebuilds the posted model and the same view is rendered again.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.ExportImport;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Web.Framework.Validators;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Services;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevOperationMethodController : BaseAdminController
    {
        #region Fields

        /// <summary>
        /// Receives an activity entry with the entity after each add, edit or delete.
        /// </summary>
        private readonly ICustomerActivityService _customerActivityService;
        /// <summary>
        /// Prepares the search model, the grid page data and the create/edit form models for
        /// methods.
        /// </summary>
        private readonly IElevOperationMethodModelFactory _elevOperationMethodModelFactory;
        /// <summary>
        /// Reads and writes elev_operation_method entities.
        /// </summary>
        private readonly IElevOperationMethodService _elevOperationMethodService;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Persists translated property values, one per language and property.
        /// </summary>
        private readonly ILocalizedEntityService _localizedEntityService;
        /// <summary>
        /// Holds success messages until the next rendered page.
        /// </summary>
        private readonly INotificationService _notificationService;
        /// <summary>
        /// Every action first checks ManageAttributes and stops with an access-denied result if the
        /// check fails.
        /// </summary>
        private readonly IPermissionService _permissionService;

        #endregion

        #region Ctor

        /// <summary>
        /// Dependencies are injected once and are only read afterwards.
        /// </summary>
        public ElevOperationMethodController(ICustomerActivityService customerActivityService,
                                             IElevOperationMethodModelFactory elevOperationMethodModelFactory,
                                             IElevOperationMethodService elevOperationMethodService,
                                             ILocalizationService localizationService,
                                             ILocalizedEntityService localizedEntityService,
                                             INotificationService notificationService,
                                             IPermissionService permissionService)
        {
            _customerActivityService = customerActivityService;
            _elevOperationMethodModelFactory = elevOperationMethodModelFactory;
            _elevOperationMethodService = elevOperationMethodService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
        }

        #endregion

        /// <summary>
        /// Walks the model's locale entries and saves Name and FullDescription for each LanguageId
        /// against the entity, so the entity needs its Id first. For example, three languages
        /// produce six saved values, and no entries produce none.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(
            elev_operation_method elevOperationMethod,
            ElevOperationMethodModel model)
        {
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevOperationMethod,
                    x => x.Name,
                    localized.Name,
                    localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevOperationMethod,
                    x => x.FullDescription,
                    localized.FullDescription,
                    localized.LanguageId);
            }
        }

        /// <summary>
        /// Renders the list page with an empty search model; the rows are loaded afterwards through
        /// the POST overload.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
                return AccessDeniedView();

            var searchModel = await _elevOperationMethodModelFactory.PrepareElevOperationMethodSearchModelAsync();

            return View(viewName: "~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevOperationMethod/List.cshtml", searchModel);
        }

        /// <summary>
        /// Grid data endpoint: it filters and pages according to the search model and returns JSON.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevOperationMethodSearchModel searchModel)
        {
            // The denial is sent as JSON so that the grid script can handle it instead of
            // receiving an HTML page.
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
                return await AccessDeniedDataTablesJson();

            var model = await _elevOperationMethodModelFactory.PrepareElevOperationMethodListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// A fresh model and a null entity let the factory set up a blank form.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
                return AccessDeniedView();

            // The null second argument tells the factory there is no stored entity to read from.
            var model = await _elevOperationMethodModelFactory.PrepareElevOperationMethodModelAsync(new ElevOperationMethodModel(), null);

            return View(viewName: "~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevOperationMethod/Create.cshtml", model);
        }

        /// <summary>
        /// continueEditing becomes true when the submit came from the "save-continue" button.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevOperationMethodModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
                return AccessDeniedView();

            // Invalid input skips all persistence and redisplays the form with what the user
            // entered.
            if (ModelState.IsValid)
            {
                // Creates a new entity from the posted model.
                var elevOperationMethod = model.ToEntity<elev_operation_method>();

                // Must come before the locale save and the log entry, since both rely on the Id
                // assigned here.
                await _elevOperationMethodService.InsertElevOperationMethodAsync(elevOperationMethod);

                // Attaches translations to the newly assigned Id.
                await UpdateAttributeLocalesAsync(elevOperationMethod, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevOperationMethod",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevOperationMethod"), elevOperationMethod.Id), elevOperationMethod);

                // Queued here so the notification shows up on the page reached by the redirect.
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Catalog.Attributes.ElevOperationMethods.Added"));

                // For "save and continue", the current tab is saved before jumping to the new
                // record's Edit page.
                if (continueEditing)
                {
                    //selected tab
                    await SaveSelectedTabNameAsync();

                    return RedirectToAction(nameof(Edit), new { id = elevOperationMethod.Id });
                }

                // A plain save goes back to the list.
                return RedirectToAction(nameof(List));
            }

            //prepare model
            model = await _elevOperationMethodModelFactory.PrepareElevOperationMethodModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View(viewName: "~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevOperationMethod/Create.cshtml", model);
        }

        /// <summary>
        /// Opens the edit form for an existing record; an unknown id redirects to the list.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
                return AccessDeniedView();

            //try to get a elevOperationMethod with the specified id
            var elevOperationMethod = await _elevOperationMethodService.GetElevOperationMethodByIdAsync(id);
            if (elevOperationMethod == null)
                return RedirectToAction(nameof(List));

            //prepare model
            var model = await _elevOperationMethodModelFactory.PrepareElevOperationMethodModelAsync(null, elevOperationMethod);

            return View(viewName: "~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevOperationMethod/Edit.cshtml", model);
        }

        /// <summary>
        /// Accepts only posts from a "save" or "save-continue" button, and continueEditing tells
        /// them apart.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing"), FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevOperationMethodModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
                return AccessDeniedView();

            //try to get a elevOperationMethod with the specified id
            var elevOperationMethod = await _elevOperationMethodService.GetElevOperationMethodByIdAsync(model.Id);
            // If the record is missing, the user goes back to the list without any write.
            if (elevOperationMethod is null)
                return RedirectToAction(nameof(List));

            // Only a valid model updates the entity; otherwise the posted model and the stored
            // entity are used to rebuild the form.
            if (ModelState.IsValid)
            {
                //fill entity from model
                elevOperationMethod = model.ToEntity(elevOperationMethod);
                // The mapping above copied the posted values onto the loaded entity, and this
                // saves them.
                await _elevOperationMethodService.UpdateElevOperationMethodAsync(elevOperationMethod);

                // Rewrites each posted language's Name and FullDescription.
                await UpdateAttributeLocalesAsync(elevOperationMethod, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevOperationMethod",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevOperationMethod"), elevOperationMethod.Id), elevOperationMethod);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Catalog.Attributes.ElevOperationMethods.Updated"));

                // Keeps the user on the same tab and record when "save and continue" was used.
                if (continueEditing)
                {
                    //selected tab
                    await SaveSelectedTabNameAsync();

                    return RedirectToAction(nameof(Edit), new { id = elevOperationMethod.Id });
                }

                return RedirectToAction(nameof(List));
            }

            //prepare model
            model = await _elevOperationMethodModelFactory.PrepareElevOperationMethodModelAsync(model, elevOperationMethod, true);

            //if we got this far, something failed, redisplay form
            return View(viewName: "~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevOperationMethod/Edit.cshtml", model);
        }

        /// <summary>
        /// Deletes by id. A missing record raises ArgumentException, so the request fails without
        /// deleting or logging anything.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
                return AccessDeniedView();

            //try to get a elevOperationMethod with the specified id
            var elevOperationMethod = await _elevOperationMethodService.GetElevOperationMethodByIdAsync(id)
                ?? throw new ArgumentException("No elevOperationMethod found with the specified id", nameof(id));

            // The removed entity stays available in memory for the log entry that follows.
            await _elevOperationMethodService.DeleteElevOperationMethodAsync(elevOperationMethod);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevOperationMethod",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevOperationMethod"), elevOperationMethod.Id), elevOperationMethod);

            // The notification is shown on the list page after the redirect.
            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Catalog.Attributes.ElevOperationMethods.Deleted"));

            return RedirectToAction(nameof(List));
        }
    }
}
