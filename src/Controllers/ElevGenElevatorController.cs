/*
 * Admin screens for elev_gen_elevator records: a grid, create and edit forms, delete, and a popup
 * for picking a product. Every action except Index first checks the ManageProducts permission. GET
 * actions build their models through the elevator model factory and render views from the plugin's
 * ElevGenElevator folder. Valid create and edit posts map the model to an entity, save it through
 * the elevator service, store localized names, log an activity and show a success notice before
 * redirecting. Invalid posts rebuild the model through the factory and show the form again.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Catalog;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Services.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevGenElevatorController : BaseAdminController
    {
        #region Fields

        private readonly ICustomerActivityService _customerActivityService;
        /// <summary>
        /// Builds every view model used here: the search model, the grid data, the form model and
        /// the product search model.
        /// </summary>
        private readonly IElevGenElevatorModelFactory _elevGenElevatorModelFactory;
        /// <summary>
        /// Loads, inserts, updates and deletes the elev_gen_elevator entities that these actions
        /// work on.
        /// </summary>
        private readonly IElevGenElevatorService _elevGenElevatorService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly IProductService _productService;

        #endregion

        #region Ctor

        /// <summary>
        /// Stores the injected services for the actions below. None of them is checked for null
        /// here.
        /// </summary>
        public ElevGenElevatorController(ICustomerActivityService customerActivityService,
                                         IElevGenElevatorModelFactory elevGenElevatorModelFactory,
                                         IElevGenElevatorService elevGenElevatorService,
                                         ILocalizationService localizationService,
                                         ILocalizedEntityService localizedEntityService,
                                         INotificationService notificationService,
                                         IPermissionService permissionService,
                                         IProductService productService)
        {
            _customerActivityService = customerActivityService;
            _elevGenElevatorModelFactory = elevGenElevatorModelFactory;
            _elevGenElevatorService = elevGenElevatorService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _productService = productService;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// This saves one localized Name per entry in model.Locales, keyed by LanguageId. If
        /// Locales is empty, nothing is written.
        /// </summary>
        protected virtual async Task UpdateLocalesAsync(elev_gen_elevator elevGenElevator, ElevGenElevatorModel model)
        {
            foreach (var localized in model.Locales)
            {
                // The value is saved against the entity's Id, so on Create this only works after
                // the insert has given the entity its Id.
                await _localizedEntityService.SaveLocalizedValueAsync(elevGenElevator,
                    x => x.Name,
                    localized.Name,
                    localized.LanguageId);
            }
        }

        #endregion
        #region Methods

        /// <summary>
        /// A request to the bare controller URL goes straight to the grid.
        /// </summary>
        public virtual IActionResult Index()
        {
            return RedirectToAction("List");
        }

        public virtual async Task<IActionResult> List()
        {
            // If the ManageProducts check fails, the access-denied page is returned and no model
            // is built.
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
                return AccessDeniedView();

            //prepare model
            var model = await _elevGenElevatorModelFactory.PrepareElevGenElevatorSearchModelAsync(new ElevGenElevatorSearchModel());

            // The full path points into the plugin's own Views folder.
            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenElevator/List.cshtml", model);
        }

        /// <summary>
        /// This POST overload answers the grid's data request with JSON. A failed permission check
        /// returns the DataTables access-denied JSON rather than a page, so the grid can show the
        /// error itself.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevGenElevatorSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevGenElevatorModelFactory.PrepareElevGenElevatorListModelAsync(searchModel);

            return Json(model);
        }

        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
                return AccessDeniedView();

            //prepare model
            var model = await _elevGenElevatorModelFactory.PrepareElevGenElevatorModelAsync(new ElevGenElevatorModel(), null);

            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenElevator/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the form was sent with the
        /// save-continue button. FormValueRequired makes this overload match only when save or
        /// save-continue is in the form.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Create(ElevGenElevatorModel model, bool continueEditing, IFormCollection form)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
                return AccessDeniedView();

            // If validation fails, nothing is saved and control drops to the rebuild and redisplay
            // at the end.
            if (ModelState.IsValid)
            {
                //fill entity from model
                var elevGenElevator = model.ToEntity<elev_gen_elevator>();
                // The creation time is set on the server and is not taken from the posted model.
                elevGenElevator.CreatedOnUtc = DateTime.UtcNow;

                // The insert has to finish before logging and redirecting, because the activity
                // message and the Edit redirect both read Id from this entity after it
                // is saved.
                await _elevGenElevatorService.InsertElevGenElevatorAsync(elevGenElevator);

                //locales
                await UpdateLocalesAsync(elevGenElevator, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevGenElevator",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevGenElevator"), elevGenElevator.Id), elevGenElevator);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Catalog.ElevatorCabins.Elevator.Added"));

                // A plain save returns to the grid. Save-continue opens Edit for the new record,
                // using the Id set by the insert.
                if (!continueEditing)
                    return RedirectToAction("List");

                return RedirectToAction("Edit", new { id = elevGenElevator.Id });
            }

            //prepare model
            model = await _elevGenElevatorModelFactory.PrepareElevGenElevatorModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenElevator/Create.cshtml", model);
        }

        /// <summary>
        /// A missing or unknown id sends the user back to the list rather than to an error page.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
                return AccessDeniedView();

            //try to get a elevGenElevator with the specified id
            var elevGenElevator = await _elevGenElevatorService.GetElevGenElevatorByIdAsync(id);
            if (elevGenElevator == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevGenElevatorModelFactory.PrepareElevGenElevatorModelAsync(null, elevGenElevator);

            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenElevator/Edit.cshtml", model);
        }

        /// <summary>
        /// This overload has no FormValueRequired, so any post to Edit reaches it. continueEditing
        /// is still taken from the save-continue button.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Edit(ElevGenElevatorModel model, bool continueEditing, IFormCollection form)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
                return AccessDeniedView();

            //try to get a elevGenElevator with the specified id
            var elevGenElevator = await _elevGenElevatorService.GetElevGenElevatorByIdAsync(model.Id);
            // If the record no longer exists, nothing is saved and the user returns to the list.
            if (elevGenElevator == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // The posted values are mapped onto the entity loaded above, not onto a new one,
                // so the update applies to the stored record with model.Id.
                elevGenElevator = model.ToEntity(elevGenElevator);
                await _elevGenElevatorService.UpdateElevGenElevatorAsync(elevGenElevator);

                //locales
                await UpdateLocalesAsync(elevGenElevator, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevGenElevator",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevGenElevator"), elevGenElevator.Id), elevGenElevator);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Catalog.ElevatorCabins.Elevator.Updated"));

                // As in Create, save-continue reloads this same record's Edit page and a plain
                // save goes back to the list.
                if (!continueEditing)
                    return RedirectToAction("List");

                return RedirectToAction("Edit", new { id = elevGenElevator.Id });
            }

            //prepare model
            model = await _elevGenElevatorModelFactory.PrepareElevGenElevatorModelAsync(model, elevGenElevator, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenElevator/Edit.cshtml", model);
        }

        /// <summary>
        /// Delete accepts only POST. An id that is not found redirects to the list with no message.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
                return AccessDeniedView();

            //try to get a manage elev gen
            var elevGenElevator = await _elevGenElevatorService.GetElevGenElevatorByIdAsync(id);
            if (elevGenElevator == null)
                return RedirectToAction("List");

            // The activity entry below still reads Id from the in-memory entity after the delete.
            await _elevGenElevatorService.DeleteElevGenElevatorAsync(elevGenElevator);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevGenElevator",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevGenElevator"), elevGenElevator.Id), elevGenElevator);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Catalog.ElevatorCabins.Elevator.Deleted"));

            return RedirectToAction("List");
        }

        public virtual async Task<IActionResult> ProductLookupAddPopup(int elevGenCabinId)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
                return AccessDeniedView();

            // The popup starts from an empty product search model prepared by the factory.
            var model = await _elevGenElevatorModelFactory.PrepareAddProductSearchModelAsync(new AddProductSearchModel());
            // ElevGenSearch is set on the prepared model before the popup view renders.
            model.ElevGenSearch = true;

            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenElevator/ProductLookupAddPopup.cshtml", model);
        }

        [HttpPost]
        [FormValueRequired("save")]
        public virtual async Task<IActionResult> ProductLookupAddPopup(AddProductModel model)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
                return AccessDeniedView();

            // Every selected id is looked up in one call. If no ids were selected, the array is
            // empty.
            var selectedProducts = await _productService.GetProductsByIdsAsync(model.SelectedProductIds.ToArray());
            if (selectedProducts != null)
            {
                // The popup hands the picked product to the elevator form that opened it.
                ViewBag.RefreshPage = true;
                // Only the first product's Id is passed on. If the lookup found no products,
                // FirstOrDefault gives null and ProductId is null.
                ViewBag.ProductId = selectedProducts.FirstOrDefault()?.Id;
                return View("~/Plugins/FenriNia.Eevator/Views/ElevGenElevator/ProductLookupAddPopup.cshtml");
            }

            // When the lookup returns null, the popup is shown again with a fresh, empty search
            // model.
            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenElevator/ProductLookupAddPopup.cshtml", new AddProductSearchModel());
        }

        #endregion
    }
}
