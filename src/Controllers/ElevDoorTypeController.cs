/*
 * Serves the admin pages and grid endpoints for elevator door types, and manages which products
 * are linked to a door type. Each action first checks the ManageGeneralEnteries permission. GET
 * actions return Razor views at fixed plugin paths, and POST list actions return JSON for
 * data-table grids. Create and Edit save the entity, then its localized names, then write an
 * activity-log entry and a success notice, and finally redirect. The product actions list links,
 * change a link's display order, delete a link, and add the products picked in a popup, skipping
 * products the door type already has.
 */
using Microsoft.AspNetCore.Mvc;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Catalog;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Framework;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nop.Data.Mapping;
using Nop.Data;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevDoorTypeController : Nop.Web.Areas.Admin.Controllers.BaseAdminController
    {       
        #region Fields

        /// <summary>
        /// Services used by the actions; the constructor only stores them and keeps no other state.
        /// </summary>
        private readonly ICustomerActivityService _customerActivityService;
        private readonly IElevDoorTypeService _elevDoorTypeService;
        private readonly IElevDoorTypeModelFactory _elevDoorTypeModelFactory;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly IProductService _productService;

        #endregion

        #region Ctor

        public ElevDoorTypeController(ICustomerActivityService customerActivityService,
            IElevDoorTypeService elevDoorTypeService,
            IElevDoorTypeModelFactory elevDoorTypeModelFactory,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            INotificationService notificationService,
            IPermissionService permissionService,
            IProductService productService)
        {
            _customerActivityService = customerActivityService;
            _elevDoorTypeService = elevDoorTypeService;
            _elevDoorTypeModelFactory = elevDoorTypeModelFactory;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _productService = productService;
        }

        #endregion

        #region Utilities
        /// <summary>
        /// Writes one localized Name per entry in model.Locales, passing that entry's language id;
        /// an empty Locales list saves nothing. Create calls it only after the insert, because
        /// localized values are stored against the entity's identifier.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_door_type elevDoorType, ElevDoorTypeModel model)
        {
            foreach (var locale in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevDoorType, x => x.Name, locale.Name, locale.LanguageId);
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Renders the list page from an empty search model; the grid rows come later from the POST
        /// overload of List.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            // Without the permission the user gets the access-denied page instead of the list.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //prepare model
            var model = await _elevDoorTypeModelFactory.PrepareElevDoorTypeSearchModelAsync(new ElevDoorTypeSearchModel());
            return View("~/Plugins/FenriNia.Eevator/Views/ElevDoorType/List.cshtml", model);
        }

        /// <summary>
        /// Called by the list grid with paging and filter values; returns the prepared list model
        /// as JSON.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevDoorTypeSearchModel searchModel)
        {
            // The denial is returned as data-tables JSON rather than an HTML page, because the
            // caller is a grid request.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevDoorTypeModelFactory.PrepareElevDoorTypeListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// Passing null as the entity makes the factory build a blank form for a new door type.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //prepare model
            var model = await _elevDoorTypeModelFactory.PrepareElevDoorTypeModelAsync(new ElevDoorTypeModel(), null);

            return View("~/Plugins/FenriNia.Eevator/Views/ElevDoorType/Create.cshtml", model);
        } 

        /// <summary>
        /// The attribute sets continueEditing to true when the form was posted with the button
        /// named "save-continue"; a plain save leaves it false.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevDoorTypeModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            // When validation fails, nothing is saved and the posted model is shown again.
            if (ModelState.IsValid)
            {
                // Only Name and FullDescription are taken from the posted model for the new
                // entity.
                var elevDoorType = new elev_door_type
                {
                    Name = model.Name,
                    FullDescription = model.FullDescription
                };

                // The insert must come before the locale and activity-log steps, because those
                // steps use the stored entity.
                await _elevDoorTypeService.InsertElevDoorTypeAsync(elevDoorType);

                //locales
                await UpdateAttributeLocalesAsync(elevDoorType, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevDoorType",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevDoorType"), elevDoorType.Name), elevDoorType);

                // The notice text is looked up by resource key in the current language.
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Elev.DoorType.Added"));

                // A plain save goes back to the list; "save-continue" opens the edit page for the
                // new record.
                if (!continueEditing)
                    return RedirectToAction("List");

                // Id is filled in by the insert above, so it must run before this
                // redirect.
                return RedirectToAction("Edit", new { id = elevDoorType.Id });
            }

            //prepare model
            model = await _elevDoorTypeModelFactory.PrepareElevDoorTypeModelAsync(model, null, true);

            // The model was prepared with excludeProperties set to true, so the values the user
            // typed are kept and only the supporting data is filled in again.
            return View("~/Plugins/FenriNia.Eevator/Views/ElevDoorType/Create.cshtml", model);
        }

        /// <summary>
        /// An id with no matching door type sends the user back to the list instead of showing an
        /// empty form.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a door type with the specified id
            var elevDoorType = await _elevDoorTypeService.GetElevDoorTypeByIdAsync(id);
            // GetElevDoorTypeByIdAsync returns null for an unknown id, which leads to this
            // redirect.
            if (elevDoorType == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevDoorTypeModelFactory.PrepareElevDoorTypeModelAsync(null, elevDoorType);

            // The model is built from the stored entity alone, because the first argument is null.
            return View("~/Plugins/FenriNia.Eevator/Views/ElevDoorType/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired limits this action to posts that include "save" or "save-continue", so
        /// other buttons on the form do not reach it.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevDoorTypeModel model, bool continueEditing)
        {
            // The permission is checked before any data is read.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a door type with the specified id
            var elevDoorType = await _elevDoorTypeService.GetElevDoorTypeByIdAsync(model.Id);
            // The lookup uses the posted model.Id and runs before validation, so a deleted or
            // unknown record redirects even when the form is invalid.
            if (elevDoorType == null)           
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // Only these fields are copied.
                elevDoorType.Name = model.Name;
                elevDoorType.FullDescription = model.FullDescription;

                // The entity is written back before its locales and the log entry are saved.
                await _elevDoorTypeService.UpdateElevDoorTypeAsync(elevDoorType);

                //locales
                await UpdateAttributeLocalesAsync(elevDoorType, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("Edit ElevDoorType",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevDoorType"), elevDoorType.Name), elevDoorType);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Elev.DoorType.Updated"));


                // Same redirect choice as Create: a plain save returns to the list, and
                // "save-continue" reloads this edit page.
                if (!continueEditing)
                    return RedirectToAction("List");

                // The redirect uses the Id of the stored entity, which is the same one that was
                // looked up from model.Id.
                return RedirectToAction("Edit", new { id = elevDoorType.Id});
            }

            //prepare model
            model = await _elevDoorTypeModelFactory.PrepareElevDoorTypeModelAsync(model, elevDoorType, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/ElevDoorType/Edit.cshtml", model);
        }

        /// <summary>
        /// A POST-only delete; an unknown id only redirects to the list and deletes nothing.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a door type with the specified id
            var elevDoorType = await _elevDoorTypeService.GetElevDoorTypeByIdAsync(id);
            // No deletion or log entry happens when the id does not match a record.
            if (elevDoorType == null)
                return RedirectToAction("List");

            // Deletes first; the log message that follows still reads Name from the object already
            // in memory.
            await _elevDoorTypeService.DeleteElevDoorTypeAsync(elevDoorType);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteAttribute",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevDoorType"), elevDoorType.Name), elevDoorType);

            // The user sees the success notice only after the delete and the log call have both
            // completed.
            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Elev.DoorType.Deleted"));

            // Every path that gets past the permission check ends on the list page.
            return RedirectToAction("List");
        }

        /// <summary>
        /// Grid endpoint listing the products linked to one door type; the door type is identified
        /// by searchModel.ElevDoorTypeId.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ProductList(ElevDoorTypeProductSearchModel searchModel)
        {
            // The denial is sent as grid JSON, as in the POST List action.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return await AccessDeniedDataTablesJson();

            //try to get a door type with the specified id
            var elevDoorType = await _elevDoorTypeService.GetElevDoorTypeByIdAsync(searchModel.ElevDoorTypeId)
                ?? throw new ArgumentException("No customer role found with the specified id");

            //prepare model
            var model = await _elevDoorTypeModelFactory.PrepareElevDoorTypeProductListModelAsync(searchModel, elevDoorType);

            // Returns the linked-product rows, built for the door type found above, as JSON.
            return Json(model);
        }

        /// <summary>
        /// Inline grid edit of one product link; the link is found by model.Id.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ProductUpdate(ProductElevDoorTypeModel model)
        {
            // This JSON endpoint returns the access-denied view when permission is missing.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a product door type with the specified id
            var productElevdoorType = await _elevDoorTypeService.GetProductElevDoorTypeByIdAsync(model.Id)
                ?? throw new ArgumentException("No product ElevDoorType found with the specified id");

            // Only the display order is taken from the posted row.
            productElevdoorType.DisplayOrder = model.DisplayOrder;
            // The update saves the link entity that was just changed.
            await _elevDoorTypeService.UpdateProductElevDoorTypeAsync(productElevdoorType);

            // NullJsonResult returns an empty JSON response, which the grid takes as success.
            return new NullJsonResult();
        }

        /// <summary>
        /// Deletes one product link by its own id, not by product id or door type id.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ProductDelete(int id)
        {
            // The permission is checked before the lookup and the delete.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a product door type with the specified id
            var specificationAttributeOption = await _elevDoorTypeService.GetProductElevDoorTypeByIdAsync(id)
                ?? throw new ArgumentException("No product ElevDoorType found with the specified id");

            // An unknown id never reaches this line, because the lookup above throws
            // ArgumentException first.
            await _elevDoorTypeService.DeleteProductElevDoorTypeAsync(specificationAttributeOption);

            return new NullJsonResult();
        }

        /// <summary>
        /// Opens the product-picker popup with a fresh search model.
        /// </summary>
        public virtual async Task<IActionResult> ProductAddPopup(int elevDoorTypeId)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //prepare model
            var model = await _elevDoorTypeModelFactory.PrepareAddProductToElevDoorTypeSearchModelAsync(new AddProductSearchModel());

            // The popup has its own view at a fixed plugin path.
            return View("~/Plugins/FenriNia.Eevator/Views/ElevDoorType/ProductAddPopup.cshtml", model);
        }


        /// <summary>
        /// Supplies the popup grid with candidate products as JSON.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ProductAddPopupList(AddProductSearchModel searchModel)
        {
            // The denial is sent as grid JSON, as in the other list endpoints.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevDoorTypeModelFactory.PrepareAddProductToElevDoorTypeListModelAsync(searchModel);

            // Returns the prepared product list as JSON.
            return Json(model);
        }

        /// <summary>
        /// Runs only when the popup form is posted with its "save" button.
        /// </summary>
        [HttpPost]
        [FormValueRequired("save")]
        public virtual async Task<IActionResult> ProductAddPopup(AddProductModel model)
        {
            // The permission is checked before any products are loaded or links added.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            // Candidate products are the ones selected in the popup.
            var products = await _productService.GetProductsByIdsAsync(model.SelectedProductIds.ToArray());
            // The door type's existing links are loaded once, before the loop, and are used to
            // skip products that are already linked.
            var existingElevDoorTypeProducts = await _elevDoorTypeService.GetProductElevDoorTypesByElevDoorTypeIdAsync(model.ElevDoorTypeId);
            // Each picked product is handled on its own, and a new link is inserted for every
            // product that is not yet linked.
            foreach (var product in products)
            {
                // Example: picked ids 5 and 7 with an existing link for product 7 give one new
                // link, for product 5 only.
                var existingElevDoorTypeProduct = existingElevDoorTypeProducts
                    .FirstOrDefault(x => x.ProductId == product.Id);

                // A product that already has a link is left unchanged rather than linked a second
                // time.
                if (existingElevDoorTypeProduct == null)
                {
                    // The new link pairs the product with the door type from the posted model.
                    var productElevDoorType = new elev_product_door_type
                    {
                        ProductId = product.Id,
                        ElevDoorTypeId = model.ElevDoorTypeId
                       };

                    // Each link is inserted with its own service call.
                    await _elevDoorTypeService.InsertProductElevDoorTypeAsync(productElevDoorType);
                }
            }
            // Sets a flag that the popup view can read after a successful save.
            ViewBag.RefreshPage = true;

            // The popup is shown again with an empty search model, so the next search starts
            // fresh.
            return View("~/Plugins/FenriNia.Eevator/Views/ElevDoorType/ProductAddPopup.cshtml", new AddProductSearchModel());
        }
        #endregion
    }
}
