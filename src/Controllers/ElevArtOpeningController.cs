/*
 * Serves the admin pages that list, create, edit and delete opening records of type
 * elev_art_opening. Each action checks the ManageGeneralEnteries permission, then uses the model
 * factory for view models and the opening service for storage. The per-language Name, Description
 * and Body are saved through the localized entity service. Create and Edit save the mapped entity
 * as posted, with no customer, store or date stamped onto it. Successful writes log an activity,
 * show a notification and redirect to the list, while invalid input rebuilds the form and shows it
 * again.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Nop.Core;
using Nop.Core.Domain.Logging;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Extensions;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nop.Services.Localization;
using Nop.Services.Security;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevArtOpeningController : BaseAdminController
    {
        #region Fields

        private readonly ICustomerActivityService _customerActivityService;
        private readonly IElevArtOpeningModelFactory _elevArtOpeningModelFactory;
        private readonly IElevArtOpeningService _elevArtOpeningService;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Writes the per-language values in UpdateLocalesAsync, always after the main record has
        /// been saved.
        /// </summary>
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        /// <summary>
        /// Checked at the start of every action; a denied request stops before any data is read.
        /// </summary>
        private readonly IPermissionService _permissionService;

        #endregion

        #region Ctor

        /// <summary>
        /// Only stores each injected service; no other work happens at construction.
        /// </summary>
        public ElevArtOpeningController(ICustomerActivityService customerActivityService,
                                        IElevArtOpeningModelFactory elevArtOpeningModelFactory,
                                        IElevArtOpeningService elevArtOpeningService,
                                        ILocalizationService localizationService,
                                        ILocalizedEntityService localizedEntityService,
                                        INotificationService notificationService,
                                        IPermissionService permissionService)
        {
            _customerActivityService = customerActivityService;
            _elevArtOpeningModelFactory = elevArtOpeningModelFactory;
            _elevArtOpeningService = elevArtOpeningService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Saves the per-language Name, Description and Body of each locale entry; the entity must
        /// already have its Id.
        /// </summary>
        protected virtual async Task UpdateLocalesAsync(elev_art_opening elevArtOpening, ElevArtOpeningModel model)
        {
            // A null Locales collection saves nothing and raises no error. Each entry causes three
            // saves for its LanguageId, so three languages give nine saves.
            foreach (var localized in model.Locales ?? new List<ElevArtOpeningLocalizedModel>())
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevArtOpening, x => x.Name, localized.Name, localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevArtOpening, x => x.Description, localized.Description, localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevArtOpening, x => x.Body, localized.Body, localized.LanguageId);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Admin list page for opening records. It uses the same general entries check as the
        /// maintenance screens.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //prepare model
            var model = await _elevArtOpeningModelFactory.PrepareElevArtOpeningSearchModelAsync(new ElevArtOpeningSearchModel());
            // The view is named by its full path inside the plugin folder instead of relying on
            // the default view lookup.
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtOpening/List.cshtml", model);
        }

        /// <summary>
        /// Data-table endpoint: the factory turns the posted paging and filter values into a list
        /// model, which is returned as JSON.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevArtOpeningSearchModel searchModel)
        {
            // A denied caller gets the data-table access-denied JSON instead of a view.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevArtOpeningModelFactory.PrepareElevArtOpeningListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// Shows an empty create form built from a fresh model with no entity.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //prepare model
            var model = await _elevArtOpeningModelFactory.PrepareElevArtOpeningModelAsync(new ElevArtOpeningModel(), null);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtOpening/Create.cshtml", model);
        }

        /// <summary>
        /// continueEditing is true when the posted form contains a field named save-continue.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevArtOpeningModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            // Invalid input skips every write and falls through to rebuild the form from the
            // posted model.
            if (ModelState.IsValid)
            {
                // The entity is built only from the posted values; nothing else is assigned before
                // the insert.
                var elevArtOpening = model.ToEntity<elev_art_opening>();

                // The insert comes first so the record has its Id before its locales are saved. If
                // it throws, no locales, log entry or notification follow.
                await _elevArtOpeningService.InsertElevArtOpeningAsync(elevArtOpening);
                // The activity entry below formats the ActivityLog.AddNewElevArtOpenings resource
                // with the record's Name. It is filed under the AddNewElevArtOpenings keyword,
                // whose plural ending differs from the EditElevArtOpening and DeleteElevArtOpening
                // keywords.
                await UpdateLocalesAsync(elevArtOpening, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevArtOpenings",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevArtOpenings"), elevArtOpening.Name), elevArtOpening);

                // The success text comes from the shared Common.ElementAddedSuccessfully resource.
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Common.ElementAddedSuccessfully"));

                // Redirecting after the post returns to the list, so refreshing the page does not
                // submit the form again.
                return RedirectToAction("List");
            }

            //prepare model
            model = await _elevArtOpeningModelFactory.PrepareElevArtOpeningModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtOpening/Create.cshtml", model);
        }

        /// <summary>
        /// An unknown id returns to the list instead of showing an error page.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            var elevArtOpening = await _elevArtOpeningService.GetElevArtOpeningByIdAsync(id);
            if (elevArtOpening == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevArtOpeningModelFactory.PrepareElevArtOpeningModelAsync(null, elevArtOpening);
            // showtour comes from the request and is copied onto the model after the factory has
            // built it.
            model.ShowTour = showtour;

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtOpening/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired limits this action to posts that contain a save or save-continue
        /// field.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevArtOpeningModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a elevArtOpening with the specified id
            var elevArtOpening = await _elevArtOpeningService.GetElevArtOpeningByIdAsync(model.Id);

            // If the record no longer exists, the user returns to the list and nothing is saved.
            if (elevArtOpening == null)
                return RedirectToAction("List");

            // Validation is checked after the lookup, so a missing record redirects even when the
            // input is invalid.
            if (ModelState.IsValid)
            {
                // Posted values are mapped onto the loaded entity, so the update applies to the
                // same record and keeps its Id.
                elevArtOpening = model.ToEntity(elevArtOpening);

                await _elevArtOpeningService.UpdateElevArtOpeningAsync(elevArtOpening);
                // Only the languages listed in Locales are written; any other language keeps its
                // stored values.
                await UpdateLocalesAsync(elevArtOpening, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevArtOpening",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevArtOpening"), elevArtOpening.Name), elevArtOpening);

                // The confirmation text comes from the Admin.SupplierManagement.Suppliers.Updated
                // resource, as in the maintenance controller.
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.SupplierManagement.Suppliers.Updated"));

                return RedirectToAction("List");
            }

            //prepare model
            model = await _elevArtOpeningModelFactory.PrepareElevArtOpeningModelAsync(model, elevArtOpening, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtOpening/Edit.cshtml", model);
        }

        /// <summary>
        /// Accepts only POST, so following a plain link cannot delete a record.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a elevArtOpening with the specified id
            var elevArtOpening = await _elevArtOpeningService.GetElevArtOpeningByIdAsync(id);

            // An unknown id returns to the list without deleting or logging anything.
            if (elevArtOpening == null)
                return RedirectToAction("List");
            
            // The record is removed permanently. Its Name is read from the entity still
            // held in memory for the log entry.
            await _elevArtOpeningService.DeleteElevArtOpeningAsync(elevArtOpening);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevArtOpening",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevArtOpening"), elevArtOpening.Name), elevArtOpening);

            // The confirmation text comes from the Admin.SupplierManagement.Suppliers.Deleted
            // resource.
            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.SupplierManagement.Suppliers.Deleted"));

            return RedirectToAction("List");
        }
        #endregion
    }
}
