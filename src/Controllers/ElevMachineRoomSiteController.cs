/*
 * Serves the admin pages that list, create, edit and delete machine room site records
 * (elev_machine_room_site). Each action first checks the ManageGeneralEnteries permission and
 * refuses with an access-denied page, or with denied grid JSON for the list post. Page models come
 * from the model factory, and entities are read and written through the site service. After each
 * insert or update, UpdateAttributeLocalesAsync stores per-language Name and FullDescription, then
 * a customer activity entry is logged and a success notification is queued.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevMachineRoomSiteController : BaseAdminController
    {
        #region Fields

        /// <summary>
        /// Every service field is set once in the constructor from the injected arguments and is
        /// not reassigned, so the controller holds the same instances for its lifetime.
        /// </summary>
        private readonly ICustomerActivityService _customerActivityService;
        private readonly IElevMachineRoomSiteModelFactory _elevMachineRoomSiteModelFactory;
        private readonly IElevMachineRoomSiteService _elevMachineRoomSiteService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;

        #endregion

        #region Ctor

        public ElevMachineRoomSiteController(ICustomerActivityService customerActivityService,
                                             IElevMachineRoomSiteModelFactory elevMachineRoomSiteModelFactory,
                                             IElevMachineRoomSiteService elevMachineRoomSiteService,
                                             ILocalizationService localizationService,
                                             ILocalizedEntityService localizedEntityService,
                                             INotificationService notificationService,
                                             IPermissionService permissionService)
        {
            _customerActivityService = customerActivityService;
            _elevMachineRoomSiteModelFactory = elevMachineRoomSiteModelFactory;
            _elevMachineRoomSiteService = elevMachineRoomSiteService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
        }

        #endregion

        #region Utilities
        /// <summary>
        /// Updates the locales async.
        /// </summary>
        /// <param name="elevMachineRoomSite">ElevMachineRoom site.</param>
        /// <param name="model">The model.</param>
        /// <returns>Task.</returns>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_machine_room_site elevMachineRoomSite, ElevMachineRoomSiteModel model)
        {
            // Saves the Name and FullDescription of each locale entry, keyed by its LanguageId; an
            // empty Locales list stores nothing.
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevMachineRoomSite, x => x.Name, localized.Name, localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevMachineRoomSite, x => x.FullDescription, localized.FullDescription, localized.LanguageId);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Lists this instance.
        /// </summary>
        /// <returns>Task of IActionResult</returns>
        public virtual async Task<IActionResult> List()
        {
            // Every action repeats this permission check before reading or writing data; page
            // requests answer a refusal with the standard access-denied view.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //prepare model
            var model = await _elevMachineRoomSiteModelFactory.PrepareElevMachineRoomSiteSearchModelAsync(new ElevMachineRoomSiteSearchModel());

            // Views are addressed by full path inside the plugin folder, so moving or renaming a
            // view file means changing these strings as well.
            return View("~/Plugins/FenriNia.Eevator/Views/IndexElevMachineRoomSite.cshtml", model);
        }

        /// <summary>
        /// Called by the data grid with its paging and filter values; because the grid expects
        /// JSON, a refused permission returns the denied-grid JSON rather than a page.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevMachineRoomSiteSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevMachineRoomSiteModelFactory.PrepareElevMachineRoomSiteListModelAsync(searchModel);

            // The list model built by the factory is serialized as is for the grid to render.
            return Json(model);
        }
        /// <summary>
        /// The create form starts from a new, empty model and a null entity, and the factory fills
        /// it before the view is shown.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //prepare model
            var model = await _elevMachineRoomSiteModelFactory.PrepareElevMachineRoomSiteModelAsync(new ElevMachineRoomSiteModel(), null);

            return View("~/Plugins/FenriNia.Eevator/Views/CreateElevMachineRoomSite.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the posted form contains a
        /// field named save-continue, so one action serves both the save and the save-and-continue
        /// buttons.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevMachineRoomSiteModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            // When validation fails nothing is written; the posted model goes back through the
            // factory and the same create view is shown again with the values the user entered.
            if (ModelState.IsValid)
            {
                //fill entity from model
                var elevMachineRoomSite = model.ToEntity<elev_machine_room_site>();

                //save machine room site
                await _elevMachineRoomSiteService.InsertAsync(elevMachineRoomSite);
                // Runs after InsertAsync, so the entity already carries the Id that the localized
                // values are stored against; saving locales before the insert would attach them to
                // an unsaved Id.
                await UpdateAttributeLocalesAsync(elevMachineRoomSite, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevMachineRoomSite",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevMachineRoomSite"), elevMachineRoomSite.Id), elevMachineRoomSite);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.System.GenCabins.Added"));

                // Save-and-continue opens the Edit page of the new record (a record inserted as Id
                // 12 redirects to Edit with id 12); a plain save returns to the list.
                return continueEditing ? RedirectToAction("Edit", new { id = elevMachineRoomSite.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevMachineRoomSiteModelFactory.PrepareElevMachineRoomSiteModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/CreateElevMachineRoomSite.cshtml", model);
        }

        /// <summary>
        /// Loads the record by id; an unknown id sends the user back to the list instead of showing
        /// an error.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a machine room site with the specified id
            var elevMachineRoomSite = await _elevMachineRoomSiteService.GetByIdAsync(id);
            if (elevMachineRoomSite == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevMachineRoomSiteModelFactory.PrepareElevMachineRoomSiteModelAsync(null, elevMachineRoomSite);
            return View("~/Plugins/FenriNia.Eevator/Views/EditElevMachineRoomSite.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired lets this action match only posts that carry a save or save-continue
        /// field, so other submit buttons on the edit form do not trigger an update.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevMachineRoomSiteModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a machine room site with the specified id
            var elevMachineRoomSite = await _elevMachineRoomSiteService.GetByIdAsync(model.Id);
            // The record is reloaded by the posted Id; if it no longer exists, the post is dropped
            // and the list is shown without any message.
            if (elevMachineRoomSite == null)
                return RedirectToAction("List");

            // On valid input, ToEntity with the loaded instance copies the model's values onto
            // that entity, so the update targets the stored row rather than a new object.
            if (ModelState.IsValid)
            {
                //fill entity from model
                elevMachineRoomSite = model.ToEntity(elevMachineRoomSite);

                //save machine room site
                await _elevMachineRoomSiteService.UpdateAsync(elevMachineRoomSite);
                // Posted locale entries overwrite the stored per-language Name and
                // FullDescription; languages missing from model.Locales keep their current values.
                await UpdateAttributeLocalesAsync(elevMachineRoomSite, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevMachineRoomSite",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevMachineRoomSite"), elevMachineRoomSite.Id), elevMachineRoomSite);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.System.ElevMachineRoomSite.Updated"));

                return continueEditing ? RedirectToAction("Edit", new { id = elevMachineRoomSite.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevMachineRoomSiteModelFactory.PrepareElevMachineRoomSiteModelAsync(model, elevMachineRoomSite, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/EditElevMachineRoomSite.cshtml", model);
        }

        /// <summary>
        /// Deletion accepts only POST. A missing id simply returns to the list with no log or
        /// notification. The entity's Id is still readable after DeleteAsync, so the activity entry
        /// below records which record was removed.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a machine room site with the specified id
            var elevMachineRoomSite = await _elevMachineRoomSiteService.GetByIdAsync(id);
            if (elevMachineRoomSite == null)
                return RedirectToAction("List");

            //delete machine room site
            await _elevMachineRoomSiteService.DeleteAsync(elevMachineRoomSite);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevMachineRoomSite",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevMachineRoomSite"), elevMachineRoomSite.Id), elevMachineRoomSite);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.System.GenCaBins.Deleted"));

            return RedirectToAction("List");
        }
        #endregion
    }
}
