/*
 * Admin CRUD pages for external plate records, where every action first checks the same manage
 * permission and hands model building to the plate model factory. Create and Edit map the posted
 * model onto an entity, save it, store its per-language names, and then write an activity log
 * entry and a success notice. List and Edit redirect when their data is missing, while Delete
 * throws instead. A product lookup popup lets the admin pick a product and passes the first pick
 * back to the view.
 */
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Catalog;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Plugin.FenriNia.Eevator.Factories;

using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevGenExternalPlateController : BaseAdminController
    {
        #region Fields

        private readonly ICustomerActivityService _customerActivityService;
        /// <summary>
        /// Builds the search, list, edit and product lookup models, so the actions here only check
        /// access, save data and choose a view.
        /// </summary>
        private readonly IElevGenExternalPlateModelFactory _elevGenExternalPlateModelFactory;
        private readonly IElevGenExternalPlateService _elevGenExternalPlateService;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Stores per-language values for the plate's Name, kept apart from the plate row itself.
        /// </summary>
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly IProductService _productService;

        #endregion

        #region Ctor

        /// <summary>
        /// Filled by the dependency injection container. Each service is stored once and never
        /// replaced.
        /// </summary>
        public ElevGenExternalPlateController(ICustomerActivityService customerActivityService,
                                              IElevGenExternalPlateModelFactory elevGenExternalPlateModelFactory,
                                              IElevGenExternalPlateService elevGenExternalPlateService,
                                              ILocalizationService localizationService,
                                              ILocalizedEntityService localizedEntityService,
                                              INotificationService notificationService,
                                              IPermissionService permissionService,
                                              IProductService productService)
        {
            _customerActivityService = customerActivityService;
            _elevGenExternalPlateModelFactory = elevGenExternalPlateModelFactory;
            _elevGenExternalPlateService = elevGenExternalPlateService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _productService = productService;
        }

        #endregion


        #region Utilities

        /// <summary>
        /// Writes one localized Name for each entry in the posted Locales, keyed by its LanguageId.
        /// An empty Locales list writes nothing. Create calls this only after the insert, so the
        /// entity already has its stored Id to attach values to.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_gen_external_plate elevGenExternalPlate, ElevGenExternalPlateModel model)
        {
            foreach (var locale in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevGenExternalPlate,
                    x => x.Name,
                    locale.Name,
                    locale.LanguageId);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds an empty search model for the grid page. The grid then loads its rows through the
        /// POST overload below.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //prepare model
            var model = await _elevGenExternalPlateModelFactory.PrepareElevGenExternalPlateSearchModelAsync(new ElevGenExternalPlateSearchModel());

            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenExternalPlate/List.cshtml", model);
        }

        /// <summary>
        /// Answers the grid's data request with JSON. A denied check returns the DataTables-shaped
        /// access-denied JSON rather than a view, so the grid can show the error.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevGenExternalPlateSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevGenExternalPlateModelFactory.PrepareElevGenExternalPlateListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// Opens the product picker with a fresh search model. The elevGenCabinId argument is not
        /// read here.
        /// </summary>
        public virtual async Task<IActionResult> ProductLookupAddPopup(int elevGenCabinId)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //prepare model
            var model = await _elevGenExternalPlateModelFactory.PrepareAddProductSearchModelAsync(new AddProductSearchModel());

            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenExternalPlate/ProductLookupAddPopup.cshtml", model);
        }

        /// <summary>
        /// Runs only when the posted form carries a "save" field, that is, when the picker's save
        /// button submitted it.
        /// </summary>
        [FormValueRequired("save"), HttpPost]
        public virtual async Task<IActionResult> ProductLookupAddPopup(AddProductModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            // Throws if SelectedProductIds is null; an empty list yields no products. The view
            // hands the picked product to the plate form that opened it.
            var selectedProducts = await _productService.GetProductsByIdsAsync(model.SelectedProductIds.ToArray());
            ViewBag.RefreshPage = true;
            // Only the first product returned is used. With ids [7, 12] selected, ProductId is
            // whichever of the two the service returns first. If none is found, the
            // null-conditional leaves ProductId null.
            ViewBag.ProductId = selectedProducts.FirstOrDefault()?.Id;

            // Renders the same popup view again with an empty search model, so the flags set above
            // drive the page.
            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenExternalPlate/ProductLookupAddPopup.cshtml", new AddProductSearchModel());
        }

        /// <summary>
        /// Passes no entity, so the factory prepares a blank model for a new plate.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //prepare model
            var model = await _elevGenExternalPlateModelFactory.PrepareElevGenExternalPlateModelAsync(new ElevGenExternalPlateModel(), null);

            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenExternalPlate/Create.cshtml", model);
        }

        /// <summary>
        /// continueEditing becomes true when the form was sent with the "save-continue" button, and
        /// false for plain save.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevGenExternalPlateModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            // An invalid model skips all saving and falls through to redisplay the form.
            if (ModelState.IsValid)
            {
                //fill entity from model
                var elevGenExternalPlate = model.ToEntity<elev_gen_external_plate>();

                // The insert must run before the locales and the log line, because both use the Id
                // the insert assigns.
                await _elevGenExternalPlateService.InsertElevGenExternalPlateAsync(elevGenExternalPlate);
                
                //locales
                await UpdateAttributeLocalesAsync(elevGenExternalPlate, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevGenExternalPlate",
                    string.Format(await _localizationService.GetResourceAsync("FenriNia.Eevator.ElevGenExternalPlate.Message.Created"), elevGenExternalPlate.Id));

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("FenriNia.Eevator.ElevGenExternalPlate.Message.Created"));

                // Plain save returns to the list. Save-continue opens the new record's edit page
                // by its Id.
                if (!continueEditing)
                    return RedirectToAction("List");

                return RedirectToAction("Edit", new { id = elevGenExternalPlate.Id });
            }

            //prepare model
            model = await _elevGenExternalPlateModelFactory.PrepareElevGenExternalPlateModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenExternalPlate/Create.cshtml", model);
        }

        /// <summary>
        /// An unknown id sends the user back to the list instead of showing an error page.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get an external plate with the specified id
            var elevGenExternalPlate = await _elevGenExternalPlateService.GetElevGenExternalPlateByIdAsync(id);
            if (elevGenExternalPlate == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevGenExternalPlateModelFactory.PrepareElevGenExternalPlateModelAsync(null, elevGenExternalPlate);

            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenExternalPlate/Edit.cshtml", model);
        }

        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevGenExternalPlateModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get an external plate with the specified id
            var elevGenExternalPlate = await _elevGenExternalPlateService.GetElevGenExternalPlateByIdAsync(model.Id);
            if (elevGenExternalPlate == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // Copies the posted values onto the loaded entity instance, and that same instance
                // is then passed to the update.
                elevGenExternalPlate = model.ToEntity(elevGenExternalPlate);
                await _elevGenExternalPlateService.UpdateElevGenExternalPlateAsync(elevGenExternalPlate);

                //locales
                await UpdateAttributeLocalesAsync(elevGenExternalPlate, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevGenExternalPlate",
                    string.Format(await _localizationService.GetResourceAsync("FenriNia.Eevator.ElevGenExternalPlate.Message.Updated"), elevGenExternalPlate.Id));

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("FenriNia.Eevator.ElevGenExternalPlate.Message.Updated"));

                if (!continueEditing)
                    return RedirectToAction("List");

                // Save-continue reloads this edit page through a redirect, so a browser refresh
                // does not post the form again.
                return RedirectToAction("Edit", new { id = elevGenExternalPlate.Id });
            }

            //prepare model
            model = await _elevGenExternalPlateModelFactory.PrepareElevGenExternalPlateModelAsync(model, elevGenExternalPlate, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenExternalPlate/Edit.cshtml", model);
        }

        /// <summary>
        /// Unlike Edit, a missing id is not redirected but throws an ArgumentException, so no log
        /// entry or notice is written.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get an external plate with the specified id
            var elevGenExternalPlate = await _elevGenExternalPlateService.GetElevGenExternalPlateByIdAsync(id)
                ?? throw new ArgumentException("No product attribute value found with the specified id", nameof(id));

            // The deleted entity object is still held in memory, so its Id can still fill the log
            // message below.
            await _elevGenExternalPlateService.DeleteElevGenExternalPlateAsync(elevGenExternalPlate);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevGenExternalPlate",
                string.Format(await _localizationService.GetResourceAsync("FenriNia.Eevator.ElevGenExternalPlate.Message.Deleted"), elevGenExternalPlate.Id));

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("FenriNia.Eevator.ElevGenExternalPlate.Message.Deleted"));

            // Every successful delete ends on the list page, where the success notice is shown.
            return RedirectToAction("List");
        }


        #endregion
    }
}
