/*
 * Admin MVC controller for elev_gen_external_door records: a searchable list served as a page plus
 * JSON grid data, create, edit and delete actions, and a product lookup popup. Every action checks
 * a permission first, ManageAttributes for the door records and ManageProducts for the product
 * popup, and returns an access-denied result before touching any data. Create and Edit share one
 * flow: map the posted model to an entity, persist it through the door service, write per-language
 * values, log the activity, show a notification, then redirect to List or back to Edit. When
 * validation fails, both re-prepare the posted model through the model factory and redisplay the
 * same Create view, which also serves as the edit form.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Security;
using Nop.Core.Domain.Shipping;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services;
using Nop.Services.Catalog;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Security;
using Nop.Web.Framework;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Services.Configuration;
using Nop.Services.Messages;
using Nop.Web.Areas.Admin.Controllers;
using AutoMapper.Internal;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Models.Extensions;



namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevGenExternalDoorController : BaseAdminController
    {
        #region Fields

        /// <summary>
        /// Used by Create, Edit and Delete to record an activity log entry that references the
        /// affected entity.
        /// </summary>
        private readonly ICustomerActivityService _customerActivityService;
        /// <summary>
        /// Builds the search, list and edit view models; the controller itself never fills view
        /// models field by field.
        /// </summary>
        private readonly IElevGenExternalDoorModelFactory _elevGenExternalDoorModelFactory;
        private readonly IElevGenExternalDoorService _elevGenExternalDoorService;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Stores the per-language Name, Description and BuildOf values written by
        /// UpdateAttributeLocalesAsync.
        /// </summary>
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        /// <summary>
        /// Used only by the product lookup popup's keyword search.
        /// </summary>
        private readonly IProductService _productService;

        #endregion

        #region Ctor

        /// <summary>
        /// All collaborators arrive through constructor injection and are kept in readonly fields,
        /// so each action uses the same instances for the life of the controller.
        /// </summary>
        public ElevGenExternalDoorController(ICustomerActivityService customerActivityService,
                                             IElevGenExternalDoorModelFactory elevGenExternalDoorModelFactory,
                                             IElevGenExternalDoorService elevGenExternalDoorService,
                                             ILocalizationService localizationService,
                                             ILocalizedEntityService localizedEntityService,
                                             INotificationService notificationService,
                                             IPermissionService permissionService,
                                             IProductService productService)
        {
            _customerActivityService = customerActivityService;
            _elevGenExternalDoorModelFactory = elevGenExternalDoorModelFactory;
            _elevGenExternalDoorService = elevGenExternalDoorService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _productService = productService;
        }

        #endregion


        
        #region Utilities

       

        /// <summary>
        /// Called by both POST actions after the entity has been saved. It walks model.Locales and
        /// does nothing when that list is empty. If any one field differs, all three are written:
        /// for example, a locale whose Name equals model.Name but whose Description differs still
        /// has its identical Name saved for that language.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_gen_external_door elevGenExternalDoor, ElevGenExternalDoorModel model)
        {

            foreach (var local in model.Locales)
            {
                // A locale is written only when at least one of its three fields differs from the
                // main model. A locale that matches exactly causes no save.
                if (model.Name != local.Name || model.Description != local.Description || model.BuildOf != local.BuildOf)
                {
                    // The locale's values are saved for its own language; the entity keeps its own.
                    await _localizedEntityService.SaveLocalizedValueAsync(elevGenExternalDoor, x => x.Name, local.Name, local.LanguageId);
                    await _localizedEntityService.SaveLocalizedValueAsync(elevGenExternalDoor, x => x.Description, local.Description, local.LanguageId);
                    await _localizedEntityService.SaveLocalizedValueAsync(elevGenExternalDoor, x => x.BuildOf, local.BuildOf, local.LanguageId);
                }
            }
           

        }
        #endregion

        #region Methods

        #region List

        /// <summary>
        /// GET entry point for the grid page; the factory fills a fresh, empty search model before
        /// the plugin view is rendered.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {

            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
                return AccessDeniedView();


            var model = await _elevGenExternalDoorModelFactory.PrepareElevGenExternalDoorSearchModelAsync(new ElevGenExternalDoorSearchModel());

            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenExternalDoor.cshtml", model);
        }

        #endregion


        #region List

        /// <summary>
        /// Called by the grid to fetch rows. A denied request gets the DataTables-shaped JSON error
        /// instead of a view, because the caller expects JSON and not HTML.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevGenExternalDoorSearchModel searchModel)
        {

            // Checked before the factory runs, so an unauthorised caller never causes a database
            // query.
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevGenExternalDoorModelFactory.PrepareElevGenExternalDoorListModelAsync(searchModel);

            return Json(model);
        }
        #endregion

        #region product Opening Type In
        /// <summary>
        /// Opens the product search popup with a fresh AddProductSearchModel; this needs
        /// ManageProducts rather than ManageAttributes.
        /// </summary>
        public virtual async Task<IActionResult> ProductLookupAddPopup(int elevGenCabinId)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
                return AccessDeniedView();

            var model = await _elevGenExternalDoorModelFactory.PrepareAddProductSearchModelAsync(new AddProductSearchModel());

           
           

            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenProductSearchPopup.cshtml",model);
        }



        /// <summary>
        /// FormValueRequired("save") makes this overload answer only posts that carry a "save" form
        /// value.
        /// </summary>
        [HttpPost]
        [FormValueRequired("save")]
        public virtual async Task<IActionResult> ProductLookupAddPopup(AddProductModel model)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
                return AccessDeniedView();

            //prepare model
            var selectedShippingType = await _productService.SearchProductsAsync(
               
                keywords: model.SearchProductName, showHidden: true);

            // The grid's paging values come from a new AddProductSearchModel, not from the posted
            // model. The selector maps each found product to a ProductModel for the JSON rows.
            var gridModel = new AddProductListModel().PrepareToGrid(new AddProductSearchModel(), selectedShippingType,
                () => selectedShippingType.Select(product => product.ToModel<ProductModel>()));
            




            return Json(gridModel);
        }
        #endregion


        #region Create
        /// <summary>
        /// Passes a new model and no entity to the factory, which signals the create form.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {

            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
                return AccessDeniedView();

            //prepare model
            var model = await _elevGenExternalDoorModelFactory.PrepareElevGenExternalDoorModelAsync(new ElevGenExternalDoorModel(), null);

            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenExternalDoorCreate.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the post came from the
        /// "save-continue" button, and to false otherwise.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevGenExternalDoorModel model, bool continueEditing)
        {

            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
                return AccessDeniedView();

            // On an invalid model nothing is written, and the code falls through to redisplay the
            // form.
            if (ModelState.IsValid)
            {
                //fill entity from model
                var productAttributeMapping = model.ToEntity<elev_gen_external_door>();

                // The entity is saved here before the locale pass. Any locale writes below then
                // act on this entity, and its Id is what the redirect further
                // down uses.
                await _elevGenExternalDoorService.InsertElevGenExternalDoorAsync(productAttributeMapping);
                ////locales
                await UpdateAttributeLocalesAsync(productAttributeMapping, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevGenExternalDoorOpeningType",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevGenExternalDoorOpeningType"), productAttributeMapping.Name), productAttributeMapping);

                

                _notificationService.SuccessNotification(await _localizationService
                    .GetResourceAsync("Admin.Catalog.Attributes.ProductAttributes.ElevGenExternalDoor.Added.ElevGenExternalDoorOpeningType"), true);


                // A plain save returns to the list. Save-and-continue opens the edit page of the
                // new record, using the Id the insert assigned.
                if (!continueEditing)
                    return RedirectToAction(nameof(List));


                return RedirectToAction(nameof(Edit), new { id = productAttributeMapping.Id });
            }

            //prepare model
            model = await _elevGenExternalDoorModelFactory.PrepareElevGenExternalDoorModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenExternalDoorCreate.cshtml", model);

        }
        #endregion 
       


        #region Edit

        /// <summary>
        /// Loads the record and lets the factory build the model from it; the model argument is
        /// null because nothing was posted.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {


            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
                return AccessDeniedView();

            //try to get a predefined value with the specified id
            var elevGenExternalDoor = await _elevGenExternalDoorService.GetElevGenExternalDoorByIdAsync(id);
            // An unknown id sends the user back to the list instead of raising an error.
            if (elevGenExternalDoor == null)
                return RedirectToAction(nameof(List));
            Nop.Plugin.FenriNia.Eevator.Models.Admin.ElevGenExternalDoorModel model;

           
                //prepare model
                model = await _elevGenExternalDoorModelFactory.PrepareElevGenExternalDoorModelAsync(null, elevGenExternalDoor);


           
            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenExternalDoorCreate.cshtml", model);
        }



        /// <summary>
        /// Runs only when the form posted "save" or "save-continue", and continueEditing is set
        /// from the second of these.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevGenExternalDoorModel model, bool continueEditing)
        {

            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
                return AccessDeniedView();

            //try to get a predefined value with the specified id
            var elevGenExternalDoor = await _elevGenExternalDoorService.GetElevGenExternalDoorByIdAsync(model.Id);
            // The record is reloaded by the posted Id, so an edit to a record that was deleted
            // meanwhile also ends on the list.
            if (elevGenExternalDoor == null)
                return RedirectToAction(nameof(List));


           

            if (ModelState.IsValid)
            {
                //fill entity from model
                var productAttributeValue = model.ToEntity(elevGenExternalDoor);
                await _elevGenExternalDoorService.UpdateElevGenExternalDoorAsync(productAttributeValue);
                ////locales
                await UpdateAttributeLocalesAsync(productAttributeValue, model);



                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevGenExternalDoorOpeningType",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevGenExternalDoorOpeningType"), productAttributeValue.Name), productAttributeValue);

                _notificationService.SuccessNotification(await _localizationService
                    .GetResourceAsync("Admin.Catalog.Attributes.ProductAttributes.ElevGenExternalDoor.Updated.ElevGenExternalDoorOpeningType"), true);


                // Same branch as in Create: a plain save goes to the list, save-and-continue
                // reopens this record's edit page.
                if (!continueEditing)
                {
                    return RedirectToAction(nameof(List));
                }
                else
                    return RedirectToAction(nameof(Edit), new { id = productAttributeValue.Id });
            }

            //prepare model
             model = await _elevGenExternalDoorModelFactory.PrepareElevGenExternalDoorModelAsync(model, elevGenExternalDoor, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenExternalDoorCreate.cshtml", model);



        }
        #endregion

        #region delete

        /// <summary>
        /// POST-only, so a plain link cannot trigger a delete.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
                return AccessDeniedView();

            //try to get a predefined value with the specified id
            var elevGenExternalDoor = await _elevGenExternalDoorService.GetElevGenExternalDoorByIdAsync(id);
            // Unlike Edit, a missing record here is treated as an error and an exception is thrown
            // rather than redirecting.
            if (elevGenExternalDoor == null)
                throw new ArgumentException("No predefined value found with the specified id");

            await _elevGenExternalDoorService.DeleteElevGenExternalDoorAsync(elevGenExternalDoor);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevGenExternalDoorOpeningType",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevGenExternalDoorOpeningType"), elevGenExternalDoor.Name), elevGenExternalDoor);

            

            // Unlike Create and Edit, this notification call passes no second argument, so the
            // call's default is used.
            _notificationService.SuccessNotification(await _localizationService
                .GetResourceAsync("Admin.Catalog.Attributes.ProductAttributes.ElevGenExternalDoor.Deleted.ElevGenExternalDoorOpeningType"));


            // A delete always ends on the list.
            return RedirectToAction(nameof(List));



        }


        #endregion




        #endregion
    }
}
