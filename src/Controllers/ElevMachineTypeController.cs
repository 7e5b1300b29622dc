/*
 * Serves the admin pages that list, create, edit and delete machine type records
 * (elev_machine_type), plus a product lookup popup. Each action first checks the
 * ManageGeneralEnteries permission. Entities pass through the machine type service and page models
 * through its model factory. After each insert or update, UpdateAttributeLocalesAsync stores
 * per-language Name and Description, followed by a customer activity entry and a success
 * notification. The popup pair shows a product search and, on save, returns the chosen product ids
 * after checking them against the product service.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;
using System.Collections.Generic;
using Nop.Core.Domain.Catalog;
using Nop.Services.Catalog;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevMachineTypeController : BaseAdminController
    {
        #region Fields

        /// <summary>
        /// All service fields are assigned once by the constructor from injected arguments and stay
        /// fixed for the controller's lifetime.
        /// </summary>
        private readonly ICustomerActivityService _customerActivityService;
        private readonly IElevMachineTypeModelFactory _elevMachineTypeModelFactory;
        private readonly IElevMachineTypeService _elevMachineTypeService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        /// <summary>
        /// Used only by the popup post, to confirm which selected ids belong to existing products.
        /// </summary>
        private readonly IProductService _productService;

        #endregion

        #region Ctor

        public ElevMachineTypeController(ICustomerActivityService customerActivityService,
                                         IElevMachineTypeModelFactory elevMachineTypeModelFactory,
                                         IElevMachineTypeService elevMachineTypeService,
                                         ILocalizationService localizationService,
                                         ILocalizedEntityService localizedEntityService,
                                         INotificationService notificationService,
                                         IPermissionService permissionService,
                                         IProductService productService)
        {
            _customerActivityService = customerActivityService;
            _elevMachineTypeModelFactory = elevMachineTypeModelFactory;
            _elevMachineTypeService = elevMachineTypeService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _productService = productService;
        }

        #endregion

        #region Utilities
        /// <summary>
        /// Updates the locales async.
        /// </summary>
        /// <param name="elevMachineType">ElevMachineType.</param>
        /// <param name="model">The model.</param>
        /// <returns>Task.</returns>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_machine_type elevMachineType, ElevMachineTypeModel model)
        {
            // Writes one localized Name and Description per entry in model.Locales, using each
            // entry's LanguageId.
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevMachineType, x => x.Name, localized.Name, localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevMachineType, x => x.Description, localized.Description, localized.LanguageId);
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
            // Each action in this controller begins with the same permission check; page requests
            // get the access-denied view when it fails.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //prepare model
            var model = await _elevMachineTypeModelFactory.PrepareElevMachineTypeSearchModelAsync(new ElevMachineTypeSearchModel());

            // The full plugin path is needed to locate the view, so moving or renaming the view
            // file means updating this string.
            return View("~/Plugins/FenriNia.Eevator/Views/IndexElevMachineType.cshtml", model);
        }

        /// <summary>
        /// Grid endpoint: receives paging and filter values and replies with JSON, so a refusal is
        /// returned as denied-grid JSON instead of a page.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevMachineTypeSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevMachineTypeModelFactory.PrepareElevMachineTypeListModelAsync(searchModel);

            // The factory's list model is serialized directly for the grid.
            return Json(model);
        }

        /// <summary>
        /// Builds the popup page by preparing an empty product search model through the factory and
        /// wrapping it as the SearchModel of a new AddProductModel, so the view can show the search
        /// grid before any product is chosen.
        /// </summary>
        public virtual async Task<IActionResult> ProductLookupAddPopup(int elevGenCabinId)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //prepare model
            var model = await _elevMachineTypeModelFactory.PrepareAddProductSearchModelAsync(new AddProductSearchModel());

            var productLookupAddModel = new AddProductModel
            {
                SearchModel = model
            };

            return View("~/Plugins/FenriNia.Eevator/Views/ProductLookupAddPopup.cshtml", productLookupAddModel);
        }

        /// <summary>
        /// FormValueRequired routes only posts that include a save field here; the popup's other
        /// buttons do not reach this action.
        /// </summary>
        [HttpPost]
        [FormValueRequired("save")]
        public virtual async Task<IActionResult> ProductLookupAddPopup(AddProductModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            // SelectedProductIds must not be null here because ToArray is called on it. The
            // service returns only products that exist, so ids without a product drop out: posting
            // 3, 7 and 99 when 99 has no product leaves 3 and 7.
            var products = await _productService.GetProductsByIdsAsync(model.SelectedProductIds.ToArray());
            model.SelectedProductIds = products.Select(product => product.Id).ToList();

            // The posted model goes back as JSON, holding only the ids of products that exist.
            return Json(model);
        }


        /// <summary>
        /// The create form starts from a new model and a null entity, and the factory fills it
        /// before display.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //prepare model
            var model = await _elevMachineTypeModelFactory.PrepareElevMachineTypeModelAsync(new ElevMachineTypeModel(), null);

            return View("~/Plugins/FenriNia.Eevator/Views/CreateElevMachineType.cshtml", model);
        }

        /// <summary>
        /// continueEditing is set to true when the posted form includes a save-continue field,
        /// which lets the save and the save-and-continue buttons share this action.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevMachineTypeModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            // Invalid input writes nothing; the posted model is passed back through the factory
            // and the create view is shown again with the user's values.
            if (ModelState.IsValid)
            {
                //fill entity from model
                var elevMachineType = model.ToEntity<elev_machine_type>();

                //save machine type
                await _elevMachineTypeService.InsertAsync(elevMachineType);
                // Locales are saved only after InsertAsync has given the entity its Id, since the
                // localized values are stored against that Id.
                await UpdateAttributeLocalesAsync(elevMachineType, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevMachineType",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevMachineType"), elevMachineType.Id), elevMachineType);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.System.Product.Added"));

                // With save-and-continue, a type inserted as Id 5 redirects to Edit with id 5;
                // otherwise the user returns to the list.
                return continueEditing ? RedirectToAction("Edit", new { id = elevMachineType.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevMachineTypeModelFactory.PrepareElevMachineTypeModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/CreateElevMachineType.cshtml", model);
        }

        /// <summary>
        /// Fetches the record by id and redirects to the list when no record has that id, instead
        /// of raising an error.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a machine type with the specified id
            var elevMachineType = await _elevMachineTypeService.GetByIdAsync(id);
            if (elevMachineType == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevMachineTypeModelFactory.PrepareElevMachineTypeModelAsync(null, elevMachineType);

            return View("~/Plugins/FenriNia.Eevator/Views/EditElevMachineType.cshtml", model);
        }

        /// <summary>
        /// The action matches only posts carrying a save or save-continue field, and
        /// continueEditing tells the two buttons apart.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevMachineTypeModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a machine type with the specified id
            var elevMachineType = await _elevMachineTypeService.GetByIdAsync(model.Id);
            // The stored record is fetched again by the posted Id; if it has been removed, the
            // update is abandoned silently and the list is shown.
            if (elevMachineType == null)
                return RedirectToAction("List");

            // With valid input, ToEntity copies the model onto the loaded entity, so UpdateAsync
            // writes the existing record rather than a new one.
            if (ModelState.IsValid)
            {
                //fill entity from model
                elevMachineType = model.ToEntity(elevMachineType);

                //save machine type
                await _elevMachineTypeService.UpdateAsync(elevMachineType);
                // Per-language Name and Description are overwritten for each posted locale;
                // languages that are not posted keep what is stored.
                await UpdateAttributeLocalesAsync(elevMachineType, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevMachineType",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevMachineType"), elevMachineType.Id), elevMachineType);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.System.ElevMachineType.Updated"));

                return continueEditing ? RedirectToAction("Edit", new { id = elevMachineType.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevMachineTypeModelFactory.PrepareElevMachineTypeModelAsync(model, elevMachineType, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/EditElevMachineType.cshtml", model);
        }

        /// <summary>
        /// Deletion accepts only POST. An unknown id returns to the list with no log or
        /// notification. After DeleteAsync the in-memory entity still holds its Id, which the
        /// activity entry below records.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a machine type with the specified id
            var elevMachineType = await _elevMachineTypeService.GetByIdAsync(id);
            if (elevMachineType == null)
                return RedirectToAction("List");

            //delete machine type
            await _elevMachineTypeService.DeleteAsync(elevMachineType);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevMachineType",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevMachineType"), elevMachineType.Id), elevMachineType);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.System.ElevMachineType.Deleted"));

            return RedirectToAction("List");
        }
        #endregion
    }
}
