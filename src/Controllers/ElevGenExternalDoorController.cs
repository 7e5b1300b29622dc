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



namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevGenExternalDoorController : BaseAdminController
    {

        
        #region Utilities

       

        /// <summary>
        /// Copies locale values onto the given entity and saves it once per differing locale. An
        /// empty Locales list leaves the entity untouched and makes no service call.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_gen_external_door elevGenExternalDoor, ElevGenExternalDoorModel model)
        {

            foreach (var local in model.Locales)
            {
                // A locale is written only when at least one of its four fields differs from the
                // main model. A locale that matches exactly causes no save.
                if (model.ManufacturerId != local.ManufacturerId || model.Name != local.Name || model.Cost != local.Cost || model.Product_Id != local.Product_Id)
                {
                    // All four fields come from the locale onto the same entity, so each differing
                    // locale overwrites the previous one. After the loop the entity holds the
                    // values of the last differing locale in model.Locales.
                    elevGenExternalDoor.ManufacturerId = local.ManufacturerId;
                    elevGenExternalDoor.Name = local.Name;
                   elevGenExternalDoor.Cost = local.Cost;
                    elevGenExternalDoor.Product_Id = local.Product_Id;
                    await _ElevGenExternalDoorServices.UpdateLocaleElevGenExternalDoorAsync(elevGenExternalDoor);
                }
            }
           

        }
        #endregion

        #region Methods

        #region List

        public virtual async Task<IActionResult> List()
        {

            // Every action checks permission first, so nothing is read or changed for an
            // unauthorized user.
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
                return AccessDeniedView();


            var model = await _ElevGenExternalDoorServices.PrepareElevGenExternalDoorSearchModel(new ElevGenExternalDoorSearchModel());

            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenExternalDoor.cshtml", model);
        }

        #endregion


        #region List

        [HttpPost]
        public virtual async Task<IActionResult> List(ElevGenExternalDoorSearchModel searchModel)
        {

            // Grid requests get a DataTables-style access-denied JSON reply rather than a view,
            // because the caller expects JSON.
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _ElevGenExternalDoorServices.PrepareElevGenExternalDoorListModel(searchModel);

            return Json(model);
        }
        #endregion

        #region product Opening Type In
        /// <summary>
        /// Listing products needs ManageProducts rather than ManageAttributes, so a user may manage
        /// door entries yet be refused this popup.
        /// </summary>
        public virtual async Task<IActionResult> ProductLookupAddPopup(int elevGenCabinId)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
                return AccessDeniedView();

            var model = await _ElevGenExternalDoorServices.ProductLookupAddPopup();

           
           

            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenProductSearchPopup.cshtml",model);
        }



        [HttpPost]
        [FormValueRequired("save")]
        public virtual async Task<IActionResult> ProductLookupAddPopup(AddProductModel model)
        {
            // The search grid is returned as JSON and the product search uses only the typed name
            // as keywords.
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
                return AccessDeniedView();

            //prepare model
            var selectedShippingType = await _ElevGenExternalDoorServices.SearchProductsByTypeAsync(
               
                keywords: model.SearchProductName);

            // The grid model is built directly from the search result, with no other filtering in
            // this action.
            var gridModel = new AddProductSearchModel().PrepareToGrid(selectedShippingType);
            




            return Json(gridModel);
        }
        #endregion


        #region Create
        public virtual async Task<IActionResult> Create()
        {

            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
                return AccessDeniedView();

            //prepare model
            var model = await _ElevGenExternalDoorServices.PrepareElevGenExternalDoorModel(new ElevGenExternalDoorModel(), null);

            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenExternalDoorCreate.cshtml", model);
        }

        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevGenExternalDoorModel model, bool continueEditing)
        {

            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
                return AccessDeniedView();

            if (ModelState.IsValid)
            {
                //fill entity from model
                var productAttributeMapping = model.ToEntity<elev_gen_external_door>();

                // The entity is saved here before the locale pass. Any locale writes below then
                // act on this entity, and its ElevGenExternalDoorId is what the redirect further
                // down uses.
                await _ElevGenExternalDoorServices.UpdateLocaleElevGenExternalDoorAsync(productAttributeMapping);
                ////locales
                await UpdateAttributeLocalesAsync(productAttributeMapping, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevGenExternalDoorOpeningType",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevGenExternalDoorOpeningType"), productAttributeMapping.Name), productAttributeMapping);

                

                // The success message appears only after the save, locale pass and activity log
                // have all completed.
                _notificationService.SuccessNotification(await _localizationService
                    .GetResourceAsync("Admin.Catalog.Attributes.ProductAttributes.ElevGenExternalDoor.Added.ElevGenExternalDoorOpeningType"), true);


                // The "save-continue" button sets continueEditing to true and returns to the edit
                // form; plain save goes back to the list.
                if (!continueEditing)
                    return RedirectToAction(nameof(List));


                // The id comes from the entity after it was saved above, not from the posted
                // model.
                return RedirectToAction(nameof(Edit), new { id = productAttributeMapping.ElevGenExternalDoorId });
            }

            //prepare model
            model = await _ElevGenExternalDoorServices.PrepareElevGenExternalDoorModel(model, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenExternalDoorCreate.cshtml", model);

        }
        #endregion 
       


        #region Edit

        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {


            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
                return AccessDeniedView();

            //try to get a predefined value with the specified id
            var elevGenExternalDoor = await _ElevGenExternalDoorServices.GetElevGenExternalDoorById(id);
            Nop.Plugin.FenriNia.Eevator.Models.Admin.ElevGenExternalDoorModel model;

           
                //prepare model
                model = await _ElevGenExternalDoorServices.PrepareElevGenExternalDoorModel(null, elevGenExternalDoor);


           
            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenExternalDoorCreate.cshtml", model);
        }



        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevGenExternalDoorModel model, bool continueEditing)
        {

            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
                return AccessDeniedView();

            //try to get a predefined value with the specified id
            var elevGenExternalDoor = await _ElevGenExternalDoorServices.GetElevGenExternalDoorById(model.ElevGenExternalDoorId);


           

            if (ModelState.IsValid)
            {
                //fill entity from model
                var productAttributeValue = model.ToEntity(elevGenExternalDoor);
                ////locales
                await UpdateAttributeLocalesAsync(productAttributeValue, model);



                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevGenExternalDoorOpeningType",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevGenExternalDoorOpeningType"), productAttributeValue.Name), productAttributeValue);

                // The notification flag true is set for create and edit but not for delete.
                _notificationService.SuccessNotification(await _localizationService
                    .GetResourceAsync("Admin.Catalog.Attributes.ProductAttributes.ElevGenExternalDoor.Updated.ElevGenExternalDoorOpeningType"), true);


                if (!continueEditing)
                {
                    return RedirectToAction(nameof(List));
                }
                else
                    return RedirectToAction(nameof(Edit), new { id = productAttributeValue.ElevGenExternalDoorId });
            }

            //prepare model
             model = await _ElevGenExternalDoorServices.PrepareElevGenExternalDoorModel(model, elevGenExternalDoor, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/ElevGenExternalDoorCreate.cshtml", model);



        }
        #endregion

        #region delete

        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
                return AccessDeniedView();

            //try to get a predefined value with the specified id
            var elevGenExternalDoor = await _ElevGenExternalDoorServices.GetElevGenExternalDoorById(id);
            // An unknown id raises an exception instead of returning a view, so the request fails
            // without a log entry or notification.
            if (elevGenExternalDoor == null)
                throw new ArgumentException("No predefined value found with the specified id");

            // The found entry is passed to the service before the activity is logged, so the log
            // and notification follow only a call that did not throw.
            await _ElevGenExternalDoorServices.UpdateElevGenExternalDoorAsync(elevGenExternalDoor);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevGenExternalDoorOpeningType",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevGenExternalDoorOpeningType"), elevGenExternalDoor.Name), elevGenExternalDoor);

            

            _notificationService.SuccessNotification(await _localizationService
                .GetResourceAsync("Admin.Catalog.Attributes.ProductAttributes.ElevGenExternalDoor.Deleted.ElevGenExternalDoorOpeningType"));


            return RedirectToAction(nameof(List));



        }


        #endregion




        #endregion
    }
}
