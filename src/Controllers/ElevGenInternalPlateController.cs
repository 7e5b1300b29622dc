/*
 * Serves the admin pages for internal plate records: a list page whose grid is filled by a JSON
 * post, create and edit forms, deletion, and a popup that attaches chosen catalog products to a
 * plate. Every action first checks the ManageGeneralEnteries permission and stops with an
 * access-denied view, or access-denied grid JSON for the list data call, before any service is
 * used. The model factory builds models and performs insert, update and the product attach step,
 * while the plate service loads records by id and deletes them. After a successful save,
 * UpdateAttributeLocalesAsync writes per-language Description values, and then an activity log
 * entry and a localized success notice come before the redirect.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Framework;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Web.Framework.Models.Extensions;
using Nop.Services.Catalog;
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Web.Framework.Mvc.Routing;
using static Nop.Data.DataProviderManager;
using Nop.Plugin.FenriNia.Eevator.Extensions;
using Nop.Core.Domain.Tax;
using System.Reflection.Emit;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevGenInternalPlateController : BaseAdminController

    {
        #region Fields

        private readonly ICustomerActivityService _customerActivityService;
        /// <summary>
        /// Builds the search, list, form and popup models, and also stores new plates, applies
        /// edits and attaches products.
        /// </summary>
        private readonly IElevGenInternalPlateModelFactory _elevGenInternalPlateModelFactory;
        /// <summary>
        /// Loads plates by id for Edit and Delete and performs the deletion.
        /// </summary>
        private readonly IElevGenInternalPlateService _elevGenInternalPlateService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        /// <summary>
        /// Catalog product service, used only by the popup post to load the products picked by id.
        /// </summary>
        private readonly IProductService _productExtendedVersService;

        #endregion

        #region Ctor

        /// <summary>
        /// The container injects every dependency, and the constructor only stores each one in its
        /// field.
        /// </summary>
        public ElevGenInternalPlateController(ICustomerActivityService customerActivityService,
                                              IElevGenInternalPlateModelFactory elevGenInternalPlateModelFactory,
                                              IElevGenInternalPlateService elevGenInternalPlateService,
                                              ILocalizationService localizationService,
                                              ILocalizedEntityService localizedEntityService,
                                              INotificationService notificationService,
                                              IPermissionService permissionService,
                                              IProductService productExtendedVersService)
        {
            _customerActivityService = customerActivityService;
            _elevGenInternalPlateModelFactory = elevGenInternalPlateModelFactory;
            _elevGenInternalPlateService = elevGenInternalPlateService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _productExtendedVersService = productExtendedVersService;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Stores one localized Description for each entry in model.Locales, keyed by that entry's
        /// LanguageId. With a null Locales collection nothing is written, and stored translations
        /// stay as they are. Callers run it after the insert or update and pass in the returned
        /// entity, so the values attach to the stored record.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_gen_internal_plate elevGenInternalPlate, ElevGenInternalPlateModel model)
        {
            if (model.Locales != null)
            {
                foreach (var localized in model.Locales)
                {
                    await _localizedEntityService.SaveLocalizedValueAsync(elevGenInternalPlate,
                        x => x.Description,
                        localized.Description,
                        localized.LanguageId);
                }
            }
        }
        #endregion


        #region List
        /// <summary>
        /// GET entry for the list page, which returns only the prepared search model; the rows are
        /// fetched afterwards through the POST overload.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            var searchModel = await _elevGenInternalPlateModelFactory.PrepareElevGenInternalPlateSearchModelAsync(new ElevGenInternalPlateSearchModel());
           
            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenInternalPlate/List.cshtml", searchModel);
        }


        /// <summary>
        /// Called by the grid with paging and filter values. The result is serialized as JSON
        /// rather than rendered, and a failed permission check also answers in grid-shaped JSON, so
        /// the table gets data it can read instead of an HTML page.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevGenInternalPlateSearchModel searchModel)
        {

            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return await AccessDeniedDataTablesJson();

            var model = await _elevGenInternalPlateModelFactory.PrepareElevGenInternalPlateListModelAsync(searchModel);
            return Json(model);

        }
        #endregion

        #region Product Add Popup
        /// <summary>
        /// Opens the product picker popup with an empty search model prepared by the factory.
        /// </summary>
        public virtual async Task<IActionResult> ProductLookupAddPopup(int elevGenCabinId)
        {

            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            var model = await _elevGenInternalPlateModelFactory.PrepareAddProductSearchModelAsync(new AddProductSearchModel());

            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenInternalPlate/ProductLookupAddPopup.cshtml", model);
        }


        /// <summary>
        /// FormValueRequired lets this overload match only posts whose form contains a "save"
        /// field. The reply is a small JSON flag for the popup script, not a redirect.
        /// </summary>
        [HttpPost, FormValueRequired("save")]
        public virtual async Task<IActionResult> ProductLookupAddPopup(AddProductModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();


            // The selected ids are passed as an array. Whatever the lookup returns is attached to
            // the plate named by the posted ElevGenInternalPlateId.
            var selectedProducts = await _productExtendedVersService.GetProductsByIdsAsync(model.SelectedProductIds.ToArray());

            // Both branches end in the same savedOk response.
            if (selectedProducts != null)
            {
                var model2 = await _elevGenInternalPlateModelFactory.AddProductToElevGenInternalPlateListAsync(model.ElevGenInternalPlateId,selectedProducts);
            }

            return Json(new { savedOk = true });
        }
        #endregion

        #region Create / Edit / Delete
        /// <summary>
        /// Prepares a blank form model, passing null in place of a stored record.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await  _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            var model = await _elevGenInternalPlateModelFactory.PrepareElevGenInternalPlateModelAsync(new ElevGenInternalPlateModel(), null);

            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenInternalPlate/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the form was sent with the
        /// "save-continue" button. That flag decides between opening Edit for the new plate and
        /// going back to the list.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevGenInternalPlateModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            if (ModelState.IsValid)
            {
                // The factory maps and stores the posted model and returns the stored entity,
                // whose Id the locale save and the redirect then rely on.
                var elevGenInternalPlate = await _elevGenInternalPlateModelFactory.InsertElevGenInternalPlateModelAsync(model);
                await UpdateAttributeLocalesAsync(elevGenInternalPlate, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevGenInternalPlate", "Added a new new elevator Gen Internal Plate", elevGenInternalPlate);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.EVT.ElevGenInternalPlate.Added"));

                // For example, a plate stored with Id 15 and continueEditing true goes to Edit
                // with id 15; with false it goes to List.
                return continueEditing ? RedirectToAction("Edit", new { id = elevGenInternalPlate.Id }) : RedirectToAction("List");
            }
            // On a validation failure nothing is stored, and the posted model is rendered again in
            // the create view.
            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenInternalPlate/Create.cshtml", model);
        }

        /// <summary>
        /// Looks the plate up with GetByElevGenInternalPlateIdAsync; an unknown id goes back to the
        /// list instead of showing an empty form.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            var elevGenInternalPlate = await _elevGenInternalPlateService.GetByElevGenInternalPlateIdAsync(id);
            if (elevGenInternalPlate == null)
                return RedirectToAction("List");

            // Here the model argument is null and the loaded record is passed, the reverse of the
            // Create call.
            var model = await _elevGenInternalPlateModelFactory.PrepareElevGenInternalPlateModelAsync(null, elevGenInternalPlate);

            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenInternalPlate/Edit.cshtml", model);


        }
        /// <summary>
        /// Matches only posts carrying "save" or "save-continue". The record is looked up by
        /// model.Id through GetElevGenInternalPlateByIdAsync, and a missing record redirects before
        /// validation is checked.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing"), FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevGenInternalPlateModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            var elevGenInternalPlate = await _elevGenInternalPlateService.GetElevGenInternalPlateByIdAsync(model.Id);
            if (elevGenInternalPlate == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // The factory applies the posted values to the loaded entity and returns the
                // updated one. That entity replaces the local reference before the locale save and
                // logging use it.
                elevGenInternalPlate = await _elevGenInternalPlateModelFactory.UpdateElevGenInternalPlateAsync(elevGenInternalPlate, model);
                await UpdateAttributeLocalesAsync(elevGenInternalPlate, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevGenInternalPlate", $"Edited elevator Gen Internal Plate '{elevGenInternalPlate.Id}'", elevGenInternalPlate);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.EVT.ElevGenInternalPlate.Updated"));

                return continueEditing ? RedirectToAction("Edit", new { id = elevGenInternalPlate.Id }) : RedirectToAction("List");
            }
            // An invalid post shows the form again, so the user keeps the values already entered.
            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenInternalPlate/Edit.cshtml", model);
        }

        /// <summary>
        /// Runs only on POST, and a missing id just redirects to the list without a notice.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            var elevGenInternalPlate = await _elevGenInternalPlateService.GetByElevGenInternalPlateIdAsync(id);
            if (elevGenInternalPlate == null)
                return RedirectToAction("List");

            // The entity is still held after deletion, so its Id can go into the activity log
            // message that follows.
            await _elevGenInternalPlateService.DeleteElevGenInternalPlateAsync(elevGenInternalPlate);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevGenInternalPlate", $"Deleted elevator Gen Internal Plate '{elevGenInternalPlate.Id}'", elevGenInternalPlate);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.EVT.ElevGenInternalPlate.Deleted"));

            return RedirectToAction("List");

        }
        #endregion

    }
}
