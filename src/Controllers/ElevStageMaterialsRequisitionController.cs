using System.Threading.Tasks;
using FluentValidation;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Media;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Services.Seo;
using Nop.Services;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Web.Framework.Validators;
using System.Collections.Generic;
using Nop.Services.Catalog;
using Nop.Core.Domain.Catalog;
using System;
using System.Linq;
using Nop.Plugin.FenriNia.Eevator.Services;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevStageMaterialsRequisitionController : BaseAdminController
    {
        #region Methods

        protected virtual async Task UpdateAttributeLocalesAsync(elev_stage_materials_requisition elevStageMaterialsRequisition, ElevStageMaterialsRequisitionModel model)
        {
        }

        public IList<int> GetIntersectionOfTwoArray(IList<int> arr1, IList<int> arr2, int m, int n)
        {
            int i = 0, j = 0;
            // Initialize list to store the intersection
            IList<int> intersect = new List<int>();
            while (i < m && j < n)
            {
                // Skip duplicates in arr1[]
                if (i > 0 && arr1[i] == arr1[i - 1])
                {
                    i++;
                    continue;
                }
                // Skip duplicates in arr2[]
                if (j > 0 && arr2[j] == arr2[j - 1])
                {
                    j++;
                    continue;
                }
                // Compare and store common elements
                if (arr1[i] < arr2[j])
                {
                    i++;
                }
                else if (arr2[j] < arr1[i])
                {
                    j++;
                }
                else
                {
                    intersect.Add(arr1[i]);
                    i++;
                    j++;
                }
            }
            return intersect;
        }
        public IList<int> GetUnionOfThreeArrays(IList<int> arr1, IList<int> arr2, IList<int> arr3)
        {
            // Initialize indexes
            int i = 0, j = 0, k = 0;
            //Created List to store common elements
            IList<int> commonElements = new List<int>();
            //make a union of two array arr1 and arr2
            IList<int> union = new List<int>();
            while (i < arr1.Count && j < arr2.Count && k < arr3.Count)
            {
                if (arr1[i] < arr2[j])
                {
                    union.Add(arr1[i]);
                    i++;
                }
                else if (arr2[j] < arr1[i])
                {
                    union.Add(arr2[j]);
                    j++;
                }
                else
                {
                    //Add the common element
                    union.Add(arr2[j]);
                    //Increment both pointers
                    i++; j++;
                }
            }
            while (i < arr1.Count) union.Add(arr1[i++]);
            while (j < arr2.Count) union.Add(arr2[j++]);
            // Finding Common Elements  
            while (k < arr3.Count)
            {
                //If arr3 element is repeating, then move pointer k
                if (k + 1 < arr3.Count && arr3[k] == arr3[k + 1])
                {
                    k++;
                    continue;
                }
                if (commonElements.Contains(arr3[k]))
                {
                    k++;
                    continue;
                }
                // If Common element is Found then Store it and move pointer of all array
                if (union.Contains(arr3[k]))
                {
                    commonElements.Add(arr3[k]);
                    k++; i++; j++;
                }
                if (i >= arr1.Count || j >= arr2.Count)
                {
                    break;
                }
                //Normal Case when All Elements are not Equal then move the Pointer of array with smallest Value
                while (arr1[i] < arr3[k])
                {
                    //Increment the Pointer of Smaller element
                    ++i;
                    // If the pointer is at end stop here
                    if (i >= arr1.Count)
                    {
                        break;
                    }
                }
                if (i >= arr1.Count)
                {
                    break;
                }
                while (arr3[k] < arr1[i])
                {
                    ++k;
                    if (k >= arr3.Count)
                    {
                        break;
                    }
                }
                while (arr2[j] < arr1[i])
                {
                    ++j;
                    if (j >= arr2.Count)
                    {
                        break;
                    }
                }
            }
            return commonElements;
        }

        protected virtual async void StoreElevStageMaterialsRequisitionDetail(elev_stage_materials_requisition elevStageMaterialsRequisition)
        {
            var elevStageDetail = await _elevStageDetailService.GetElevStageDetailByIdAsync(elevStageMaterialsRequisition.sequip_id);
            IList<int> plannedProducts = new List<int>();
            if (elevStageDetail.sequip_id == 1)
            {
                plannedProducts = await _productService.GetPlatformStructureProductsIdsAsync();
            }
            else if (elevStageDetail.sequip_id == 2)
            {
                plannedProducts = await _productService.GetAutomaticDoorsProductsIdsAsync();
            }
            else if (elevStageDetail.sequip_id == 3)
            {
                plannedProducts = await _productService.GetTelescopingDoorsProductsIdsAsync();
            }
            else if (elevStageDetail.sequip_id == 8)
            {
                plannedProducts = await _productService.GetIntegrationProductsIdsAsync();
            }

            IList<int> EWFirmProducts = await _productService.GetProductIdsByVendorIdAsync(5);

            IList<int> found;

            found = GetUnionOfThreeArrays(plannedProducts, EWFirmProducts, plannedProducts);

            if (found.Count != 0)
            {
                foreach (var item in found)
                {
                    plannedProducts.RemoveAt(plannedProducts.IndexOf(item));
                }
            }

            if (plannedProducts != null)
            {
                foreach (int id in plannedProducts)
                {
                    var elevStageMaterialsRequisitionDetail = new elev_stage_materials_requisition_detail
                    {
                        selevstagemr_id = elevStageMaterialsRequisition.selevstagemr_id,
                        sproduct_id = Convert.ToInt32(id),
                        Planned = true,
                        Status = false,
                        CreatedOnUtc = DateTime.UtcNow
                    };
                    await _elevStageMaterialsRequisitionService.InsertElevStageMaterialsRequisitionDetailAsync(elevStageMaterialsRequisitionDetail);
                }
            }
        }

        #endregion


        #region ElevStageMaterialsRequisition

        public virtual IActionResult Index()
        {
            return RedirectToAction("List");
        }

        public virtual IActionResult GetAllElevStagesProjected()
        {
            var elevators = _elevStageDetailService.GetAllElevStagesProjected();
            return Json(elevators);
        }

        public virtual IActionResult GetAllElevStageDetailsProjected(int stageId)
        {
            var elevators = _elevStageDetailService.GetAllElevStageDetailsProjected(stageId);
            return Json(elevators);
        }

        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(CapsDynmicsPermissionProvider.ManageElevStageMaterialsRequisitions))
                return AccessDeniedView();
            //prepare model
            var model = await _elevStageMaterialsRequisitionModelFactory.PrepareElevStageMaterialsRequisitionSearchModelAsync(new ElevStageMaterialsRequisitionSearchModel());

            return View("~/Plugins/Nop.Plugin.FenriNia.Eevator/Views/ElevStageMaterialsRequisition/List.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> ElevStageMaterialsRequisitionList(ElevStageMaterialsRequisitionSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(CapsDynmicsPermissionProvider.ManageElevStageMaterialsRequisitions))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevStageMaterialsRequisitionModelFactory.PrepareElevStageMaterialsRequisitionListModelAsync(searchModel);

            return Json(model);
        }

        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(CapsDynmicsPermissionProvider.ManageElevStageMaterialsRequisitions))
                return AccessDeniedView();

            //prepare model
            var model = await _elevStageMaterialsRequisitionModelFactory.PrepareElevStageMaterialsRequisitionModelAsync(new ElevStageMaterialsRequisitionModel(), null);

            return View("~/Plugins/Nop.Plugin.FenriNia.Eevator/Views/ElevStageMaterialsRequisition/Create.cshtml", model);
        }

        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevStageMaterialsRequisitionModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(CapsDynmicsPermissionProvider.ManageElevStageMaterialsRequisitions))
                return AccessDeniedView();

            if (ModelState.IsValid)
            {
                //fill entity from model
                var elevstageMaterialsRequisition = model.ToEntity<elev_stage_materials_requisition>();
                await _elevStageMaterialsRequisitionService.InsertElevStageMaterialsRequisitionAsync(elevstageMaterialsRequisition);
                StoreElevStageMaterialsRequisitionDetail(elevstageMaterialsRequisition);
                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevStageMaterialsRequisition",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevStageMaterialsRequisition"), " test"), elevstageMaterialsRequisition);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.CapsDynamics.ElevStageMaterialsRequisition.Added"));

                if (!continueEditing)
                    return RedirectToAction("List");

                return RedirectToAction("Edit", new { id = elevstageMaterialsRequisition.selevstagemr_id });
            }

            //prepare model
            model = await _elevStageMaterialsRequisitionModelFactory.PrepareElevStageMaterialsRequisitionModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/Nop.Plugin.FenriNia.Eevator/Views/ElevStageMaterialsRequisition/Create.cshtml", model);
        }

        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(CapsDynmicsPermissionProvider.ManageElevStageMaterialsRequisitions))
                return AccessDeniedView();

            //try to get a elevStageMaterialsRequisition with the specified id
            var elevStageMaterialsRequisition = await _elevStageMaterialsRequisitionService.GetElevStageMaterialsRequisitionByIdAsync(id);
            if (elevStageMaterialsRequisition == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevStageMaterialsRequisitionModelFactory.PrepareElevStageMaterialsRequisitionModelAsync(null, elevStageMaterialsRequisition);

            return View("~/Plugins/Nop.Plugin.FenriNia.Eevator/Views/ElevStageMaterialsRequisition/Edit.cshtml", model);
        }

        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevStageMaterialsRequisitionModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(CapsDynmicsPermissionProvider.ManageElevStageMaterialsRequisitions))
                return AccessDeniedView();

            //try to get a elevStageMaterialsRequisition with the specified id
            var elevStageMaterialsRequisition = await _elevStageMaterialsRequisitionService.GetElevStageMaterialsRequisitionByIdAsync(model.selevstagemr_id);
            if (elevStageMaterialsRequisition == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                elevStageMaterialsRequisition = model.ToEntity(elevStageMaterialsRequisition);
                await _elevStageMaterialsRequisitionService.UpdateElevStageMaterialsRequisitionAsync(elevStageMaterialsRequisition);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevStageMaterialsRequisition",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevStageMaterialsRequisition"), elevStageMaterialsRequisition.selevstagemr_id), elevStageMaterialsRequisition);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.CapsDynamics.ElevStageMaterialsRequisition.Updated"));

                if (!continueEditing)
                    return RedirectToAction("List");

                return RedirectToAction("Edit", new { id = elevStageMaterialsRequisition.selevstagemr_id, showtour = model.ShowTour });
            }

            //prepare model
            model = await _elevStageMaterialsRequisitionModelFactory.PrepareElevStageMaterialsRequisitionModelAsync(model, elevStageMaterialsRequisition, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/Nop.Plugin.FenriNia.Eevator/Views/ElevStageMaterialsRequisition/Edit.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(CapsDynmicsPermissionProvider.ManageElevStageMaterialsRequisitions))
                return AccessDeniedView();

            //try to get a elevStageMaterialsRequisition with the specified id
            var elevStageMaterialsRequisition = await _elevStageMaterialsRequisitionService.GetElevStageMaterialsRequisitionByIdAsync(id);
            if (elevStageMaterialsRequisition == null)
                return RedirectToAction("List");

            await _elevStageMaterialsRequisitionService.DeleteElevStageMaterialsRequisitionAsync(elevStageMaterialsRequisition);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevStageMaterialsRequisition",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevStageMaterialsRequisition"), elevStageMaterialsRequisition.selevstagemr_id), elevStageMaterialsRequisition);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.CapsDynamics.ElevStageMaterialsRequisition.Deleted"));

            return RedirectToAction("List");
        }

        public virtual async Task<IActionResult> ElevStageMaterialsRequisitionDetailUpdate(ElevStageMaterialsRequisitionDetailModel model)
        {
            if (!await _permissionService.AuthorizeAsync(CapsDynmicsPermissionProvider.ManageElevStageMaterialsRequisitions))
                return AccessDeniedView();

            //try to get an aggregate with the specified id
            var elevatorAggregate = await _capsDynamicsAggregate.GetCapsDynamicsAggregateByIdAsync(
                id: model.sisEevatorAggregateId);
            if (elevatorAggregate == null)
                return RedirectToAction("List");
            //fill entity from model
            elevatorAggregate.sEstimatedQty = model.sEstimatedQty;

            elevatorAggregate.sEstimatedAmount =
                decimal.Parse(Convert.ToString(model.sUnitCost)) * Convert.ToInt32(model.sEstimatedQty);
            await _elevatorService.UpdateElevatorAggregateAsync(elevatorAggregate);
            return Json(new { Result = true });
        }

        #endregion

        #region Products

        public virtual async Task<IActionResult> ProductAddPopup(int elevStageMaterialsRequisitionId)
        {
            if (!await _permissionService.AuthorizeAsync(CapsDynmicsPermissionProvider.ManageElevStageMaterialsRequisitions))
                return AccessDeniedView();

            //prepare model
            var model = await _elevStageMaterialsRequisitionModelFactory.PrepareAddProductSearchModelAsync(new AddProductSearchModel());

            return View("~/Plugins/Nop.Plugin.FenriNia.Eevator/Views/ElevStageMaterialsRequisition/AddProductPopup.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> ProductAddPopupList(AddProductSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(CapsDynmicsPermissionProvider.ManageElevStageMaterialsRequisitions))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevStageMaterialsRequisitionModelFactory.PrepareAddProductListModelAsync(searchModel);

            return Json(model);
        }

        [HttpPost]
        [FormValueRequired("save")]
        public virtual async Task<IActionResult> ProductAddPopup(AddProductModel model)
        {
            if (!await _permissionService.AuthorizeAsync(CapsDynmicsPermissionProvider.ManageElevStageMaterialsRequisitions))
                return AccessDeniedView();

            if (model.SelectedProductIds != null)
            {
                var selectedProducts = await _productService.GetProductsByIdsAsync(model.SelectedProductIds.ToArray());
                foreach (var product in selectedProducts)
                {
                    var elevStageMaterialsRequisitionDetail = new elev_stage_materials_requisition_detail
                    {
                        selevstagemr_id = model.selevstagemr_id,
                        sproduct_id = Convert.ToInt32(product.Id),
                        Planned = false,
                        Status = false,
                        CreatedOnUtc = DateTime.UtcNow
                    };
                    await _capsDynamicsAggregate.InsertElevatorAggregateAsync(elevStageMaterialsRequisitionDetail);
                }
            }
            return Json(new { Result = true });
        }
        #endregion

        #region ElevStageMaterialsRequisition

        [HttpPost]
        public virtual async Task<IActionResult> ElevStageMaterialsRequisitionDetails(ElevStageMaterialsRequisitionDetailSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(CapsDynmicsPermissionProvider.ManageElevStageMaterialsRequisitions))
                return await AccessDeniedDataTablesJson();
            var elevStageMaterialsRequisition = await _elevStageMaterialsRequisitionService.GetElevStageMaterialsRequisitionByIdAsync(searchModel.selevstagemr_id);
            if (elevStageMaterialsRequisition == null)
                return Json(new DataSourceResult
                {
                    Errors = "No elevStageMaterialsRequisition found with the specified id"
                });

            //prepare model
            var model = await _elevStageMaterialsRequisitionModelFactory.PrepareElevStageMaterialsRequisitionDetailListModelAsync(searchModel, elevStageMaterialsRequisition);

            return Json(model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> ElevStageMaterialsRequisitionDetailDelete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(CapsDynmicsPermissionProvider.ManageElevStageMaterialsRequisitions))
                return await AccessDeniedDataTablesJson();

            var elevStageMaterialsRequisitionDetail = await _elevStageMaterialsRequisitionService.GetElevStageMaterialsRequisitionDetailByIdAsync(id);

            await _elevStageMaterialsRequisitionService.DeleteElevStageMaterialsRequisitionDetailAsync(elevStageMaterialsRequisitionDetail);


            await _customerActivityService.InsertActivityAsync("DeleteElevStageMaterialsRequisitionDetail",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevStageMaterialsRequisitionDetail"), elevStageMaterialsRequisitionDetail.selevstagemr_id), elevStageMaterialsRequisitionDetail);

            return new NullJsonResult();
        }
        #endregion

    }
}
