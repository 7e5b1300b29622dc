/*
 * Admin back-office actions for elev_gen_guids_and_hook records and the products mapped to them:
 * list, create, edit and delete the records, plus add, re-point and remove their product mappings.
 * Each action except Index first checks the ManageGeneralEnteries permission. Page actions answer
 * a denial with AccessDeniedView, and grid data actions answer with AccessDeniedDataTablesJson.
 * The model factory builds every view and grid model, while the service loads and persists both
 * entities and mappings. A save flows from the posted model through ToEntity, the service, the
 * localized values, an activity log entry and a success notification, and ends in a redirect.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Mvc;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Catalog;
using Nop.Services.Configuration;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Services.ExportImport;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core.Domain.Catalog;
using System.Linq;
using System.Collections.Generic;
using Nop.Web.Framework.Mvc;
using System;
using Nop.Core;
using Nop.Services.Customers;
using Nop.Services.Orders;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevGenGuidsAndHookController : BaseAdminController
    {
        #region Fields

        private readonly ICustomerActivityService _customerActivityService;
        /// <summary>
        /// Builds the search, list, edit and popup models. The controller never assembles view
        /// models itself, so any change to what a grid or form shows belongs in the factory.
        /// </summary>
        private readonly IElevGenGuidsAndHookModelFactory _elevGenGuidsAndHookModelFactory;
        /// <summary>
        /// Reads and writes both the main entity and its product mapping rows. Each lookup here can
        /// return null, and every caller checks for that.
        /// </summary>
        private readonly IElevGenGuidsAndHookService _ElevGenGuidsAndHookService;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Stores the per-language Name and Description values, keyed by entity and LanguageId,
        /// apart from the main entity row.
        /// </summary>
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        /// <summary>
        /// Used only to turn the product ids chosen in the add-product popup into product records.
        /// </summary>
        private readonly IProductService _productService;

        #endregion

        #region Ctor

        /// <summary>
        /// Dependency injection supplies the services. The constructor stores them without null
        /// checks, so each one must be registered.
        /// </summary>
        public ElevGenGuidsAndHookController(ICustomerActivityService customerActivityService,
                                             IElevGenGuidsAndHookModelFactory elevGenGuidsAndHookModelFactory,
                                             IElevGenGuidsAndHookService elevGenGuidsAndHookService,
                                             ILocalizationService localizationService,
                                             ILocalizedEntityService localizedEntityService,
                                             INotificationService notificationService,
                                             IPermissionService permissionService,
                                             IProductService productService)
        {
            _customerActivityService = customerActivityService;
            _elevGenGuidsAndHookModelFactory = elevGenGuidsAndHookModelFactory;
            _ElevGenGuidsAndHookService = elevGenGuidsAndHookService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _productService = productService;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Saves the posted per-language Name and Description of a guides and hooks option.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_gen_guids_and_hook elevGenGuidsAndHook, ElevGenGuidsAndHookModel model)
        {
            // Saves two values per posted language, one for Name and one for Description. An empty
            // Locales collection saves nothing. With two languages posted, four save calls are
            // made.
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevGenGuidsAndHook, x => x.Name, localized.Name, localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevGenGuidsAndHook, x => x.Description, localized.Description, localized.LanguageId);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Does no permission check of its own, because List performs it.
        /// </summary>
        public virtual IActionResult Index()
        {
            return RedirectToAction("List");
        }

        public virtual async Task<IActionResult> List()
        {
            // A failed check returns the access-denied page rather than JSON, because this action
            // renders a full view.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            // Starts from a blank search model and lets the factory fill it before the List view
            // is rendered.
            var searchModel = await _elevGenGuidsAndHookModelFactory.PrepareElevGenGuidsAndHookSearchModelAsync(new ElevGenGuidsAndHookSearchModel());

            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenGuidsAndHook/List.cshtml", searchModel);
        }

        [HttpPost]
        public virtual async Task<IActionResult> ElevGenGuidsAndHookList(ElevGenGuidsAndHookSearchModel searchModel)
        {
            // This is a grid data endpoint, so a denial is returned as DataTables JSON that the
            // grid can read, not as an HTML page.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return await AccessDeniedDataTablesJson();

            // The factory turns the posted search criteria into a list model, which is returned as
            // JSON for the grid.
            var model = await _elevGenGuidsAndHookModelFactory.PrepareElevGenGuidsAndHookListModelAsync(searchModel);

            return Json(model);
        }

        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            // A null entity tells the factory that a new record is being prepared rather than an
            // existing one being loaded.
            var model = await _elevGenGuidsAndHookModelFactory.PrepareElevGenGuidsAndHookModelAsync(new ElevGenGuidsAndHookModel(), null);

            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenGuidsAndHook/Create.cshtml", model);
        }

        /// <summary>
        /// The ParameterBasedOnFormName attribute sets continueEditing to true when the form
        /// carries a "save-continue" field. That lets one action serve both "Save" and "Save and
        /// continue".
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevGenGuidsAndHookModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            // When validation fails, nothing is written. The factory re-prepares the posted model
            // with its third argument true, and the Create form is shown again with the user's
            // input.
            if (ModelState.IsValid)
            {
                // Maps the posted model onto a new entity. Its Id is still unset until the insert
                // runs.
                var elevGenGuidsAndHook = model.ToEntity<elev_gen_guids_and_hook>();

                // The insert runs before the locales are saved, so the entity has its generated Id
                // to key the localized values by. The activity log message below uses the same Id.
                await _ElevGenGuidsAndHookService.InsertElevGenGuidsAndHookAsync(elevGenGuidsAndHook);

                //locales
                await UpdateAttributeLocalesAsync(elevGenGuidsAndHook, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevGenGuidsAndHook",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevGenGuidsAndHook"), elevGenGuidsAndHook.Id), elevGenGuidsAndHook);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Catalog.ElevGenGuidsAndHook.Added"));

                // Plain "Save" returns to the list. "Save and continue" remembers the selected tab
                // and opens the new record's edit page, so a record inserted with Id 7 redirects
                // to Edit with id 7.
                if (!continueEditing)
                    return RedirectToAction("List");

                // Selected tab
                await SaveSelectedTabNameAsync();

                return RedirectToAction("Edit", new { id = elevGenGuidsAndHook.Id });
            }

            //prepare model
            model = await _elevGenGuidsAndHookModelFactory.PrepareElevGenGuidsAndHookModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenGuidsAndHook/Create.cshtml", model);
        }

        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a elev_gen_guids_and_hook with the specified id
            var elevGenGuidsAndHook = await _ElevGenGuidsAndHookService.GetElevGenGuidsAndHookByIdAsync(id);
            // An unknown id does not produce an error page. The user is sent back to the list.
            if (elevGenGuidsAndHook == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevGenGuidsAndHookModelFactory.PrepareElevGenGuidsAndHookModelAsync(null, elevGenGuidsAndHook);

            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenGuidsAndHook/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired lets this overload match only when the form contains "save" or
        /// "save-continue", so other submit buttons on the edit page do not reach it.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevGenGuidsAndHookModel model, bool continueEditing)
        {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
            return AccessDeniedView();

        //try to get a elev_gen_guids_and_hook with the specified id
        var elevGenGuidsAndHook = await _ElevGenGuidsAndHookService.GetElevGenGuidsAndHookByIdAsync(model.Id);
            // A record deleted in the meantime, or a tampered Id, leads back to the list without
            // any change.
            if (elevGenGuidsAndHook == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // Maps the posted values onto the entity loaded above rather than a new instance,
                // so the stored Id is kept and the update targets that row.
                elevGenGuidsAndHook = model.ToEntity(elevGenGuidsAndHook);
                // Unlike Create, the locales are written before the entity update. The entity
                // already has its Id at this point, so the order does not matter for keying.
                await UpdateAttributeLocalesAsync(elevGenGuidsAndHook, model);
                await _ElevGenGuidsAndHookService.UpdateElevGenGuidsAndHookAsync(elevGenGuidsAndHook);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevGenGuidsAndHook",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevGenGuidsAndHook"), elevGenGuidsAndHook.Id), elevGenGuidsAndHook);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Catalog.ElevGenGuidsAndHook.Updated"));

                // Follows the same redirect rule as Create: the list for plain "Save", or this
                // record's edit page after the selected tab is stored.
                if (!continueEditing)
                    return RedirectToAction("List");

                //selected tab
                await SaveSelectedTabNameAsync();

                return RedirectToAction("Edit", new { id = elevGenGuidsAndHook.Id });
            }

            //prepare model
            model = await _elevGenGuidsAndHookModelFactory.PrepareElevGenGuidsAndHookModelAsync(model, elevGenGuidsAndHook, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenGuidsAndHook/Edit.cshtml", model);
        }

        /// <summary>
        /// Accepts POST only. An unknown id leads back to the list without an error.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
            return AccessDeniedView();

        //try to get a elev_gen_guids_and_hook with the specified id
        var elevGenGuidsAndHook = await _ElevGenGuidsAndHookService.GetElevGenGuidsAndHookByIdAsync(id);
            if (elevGenGuidsAndHook == null)
                return RedirectToAction("List");

            // The deleted entity object stays in memory, so its Id is still available for the
            // activity log message that follows.
            await _ElevGenGuidsAndHookService.DeleteElevGenGuidsAndHookAsync(elevGenGuidsAndHook);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevGenGuidsAndHook",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevGenGuidsAndHook"), elevGenGuidsAndHook.Id), elevGenGuidsAndHook);

            // The success notification is shown after the redirect to the list.
            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Catalog.ElevGenGuidsAndHook.Deleted"));

            return RedirectToAction("List");
        }

        #endregion

        #region Products

        /// <summary>
        /// Changes only the ProductId of an existing mapping row. Its parent link stays as it was.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevGenGuidsAndHookProductUpdate(ElevGenGuidsAndHookProductModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            // A missing mapping throws ArgumentException instead of redirecting, because this
            // action is called from the grid rather than a page.
            var guidsProduct = await _ElevGenGuidsAndHookService.GetElevGenGuidsAndHookProductByIdAsync(model.Id)
                ?? throw new ArgumentException("No elev_gen_guids_and_hook product mapping found with the specified id");

            guidsProduct.ProductId = model.ProductId;
            await _ElevGenGuidsAndHookService.UpdateElevGenGuidsAndHookProductAsync(guidsProduct);

            // Returns a small JSON object that signals success to the grid's editor.
            return Json(new { Result = true });
        }

        /// <summary>
        /// Shows the product picker popup with a freshly prepared search model.
        /// </summary>
        public virtual async Task<IActionResult> ProductAddPopup(int elevGenGuidsAndHookId)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            var model = await _elevGenGuidsAndHookModelFactory.PrepareAddProductToElevGenGuidsAndHookSearchModelAsync(new AddProductToElevGenGuidsAndHookSearchModel());
            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenGuidsAndHook/ProductAddPopup.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> ProductAddPopupList(AddProductToElevGenGuidsAndHookSearchModel searchModel)
        {
            // Grid data endpoint for the popup's product list, so a denial is returned as
            // DataTables JSON.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return await AccessDeniedDataTablesJson();

            var model = await _elevGenGuidsAndHookModelFactory.PrepareAddProductToElevGenGuidsAndHookListModelAsync(searchModel);

            return Json(model);
        }

        [HttpPost]
        [FormValueRequired("save")]
        public virtual async Task<IActionResult> ProductAddPopup(AddProductToElevGenGuidsAndHookModel model)
        {
            // Creates one mapping for each selected product, each pointing at
            // model.ElevGenGuidsAndHookId.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            // When no product ids were posted, nothing is inserted. Only products that the lookup
            // actually returns get a mapping, so selecting ids 3 and 5 inserts two rows when both
            // exist.
            if (model.SelectedProductIds != null)
            {
                var selectedProducts = await _productService.GetProductsByIdsAsync(model.SelectedProductIds.ToArray());
                if (selectedProducts.Any())
                {
                    foreach (var product in selectedProducts)
                    {
                        //insert the new elev_gen_guids_and_hook product mapping
                        var elevGenGuidsAndHookProduct = new elev_gen_guids_and_hook_product
                        {
                            ElevGenGuidsAndHookId = model.ElevGenGuidsAndHookId,
                            ProductId = product.Id
                        };

                        // Each mapping is inserted on its own, one service call per product.
                        await _ElevGenGuidsAndHookService.InsertElevGenGuidsAndHookProductAsync(elevGenGuidsAndHookProduct);
                    }
                }
            }

            // Set whether or not any mapping was inserted. The popup view is rendered again with
            // this flag.
            ViewBag.RefreshPage = true;

            // Returns the popup with an empty search model instead of the posted model.
            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenGuidsAndHook/ProductAddPopup.cshtml", new AddProductToElevGenGuidsAndHookSearchModel());
        }

        [HttpPost]
        public virtual async Task<IActionResult> ElevGenGuidsAndHookProducts(ElevGenGuidsAndHookProductSearchModel searchModel)
        {
            // Grid data endpoint for the products mapped to one record, so a denial is returned as
            // JSON.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return await AccessDeniedDataTablesJson();

            //try to get a elev_gen_guids_and_hok with the specified id
            var elevGenGuidsAndHook = await _ElevGenGuidsAndHookService.GetElevGenGuidsAndHookByIdAsync(searchModel.ElevGenGuidsAndHookId)
                ?? throw new ArgumentException("No ElevGenGuidsAndHok found with the specified id");

            //prepare model
            var model = await _elevGenGuidsAndHookModelFactory.PrepareElevGenGuidsAndHookProductListModelAsync(searchModel, elevGenGuidsAndHook);

            // The factory builds the mapped-product list for the parent record loaded above. A
            // missing parent throws ArgumentException before this point.
            return Json(model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> ElevGenGuidsAndHookProductDelete(int id)
        {
            // Even though this is a grid call, a denial here returns the access-denied view rather
            // than JSON.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            // A mapping id with no row throws ArgumentException, and nothing is deleted or logged.
            var elevGenGuidsAndHookProduct =
                await _ElevGenGuidsAndHookService.GetElevGenGuidsAndHookProductByIdAsync(id)
                ?? throw new ArgumentException("No elev_gen_guids_and_hook product mapping found with the specified id");

            // The activity log message below is formatted with the mapping's ProductId, not its
            // own Id, so the log names the product that was unlinked.
            await _ElevGenGuidsAndHookService.DeleteElevGenGuidsAndHookProductAsync(elevGenGuidsAndHookProduct);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevGenGuidsAndHookProduct",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevGenGuidsAndHookProduct"),
                    elevGenGuidsAndHookProduct.ProductId), elevGenGuidsAndHookProduct);

            // Returns an empty JSON result, because the grid only needs the request to succeed.
            return new NullJsonResult();
        }

        #endregion
    }
}
