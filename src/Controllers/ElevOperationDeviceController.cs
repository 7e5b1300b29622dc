/*
 * Admin pages for elev_operation_device records: a grid list, create, edit and delete, each
 * allowed only when the current user holds the ManageAttributes permission. The model factory
 * builds the view models, the device service loads and stores entities, and
 * UpdateAttributeLocalesAsync writes the per-language Name and FullDescription once the entity has
 * been saved. Each successful write is followed by an activity-log entry and a success
 * notification, and then a redirect to Edit or List. When validation fails, the factory rebuilds
 * the posted model and the same form is shown again.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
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
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Web.Framework.Validators;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Services;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevOperationDeviceController : BaseAdminController
    {
        #region Fields

        /// <summary>
        /// Records add, edit and delete actions in the activity log, together with the affected
        /// entity.
        /// </summary>
        private readonly ICustomerActivityService _customerActivityService;
        /// <summary>
        /// Builds the search model, the grid data and the create/edit form models for devices.
        /// </summary>
        private readonly IElevOperationDeviceModelFactory _elevOperationDeviceModelFactory;
        /// <summary>
        /// Loads, inserts, updates and deletes elev_operation_device entities.
        /// </summary>
        private readonly IElevOperationDeviceService _elev_OperationDeviceService;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Stores translated property values per language for an entity.
        /// </summary>
        private readonly ILocalizedEntityService _localizedEntityService;
        /// <summary>
        /// Queues the success messages shown after a redirect.
        /// </summary>
        private readonly INotificationService _notificationService;
        /// <summary>
        /// Checked at the start of every action against ManageAttributes.
        /// </summary>
        private readonly IPermissionService _permissionService;

        #endregion

        #region Ctor

        /// <summary>
        /// All collaborators come from dependency injection and are kept in readonly fields for the
        /// lifetime of the controller.
        /// </summary>
        public ElevOperationDeviceController(ICustomerActivityService customerActivityService,
                                             IElevOperationDeviceModelFactory elevOperationDeviceModelFactory,
                                             IElevOperationDeviceService elevOperationDeviceService,
                                             ILocalizationService localizationService,
                                             ILocalizedEntityService localizedEntityService,
                                             INotificationService notificationService,
                                             IPermissionService permissionService)
        {
            _customerActivityService = customerActivityService;
            _elevOperationDeviceModelFactory = elevOperationDeviceModelFactory;
            _elev_OperationDeviceService = elevOperationDeviceService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
        }

        #endregion

        /// <summary>
        /// Saves Name and FullDescription for each language entry on the model, keyed to the
        /// entity. The entity must already be stored so that it has its Id. For example, two locale
        /// entries lead to four saved values, and an empty Locales list saves nothing.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(
            elev_operation_device elevOperationDevice,
            ElevOperationDeviceModel model)
        {
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevOperationDevice,
                    x => x.Name,
                    localized.Name,
                    localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevOperationDevice,
                    x => x.FullDescription,
                    localized.FullDescription,
                    localized.LanguageId);
            }
        }

        /// <summary>
        /// GET entry page: shows the search form and grid shell, and the grid then fetches rows
        /// from the POST overload.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
                return AccessDeniedView();

            var searchModel = await _elevOperationDeviceModelFactory.PrepareElevOperationDeviceSearchModelAsync();

            return View(viewName: "~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevOperationDevice/List.cshtml", searchModel);
        }

        /// <summary>
        /// Called by the grid to get one page of rows, so it answers with JSON rather than a view.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevOperationDeviceSearchModel searchModel)
        {
            // A JSON denial is returned here because the caller is a data-table request, not a
            // page load.
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
                return await AccessDeniedDataTablesJson();

            var model = await _elevOperationDeviceModelFactory.PrepareElevOperationDeviceListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// Starts from an empty model and no entity, so the factory fills in defaults for a new
        /// record.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
                return AccessDeniedView();

            var model = await _elevOperationDeviceModelFactory.PrepareElevOperationDeviceModelAsync(new ElevOperationDeviceModel(), null);

            return View(viewName: "~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevOperationDevice/Create.cshtml", model);
        }

        /// <summary>
        /// The platform filter sets continueEditing to true when the form was posted with the
        /// "save-continue" button.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevOperationDeviceModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
                return AccessDeniedView();

            // On a valid model the entity is created; otherwise the request falls through to
            // redisplay the form with the posted values.
            if (ModelState.IsValid)
            {
                // Maps the posted model to a new entity.
                var elevOperationDevice = model.ToEntity<elev_operation_device>();

                // Inserting first gives the entity its Id, which the locale save and the activity
                // log below both use.
                await _elev_OperationDeviceService.InsertElevOperationDeviceAsync(elevOperationDevice);

                // Runs after the insert so that the localized values attach to the new Id.
                await UpdateAttributeLocalesAsync(elevOperationDevice, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevOperationDevice",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevOperationDevice"), elevOperationDevice.Id), elevOperationDevice);

                // Shown on the page reached by the redirect.
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Catalog.Attributes.ElevOperationDevices.Added"));

                // "Save and continue" opens the new record for editing; a plain save returns to
                // the list.
                return continueEditing
                    ? RedirectToAction("Edit", new { id = elevOperationDevice.Id })
                    : RedirectToAction("List");
            }

            //prepare model
            model = await _elevOperationDeviceModelFactory.PrepareElevOperationDeviceModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View(viewName: "~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevOperationDevice/Create.cshtml", model);
        }

        /// <summary>
        /// Shows the edit form for an existing device; an unknown id sends the user back to the
        /// list instead of showing an error.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
                return AccessDeniedView();

            //try to get a elevOperationDevice with the specified id
            var elevOperationDevice = await _elev_OperationDeviceService.GetElevOperationDeviceByIdAsync(id);
            if (elevOperationDevice == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevOperationDeviceModelFactory.PrepareElevOperationDeviceModelAsync(null, elevOperationDevice);

            return View(viewName: "~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevOperationDevice/Edit.cshtml", model);
        }

        /// <summary>
        /// The request only reaches this action from a "save" or "save-continue" button, and
        /// continueEditing reflects which one was pressed.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing"), FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevOperationDeviceModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
                return AccessDeniedView();

            //try to get a elevOperationDevice with the specified id
            var elevOperationDevice = await _elev_OperationDeviceService.GetElevOperationDeviceByIdAsync(model.Id);
            // A record that is missing (for example, deleted since the form was opened) sends the
            // user to the list and nothing is saved.
            if (elevOperationDevice is null)
                return RedirectToAction("List");

            // On invalid input the loaded entity stays unchanged and is passed to the factory with
            // the posted model to rebuild the form.
            if (ModelState.IsValid)
            {
                //fill entity from model
                elevOperationDevice = model.ToEntity(elevOperationDevice);
                // The posted values have been mapped onto the tracked entity above, so this writes
                // the changes in place.
                await _elev_OperationDeviceService.UpdateElevOperationDeviceAsync(elevOperationDevice);

                // Overwrites the per-language values with what was posted for each language entry.
                await UpdateAttributeLocalesAsync(elevOperationDevice, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevOperationDevice",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevOperationDevice"), elevOperationDevice.Id), elevOperationDevice);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Catalog.Attributes.ElevOperationDevices.Updated"));

                // Same redirect choice as in Create: back to this record or to the list.
                return continueEditing
                    ? RedirectToAction("Edit", new { id = elevOperationDevice.Id })
                    : RedirectToAction("List");
            }

            //prepare model
            model = await _elevOperationDeviceModelFactory.PrepareElevOperationDeviceModelAsync(model, elevOperationDevice, true);

            //if we got this far, something failed, redisplay form
            return View(viewName: "~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevOperationDevice/Edit.cshtml", model);
        }

        /// <summary>
        /// Deletes by id. An id with no record throws ArgumentException instead of redirecting, so
        /// nothing is logged or deleted.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
                return AccessDeniedView();

            //try to get a elevOperationDevice with the specified id
            var elevOperationDevice = await _elev_OperationDeviceService.GetElevOperationDeviceByIdAsync(id)
                ?? throw new ArgumentException("No elevOperationDevice found with the specified id", nameof(id));

            // The entity is still held in memory afterwards, so its Id can still be used in the
            // log entry below.
            await _elev_OperationDeviceService.DeleteElevOperationDeviceAsync(elevOperationDevice);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevOperationDevice",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevOperationDevice"), elevOperationDevice.Id), elevOperationDevice);

            // The success message is queued before the redirect so that the list page shows it.
            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Catalog.Attributes.ElevOperationDevices.Deleted"));

            return RedirectToAction("List");
        }
    }
}
