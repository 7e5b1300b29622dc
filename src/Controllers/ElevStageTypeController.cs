/*
 * Admin MVC controller for a plugin's stage-type records and the products mapped to them. Every
 * action first checks the ManageProducts permission: page actions answer a denial with
 * AccessDeniedView, and grid data actions answer with AccessDeniedDataTablesJson. Create and Edit
 * share one flow. They map the model onto the entity and store it, then save its name
 * translations, write an activity-log entry and a success notice, and redirect to List or back to
 * Edit. The product actions list, reorder, remove and bulk-add rows that link products to one
 * stage type, and the add popup skips products that are already linked.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Catalog;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevStageTypeController : BaseAdminController
    {
        #region Fields

        /// <summary>
        /// Each dependency is injected through the constructor and assigned once; no action
        /// reassigns them.
        /// </summary>
        private readonly ICustomerActivityService _customerActivityService;
        private readonly IElevStageTypeModelFactory _elevStageTypeModelFactory;
        private readonly IElevStageTypeService _elevStageTypeService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly IProductService _productService;

        #endregion

        #region Ctor

        public ElevStageTypeController(ICustomerActivityService customerActivityService,
                                       IElevStageTypeModelFactory elevStageTypeModelFactory,
                                       IElevStageTypeService elevStageTypeService,
                                       ILocalizationService localizationService,
                                       ILocalizedEntityService localizedEntityService,
                                       INotificationService notificationService,
                                       IPermissionService permissionService,
                                       IProductService productService)
        {
            _customerActivityService = customerActivityService;
            _elevStageTypeModelFactory = elevStageTypeModelFactory;
            _elevStageTypeService = elevStageTypeService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _productService = productService;
        }

        #endregion


		#region Utilities
		
		/// <summary>
		/// Saves one name translation per entry in model.Locales. With an empty list
		/// nothing is written, and languages not in the list keep their stored text.
		/// </summary>
		protected virtual async Task UpdateAttributeLocalesAsync(elev_stage_type elevStageType, ElevStageTypeModel model)
        {
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevStageType, x => x.Name, localized.Name, localized.LanguageId);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// GET entry page: the factory fills an empty search model, and the view is addressed by
        /// its full path inside the plugin folder rather than by convention.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
                return AccessDeniedView();

            var model = await _elevStageTypeModelFactory.PrepareElevStageTypeSearchModelAsync(new ElevStageTypeSearchModel());

            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStageType/List.cshtml", model);
        }

        /// <summary>
        /// Grid data endpoint. A denial here returns DataTables-shaped JSON instead of a view so
        /// the grid script can still parse the response.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevStageTypeSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
                return await AccessDeniedDataTablesJson();

            var model = await _elevStageTypeModelFactory.PrepareElevStageTypeListModelAsync(searchModel);

            return Json(model);
        }

        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
                return AccessDeniedView();

            // A new model with a null entity asks the factory for a blank create form.
            var model = await _elevStageTypeModelFactory.PrepareElevStageTypeModelAsync(new ElevStageTypeModel(), null);

            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStageType/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the posted form contains the
        /// "save-continue" button, so one action serves both save buttons.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevStageTypeModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
                return AccessDeniedView();

            if (ModelState.IsValid)
            {
                // The entity is stored before its translations are saved against it. The Edit
                // redirect and the log message read elevStageType.Id after the insert.
                var elevStageType = model.ToEntity<elev_stage_type>();
                await _elevStageTypeService.InsertElevStageTypeAsync(elevStageType);

                await UpdateAttributeLocalesAsync(elevStageType, model);

                // The resource text is a format string that receives the entity Id; for example, a
                // resource of "Added {0}" with Id 7 is logged as "Added 7".
                await _customerActivityService.InsertActivityAsync("AddNewElevStageType",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevStageType"), elevStageType.Id), elevStageType);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.ElevStageTypes.Added"));

                // Plain "save" goes back to the list, and "save-continue" reopens the new record's
                // Edit page.
                if (!continueEditing)
                    return RedirectToAction("List");

                return RedirectToAction("Edit", new { id = elevStageType.Id });
            }

            // Reached only when validation fails. The posted model goes back through the factory
            // with the third argument true and is shown again with the ModelState errors, and
            // nothing is saved.
            model = await _elevStageTypeModelFactory.PrepareElevStageTypeModelAsync(model, null, true);

            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStageType/Create.cshtml", model);
        }

        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            // Same permission gate as every other action; a denial shows the access-denied page.
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
                return AccessDeniedView();

            // An unknown id does not raise an error; it simply redirects to the list.
            var elevStageType = await _elevStageTypeService.GetElevStageTypeByIdAsync(id);
            if (elevStageType == null)
                return RedirectToAction("List");

            // A null model with a loaded entity asks the factory to build the form from the stored
            // record.
            var model = await _elevStageTypeModelFactory.PrepareElevStageTypeModelAsync(null, elevStageType);

            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStageType/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired makes this action match only posts that carry a "save" or
        /// "save-continue" button, so other submits on the same form do not land here.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevStageTypeModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
                return AccessDeniedView();

            // The record is reloaded by the posted Id. If it no longer exists, the user goes to
            // the list before any validation or saving happens.
            var elevStageType = await _elevStageTypeService.GetElevStageTypeByIdAsync(model.Id);
            if (elevStageType == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // The posted values are mapped onto the loaded instance instead of a new one, so
                // the update targets the existing row.
                elevStageType = model.ToEntity(elevStageType);
                await _elevStageTypeService.UpdateElevStageTypeAsync(elevStageType);

                await UpdateAttributeLocalesAsync(elevStageType, model);

                await _customerActivityService.InsertActivityAsync("EditElevStageType",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevStageType"), elevStageType.Id), elevStageType);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.ElevStageTypes.Updated"));

                if (!continueEditing)
                    return RedirectToAction("List");

                return RedirectToAction("Edit", new { id = elevStageType.Id });
            }

            // Validation failed: the form is rebuilt from both the posted model and the stored
            // entity and redisplayed with its errors.
            model = await _elevStageTypeModelFactory.PrepareElevStageTypeModelAsync(model, elevStageType, true);

            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStageType/Edit.cshtml", model);
        }

        /// <summary>
        /// POST-only delete. A missing id redirects to the list without logging anything.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
                return AccessDeniedView();

            var elevStageType = await _elevStageTypeService.GetElevStageTypeByIdAsync(id);
            if (elevStageType == null)
                return RedirectToAction("List");

            await _elevStageTypeService.DeleteElevStageTypeAsync(elevStageType);

            // The log entry is written after the delete and uses the Id still held by the
            // in-memory entity.
            await _customerActivityService.InsertActivityAsync("DeleteElevStageType",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevStageType"), elevStageType.Id), elevStageType);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.ElevStageTypes.Deleted"));

            return RedirectToAction("List");
        }

        /// <summary>
        /// Product grid for one stage type. Unlike Edit, an unknown stage type id here throws
        /// ArgumentException instead of redirecting.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ProductList(ElevStageTypeProductSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
                return await AccessDeniedDataTablesJson();

            var elevStageType = await _elevStageTypeService.GetElevStageTypeByIdAsync(searchModel.ElevStageTypeId)
                ?? throw new ArgumentException("No stage type found with the specified id");

            // The factory receives the resolved entity together with the paging and search values.
            var model = await _elevStageTypeModelFactory.PrepareElevStageTypeProductListModelAsync(searchModel, elevStageType);

            return Json(model);
        }

        /// <summary>
        /// Inline grid edit. Only DisplayOrder is copied from the posted model; any other posted
        /// fields are ignored.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ProductUpdate(ProductElevStageTypeModel model)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
                return AccessDeniedView();

            // The lookup uses the mapping row's own Id, not the product Id or the stage type Id. A
            // missing row throws.
            var productElevStageType = await _elevStageTypeService.GetProductElevStageTypeByIdAsync(model.Id)
                ?? throw new ArgumentException("No product stage type mapping found with the specified id");

            productElevStageType.DisplayOrder = model.DisplayOrder;
            await _elevStageTypeService.UpdateProductElevStageTypeAsync(productElevStageType);

            // NullJsonResult gives the grid an empty success reply so it can reload itself.
            return new NullJsonResult();
        }

        /// <summary>
        /// Removes only the link between a product and the stage type, looked up by the mapping row
        /// Id.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ProductDelete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
                return AccessDeniedView();

            var productElevStageType = await _elevStageTypeService.GetProductElevStageTypeByIdAsync(id)
                ?? throw new ArgumentException("No product stage type mapping found with the specified id", nameof(id));

            await _elevStageTypeService.DeleteProductElevStageTypeAsync(productElevStageType);

            return new NullJsonResult();
        }

        /// <summary>
        /// Opens the product picker with a fresh search model built by the factory.
        /// </summary>
        public virtual async Task<IActionResult> ProductAddPopup(int elevStageTypeId)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
                return AccessDeniedView();

            var model = await _elevStageTypeModelFactory.PrepareAddProductToElevStageTypeSearchModelAsync(new AddProductSearchModel());

            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStageType/ProductAddPopup.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> ProductAddPopupList(AddProductSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
                return await AccessDeniedDataTablesJson();

            // Supplies the picker's grid with candidate products.
            var model = await _elevStageTypeModelFactory.PrepareAddProductToElevStageTypeListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// FormValueRequired("save") limits this overload to the picker's save submit; the GET
        /// overload with the same name serves the first display.
        /// </summary>
        [HttpPost]
        [FormValueRequired("save")]
        public virtual async Task<IActionResult> ProductAddPopup(AddProductModel model)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
                return AccessDeniedView();

            // Products are loaded by the selected ids. If none are found, the whole insert block
            // is skipped, but the page is still refreshed below.
            var selectedProducts = await _productService.GetProductsByIdsAsync(model.SelectedProductIds.ToArray());
            if (selectedProducts.Any())
            {
                // The existing mappings for the stage type are fetched once before the loop. Each
                // product is then checked against that in-memory list instead of with a query per
                // product.
                var existingProductElevStageTypes = await _elevStageTypeService.GetProductElevStageTypesByElevStageTypeIdAsync(model.ElevStageTypeId);
                foreach (var product in selectedProducts)
                {
                    // A product already linked to this stage type is skipped, so posting the same
                    // selection again adds no duplicate links.
                    if (_elevStageTypeService.FindProductElevStageType(existingProductElevStageTypes, product.Id, model.ElevStageTypeId) != null)
                        continue;

                    // Each new link starts with DisplayOrder 1; ProductUpdate can change it later.
                    await _elevStageTypeService.InsertProductElevStageTypeAsync(new elev_product_stage_type
                    {
                        ElevStageTypeId = model.ElevStageTypeId,
                        ProductId = product.Id,
                        DisplayOrder = 1
                    });
                }
            }

            // The popup view is rendered again with RefreshPage set and an empty search model,
            // whether or not any link was inserted.
            ViewBag.RefreshPage = true;

            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStageType/ProductAddPopup.cshtml", new AddProductSearchModel());
        }

        #endregion
    }
}
