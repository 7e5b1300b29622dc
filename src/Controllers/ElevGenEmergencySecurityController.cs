/*
 * Serves the admin pages for elev_gen_emergency_security records: a paged grid, create and edit
 * forms, deletion, and management of the products linked to each record. Each action starts with a
 * ManagePlugins permission check. Page actions answer a denial with the access-denied view, and
 * grid data actions answer it with DataTables-shaped JSON. The model factory builds every model,
 * the service reads and writes the entities, and successful record changes are followed by
 * localized Name saves, an activity log entry and a success notification. Views are addressed by
 * full plugin path, so moving the .cshtml files means updating these strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Services.Catalog;
using Nop.Services.ExportImport;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Framework;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Web.Framework.Extensions;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevGenEmergencySecurityController : BaseAdminController
    {
        #region Fields

        private readonly ICustomerActivityService _customerActivityService;
        /// <summary>
        /// Builds the search, grid and edit models. It decides from its arguments whether a model
        /// is for a new record, an existing one, or a redisplay after failed validation.
        /// </summary>
        private readonly IElevGenEmergencySecurityModelFactory _elevGenEmergencySecurityModelFactory;
        private readonly IElevGenEmergencySecurityService _elevGenEmergencySecurityService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly IProductService _productService;

        #endregion

        #region Ctor

        /// <summary>
        /// Every dependency comes in through constructor injection and is stored unchanged in a
        /// readonly field.
        /// </summary>
        public ElevGenEmergencySecurityController(ICustomerActivityService customerActivityService,
                                                  IElevGenEmergencySecurityModelFactory elevGenEmergencySecurityModelFactory,
                                                  IElevGenEmergencySecurityService elevGenEmergencySecurityService,
                                                  ILocalizationService localizationService,
                                                  ILocalizedEntityService localizedEntityService,
                                                  INotificationService notificationService,
                                                  IPermissionService permissionService,
                                                  IProductService productService)
        {
            _customerActivityService = customerActivityService;
            _elevGenEmergencySecurityModelFactory = elevGenEmergencySecurityModelFactory;
            _elevGenEmergencySecurityService = elevGenEmergencySecurityService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _productService = productService;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Writes one localized Name per entry in model.Locales, keyed by that entry's LanguageId.
        /// An empty Locales collection saves nothing. Both callers run this after the entity has
        /// been inserted or updated, so the entity already carries the Id the localized values
        /// attach to.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_gen_emergency_security elevGenEmergencySecurity, ElevGenEmergencySecurityModel model)
        {
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService
                    .SaveLocalizedValueAsync(elevGenEmergencySecurity,
                        x => x.Name,
                        localized.Name,
                        localized.LanguageId);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sends requests for the controller root to the grid page.
        /// </summary>
        public virtual IActionResult Index()
        {
            return RedirectToAction("List");
        }

        /// <summary>
        /// Renders only the grid shell with an empty search model. The rows themselves come from
        /// the ElevGenEmergencySecurityList post that the grid makes afterwards.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManagePlugins))
                return AccessDeniedView();

            //prepare model
            var model = await _elevGenEmergencySecurityModelFactory.PrepareElevGenEmergencySecuritySearchModelAsync(new ElevGenEmergencySecuritySearchModel());

            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenEmergencySecurity/List.cshtml", model);
        }

        /// <summary>
        /// Called by the grid with paging and filter values. Answering a denial with DataTables
        /// JSON instead of an HTML page keeps the grid's ajax handling working.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevGenEmergencySecurityList(ElevGenEmergencySecuritySearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManagePlugins))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevGenEmergencySecurityModelFactory.PrepareElevGenEmergencySecurityListModelAsync(searchModel);

            return Json(model);
        }


        /// <summary>
        /// Passing a new model and a null entity tells the factory to fill defaults for a record
        /// that does not exist yet.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManagePlugins))
                return AccessDeniedView();

            //prepare model
            var model = await _elevGenEmergencySecurityModelFactory.PrepareElevGenEmergencySecurityModelAsync(new ElevGenEmergencySecurityModel(), null);

            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenEmergencySecurity/Create.cshtml", model);
        }

        /// <summary>
        /// The attribute sets continueEditing to true when the posted form holds a "save-continue"
        /// field. For example, pressing that button on a valid form inserts the record and then
        /// redirects to Edit with the new Id instead of going back to List.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevGenEmergencySecurityModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManagePlugins))
                return AccessDeniedView();

            // An invalid model skips every write and falls through to re-preparing and
            // redisplaying the form with its validation errors.
            if (ModelState.IsValid)
            {
                //fill entity from model
                var elevGenEmergencySecurity = model.ToEntity<elev_gen_emergency_security>();

                // The insert comes before the locales, the log entry and the redirect, because all
                // three use the Id generated here.
                await _elevGenEmergencySecurityService.InsertElevGenEmergencySecurityAsync(elevGenEmergencySecurity);

                //locales
                await UpdateAttributeLocalesAsync(elevGenEmergencySecurity, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevGenEmergencySecurity",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevGenEmergencySecurity"), elevGenEmergencySecurity.Id), elevGenEmergencySecurity);

                // The notification is stored for the next request, so it shows on the page the
                // redirect below leads to.
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("FenriNia.ElevGenEmergencySecurity.Added"));

                return continueEditing ? RedirectToAction("Edit", new { id = elevGenEmergencySecurity.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevGenEmergencySecurityModelFactory.PrepareElevGenEmergencySecurityModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenEmergencySecurity/Create.cshtml", model);
        }

        /// <summary>
        /// An unknown id redirects to List instead of showing an error. A null model with a loaded
        /// entity tells the factory to build the form from the stored record.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManagePlugins))
                return AccessDeniedView();

            //try to get a elevGenEmergencySecurity with the specified id
            var elevGenEmergencySecurity = await _elevGenEmergencySecurityService.GetElevGenEmergencySecurityByIdAsync(id);
            if (elevGenEmergencySecurity == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevGenEmergencySecurityModelFactory.PrepareElevGenEmergencySecurityModelAsync(null, elevGenEmergencySecurity);

            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenEmergencySecurity/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired lets this action run only when the form posts a "save" or
        /// "save-continue" field, so other submit buttons on the same form are not handled here.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevGenEmergencySecurityModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManagePlugins))
                return AccessDeniedView();

            //try to get a elevGenEmergencySecurity with the specified id
            var elevGenEmergencySecurity = await _elevGenEmergencySecurityService.GetElevGenEmergencySecurityByIdAsync(model.Id);
            // The record is loaded before validation. A stale Id therefore redirects even when the
            // form is invalid, and the failed-validation path below gets the entity it needs to
            // re-prepare the form.
            if (elevGenEmergencySecurity == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // Maps the posted values onto the loaded entity, so the update applies to the
                // existing row rather than to a new instance.
                elevGenEmergencySecurity = model.ToEntity(elevGenEmergencySecurity);

                await _elevGenEmergencySecurityService.UpdateElevGenEmergencySecurityAsync(elevGenEmergencySecurity);

                // Locales are saved after the update, and the same per-language upsert is used as
                // on create.
                await UpdateAttributeLocalesAsync(elevGenEmergencySecurity, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevGenEmergencySecurity",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevGenEmergencySecurity"), elevGenEmergencySecurity.Id), elevGenEmergencySecurity);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("FenriNia.ElevGenEmergencySecurity.Updated"));

                // When continuing, the active tab index is saved first, so the reloaded Edit page
                // opens on the tab the user was working in.
                if (continueEditing)
                {
                    //selected tab
                    await SaveSelectedTabIndexAsync();

                    return RedirectToAction("Edit", new { id = elevGenEmergencySecurity.Id });
                }

                return RedirectToAction("List");
            }

            //prepare model
            model = await _elevGenEmergencySecurityModelFactory.PrepareElevGenEmergencySecurityModelAsync(model, elevGenEmergencySecurity, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenEmergencySecurity/Edit.cshtml", model);
        }

        /// <summary>
        /// A missing id redirects to List without a notification. The log entry reads the Id from
        /// the in-memory entity after the delete has run.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManagePlugins))
                return AccessDeniedView();

            //try to get a elevGenEmergencySecurity with the specified id
            var elevGenEmergencySecurity = await _elevGenEmergencySecurityService.GetElevGenEmergencySecurityByIdAsync(id);
            if (elevGenEmergencySecurity == null)
                return RedirectToAction("List");

            await _elevGenEmergencySecurityService.DeleteElevGenEmergencySecurityAsync(elevGenEmergencySecurity);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevGenEmergencySecurity",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevGenEmergencySecurity"), elevGenEmergencySecurity.Id), elevGenEmergencySecurity);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("FenriNia.ElevGenEmergencySecurity.Deleted"));

            return RedirectToAction("List");
        }

        #endregion

        #region Manage Products

        /// <summary>
        /// Supplies the JSON rows for the product search grid inside the add-product popup.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ProductAddPopupList(AddProductToElevGenEmergencySecuritySearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManagePlugins))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevGenEmergencySecurityModelFactory.PrepareAddProductToElevGenEmergencySecurityListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// Opens the popup with an empty product search model, whose filters the factory prepares.
        /// </summary>
        public virtual async Task<IActionResult> ProductAddPopup(int elevGenEmergencySecurityId)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManagePlugins))
                return AccessDeniedView();

            //prepare model
            var model = await _elevGenEmergencySecurityModelFactory.PrepareAddProductToElevGenEmergencySecuritySearchModelAsync(new AddProductToElevGenEmergencySecuritySearchModel());

            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenEmergencySecurity/ProductAddPopup.cshtml", model);
        }

        /// <summary>
        /// Runs only when the popup form posts a "save" field. It adds one link row for each
        /// selected product.
        /// </summary>
        [HttpPost]
        [FormValueRequired("save")]
        public virtual async Task<IActionResult> ProductAddPopup(AddProductToElevGenEmergencySecurityModel model)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManagePlugins))
                return AccessDeniedView();

            // When no products are selected, nothing is inserted, but the popup still returns with
            // the refresh flag set.
            if (model.SelectedProductIds != null)
            {
                // Resolving the ids through the product service means only ids that match an
                // existing product become links. Unknown ids are dropped without error.
                var products = await _productService.GetProductsByIdsAsync(model.SelectedProductIds.ToArray());
                foreach (var product in products)
                {
                    // Each link pairs the parent record id posted with the form with one product's
                    // Id, and each is inserted with its own service call.
                    await _elevGenEmergencySecurityService.InsertElevGenEmergencySecurityProductAsync(new elev_gen_emergency_security_product
                    {
                        ElevGenEmergencySecurityId = model.ElevGenEmergencySecurityId,
                        ProductId = product.Id
                    });
                }
            }

            // The flag goes to the popup view together with a fresh, empty search model, so the
            // view knows a save has just completed.
            ViewBag.RefreshPage = true;

            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenEmergencySecurity/ProductAddPopup.cshtml", new AddProductToElevGenEmergencySecuritySearchModel());
        }

        /// <summary>
        /// Feeds the linked-products grid on the Edit page. Unlike the page actions, an unknown
        /// parent id throws an ArgumentException instead of redirecting.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevGenEmergencySecurityProducts(ElevGenEmergencySecurityProductSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManagePlugins))
                return await AccessDeniedDataTablesJson();

            //try to get a elevGenEmergencySecurity with the specified id
            var elevGenEmergencySecurity = await _elevGenEmergencySecurityService.GetElevGenEmergencySecurityByIdAsync(searchModel.ElevGenEmergencySecurityId)
                ?? throw new ArgumentException("No elevGenEmergencySecurity found with the specified id");

            //prepare model
            var model = await _elevGenEmergencySecurityModelFactory.PrepareElevGenEmergencySecurityProductListModelAsync(searchModel, elevGenEmergencySecurity);

            return Json(model);
        }

        /// <summary>
        /// Deletes one product link by the link's own id, not by the product id. An unknown id
        /// throws instead of redirecting.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevGenEmergencySecurityProductDelete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManagePlugins))
                return AccessDeniedView();

            //try to get a elevGenEmergencySecurity product with the specified id
            var elevGenEmergencySecurityProduct = await _elevGenEmergencySecurityService.GetElevGenEmergencySecurityProductByIdAsync(id)
                ?? throw new ArgumentException("No elevGenEmergencySecurity found with the specified id");

            // Only the link row is deleted; the product and the parent record stay untouched.
            await _elevGenEmergencySecurityService.DeleteElevGenEmergencySecurityProductAsync(elevGenEmergencySecurityProduct);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevGenEmergencySecurityProduct",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevGenEmergencySecurityProduct"), elevGenEmergencySecurityProduct.Id), elevGenEmergencySecurityProduct);

            // An empty JSON result is enough for the grid's ajax delete call, which reloads its
            // rows afterwards.
            return new NullJsonResult();
        }

        #endregion

    }
}
