/*
 * Serves the admin pages and JSON endpoints for elevator stage materials requisitions, each a
 * header record plus lines that each name a product. Creating a header looks up the chosen stage
 * detail and inserts one planned line for each product linked to its stage type, stop type and
 * door type. More products are added later from a product picker popup as unplanned lines. Editing
 * a line recomputes its total from unit price and quantity. Every action that reads or changes
 * requisitions checks the ManageInstallations permission first, and header create, edit and
 * delete, as well as line delete, write an activity log entry.
 */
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
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Kendoui;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevStageMaterialsRequisitionController : BaseAdminController
    {
        #region Fields

        /// <summary>
        /// The elev* services supply the stage detail and the product lists of its stage, stop and
        /// door types. The requisition service stores headers and lines, and the rest cover
        /// permissions, activity logging, localized messages and notifications.
        /// </summary>
        private readonly ICustomerActivityService _customerActivityService;
        private readonly IElevDoorTypeService _elevDoorTypeService;
        private readonly IElevStageDetailService _elevStageDetailService;
        private readonly IElevStageMaterialsRequisitionModelFactory _elevStageMaterialsRequisitionModelFactory;
        private readonly IElevStageMaterialsRequisitionService _elevStageMaterialsRequisitionService;
        private readonly IElevStageService _elevStageService;
        private readonly IElevStageTypeService _elevStageTypeService;
        private readonly IElevStopTypeService _elevStopTypeService;
        private readonly ILocalizationService _localizationService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly IProductService _productService;

        #endregion

        #region Ctor

        public ElevStageMaterialsRequisitionController(ICustomerActivityService customerActivityService,
                                                       IElevDoorTypeService elevDoorTypeService,
                                                       IElevStageDetailService elevStageDetailService,
                                                       IElevStageMaterialsRequisitionModelFactory elevStageMaterialsRequisitionModelFactory,
                                                       IElevStageMaterialsRequisitionService elevStageMaterialsRequisitionService,
                                                       IElevStageService elevStageService,
                                                       IElevStageTypeService elevStageTypeService,
                                                       IElevStopTypeService elevStopTypeService,
                                                       ILocalizationService localizationService,
                                                       INotificationService notificationService,
                                                       IPermissionService permissionService,
                                                       IProductService productService)
        {
            _customerActivityService = customerActivityService;
            _elevDoorTypeService = elevDoorTypeService;
            _elevStageDetailService = elevStageDetailService;
            _elevStageMaterialsRequisitionModelFactory = elevStageMaterialsRequisitionModelFactory;
            _elevStageMaterialsRequisitionService = elevStageMaterialsRequisitionService;
            _elevStageService = elevStageService;
            _elevStageTypeService = elevStageTypeService;
            _elevStopTypeService = elevStopTypeService;
            _localizationService = localizationService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _productService = productService;
        }

        #endregion

        #region Methods

        protected virtual async Task UpdateAttributeLocalesAsync(elev_stage_materials_requisition elevStageMaterialsRequisition, ElevStageMaterialsRequisitionModel model)
        {
        }

        /// <summary>
        /// Two-pointer intersection of two lists that must be sorted ascending. Only the first m
        /// items of arr1 and the first n of arr2 are read, so m and n must not exceed the counts.
        /// Each shared value is returned once, in ascending order. Example: arr1 [1,2,2,3], arr2
        /// [2,2,3,4], m=n=4: 1&lt;2 moves i, 2==2 adds 2, the repeated 2s on both sides are
        /// skipped, and 3==3 adds 3, giving [2,3].
        /// </summary>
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
                    // Both pointers advance on a match so the value is taken once; its later
                    // copies are dropped by the checks above.
                    intersect.Add(arr1[i]);
                    i++;
                    j++;
                }
            }
            return intersect;
        }
        /// <summary>
        /// The first loop merges sorted arr1 and arr2 into union, writing a value found at both
        /// heads once and moving both pointers. The two tail loops then append whatever is left of
        /// arr1 and arr2. The second part walks arr3 and fills commonElements, the value returned,
        /// with arr3 values that union contains.
        /// </summary>
        public IList<int> GetUnionOfThreeArrays(IList<int> arr1, IList<int> arr2, IList<int> arr3)
        {
            // Initialize indexes
            int i = 0, j = 0, k = 0;
            //Created List to store common elements
            IList<int> commonElements = new List<int>();
            //make a union of two array arr1 and arr2
            IList<int> union = new List<int>();
            // The loop also stops when arr3 runs out, so with an empty arr3 it never runs and
            // union is simply arr1 followed by arr2.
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
                // Skipping values already collected keeps commonElements free of duplicates.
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

        /// <summary>
        /// Builds the planned lines of a newly created requisition. The requisition's StageId is
        /// looked up as a stage detail id. The stop and door type products are merged in only when
        /// those ids are above zero. Every line takes the requisition's Id as its parent key, so
        /// Create calls this only after inserting the header.
        /// </summary>
        protected virtual async Task StoreElevStageMaterialsRequisitionDetail(elev_stage_materials_requisition elevStageMaterialsRequisition)
        {
            // The planned products are those linked to the chosen stage detail's stage type, stop
            // type and door type, each product once.
            var elevStageDetail = await _elevStageDetailService.GetElevStageDetailByIdAsync(elevStageMaterialsRequisition.StageId);
            IList<int> plannedProducts = new List<int>();
            // With no stage detail found the list stays empty, the null-conditional checks below
            // evaluate false, and no lines are inserted.
            if (elevStageDetail != null)
            {
                plannedProducts = await _elevStageTypeService.GetProductsOfElevStageTypeAsync(elevStageDetail.ElevStageTypeId);
            }
            if (elevStageDetail?.ElevStopTypeId > 0)
            {
                // LINQ Union drops ids already present. Example: stage type products [5,7] and
                // stop type products [7,9] give [5,7,9], so product 7 gets one line.
                plannedProducts = plannedProducts.Union(await _elevStopTypeService.GetProductsOfElevStopTypeAsync(elevStageDetail.ElevStopTypeId)).ToList();
            }
            if (elevStageDetail?.ElevDoorTypeId > 0)
            {
                plannedProducts = plannedProducts.Union(await _elevDoorTypeService.GetProductsOfElevDoorTypeAsync(elevStageDetail.ElevDoorTypeId)).ToList();
            }

            if (plannedProducts != null)
            {
                foreach (int id in plannedProducts)
                {
                    // Lines built here are marked Planned, which sets them apart from lines added
                    // through the product picker. They start with Status false and the current UTC
                    // time.
                    var elevStageMaterialsRequisitionDetail = new elev_stage_materials_requisition_detail
                    {
                        ElevStageMaterialsRequisitionId = elevStageMaterialsRequisition.Id,
                        ProductId = Convert.ToInt32(id),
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

        /// <summary>
        /// The bare controller URL forwards to the list page.
        /// </summary>
        public virtual IActionResult Index()
        {
            return RedirectToAction("List");
        }

        public virtual IActionResult GetAllElevStagesProjected()
        {
            // Returns the service's stage projection as JSON for client-side calls.
            var elevators = _elevStageService.GetAllElevStagesProjected();
            return Json(elevators);
        }

        public virtual IActionResult GetAllElevStageDetailsProjected(int stageId)
        {
            // Passes stageId to the service and returns the projected stage details as JSON.
            var elevators = _elevStageService.GetAllElevStageDetailsProjected(stageId);
            return Json(elevators);
        }

        public virtual async Task<IActionResult> List()
        {
            // Denied users get the admin access-denied page here, since this action renders a
            // view.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();
            //prepare model
            var model = await _elevStageMaterialsRequisitionModelFactory.PrepareElevStageMaterialsRequisitionSearchModelAsync(new ElevStageMaterialsRequisitionSearchModel());

            // The view is given by its full path under the plugin folder.
            return View("~/Plugins/FenriNia.Eevator/Views/ElevStageMaterialsRequisition/List.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> ElevStageMaterialsRequisitionList(ElevStageMaterialsRequisitionSearchModel searchModel)
        {
            // Grid requests get the denial as data-tables JSON rather than an HTML page.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevStageMaterialsRequisitionModelFactory.PrepareElevStageMaterialsRequisitionListModelAsync(searchModel);

            return Json(model);
        }

        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //prepare model
            var model = await _elevStageMaterialsRequisitionModelFactory.PrepareElevStageMaterialsRequisitionModelAsync(new ElevStageMaterialsRequisitionModel(), null);

            return View("~/Plugins/FenriNia.Eevator/Views/ElevStageMaterialsRequisition/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the save-continue button
        /// posted the form. That flag decides between returning to the list and opening the new
        /// record's edit page.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevStageMaterialsRequisitionModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            // On invalid input the posted model is passed back through the factory with the extra
            // true argument, and the form is shown again.
            if (ModelState.IsValid)
            {
                //fill entity from model
                var elevstageMaterialsRequisition = model.ToEntity<elev_stage_materials_requisition>();
                // The header must be stored before the lines are built, because the lines point to
                // its Id.
                await _elevStageMaterialsRequisitionService.InsertElevStageMaterialsRequisitionAsync(elevstageMaterialsRequisition);
                await StoreElevStageMaterialsRequisitionDetail(elevstageMaterialsRequisition);
                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevStageMaterialsRequisition",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevStageMaterialsRequisition"), elevstageMaterialsRequisition.Id), elevstageMaterialsRequisition);

                // The message key must exist in the locale resources under the
                // Plugins.CapsDynamics prefix used here.
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.CapsDynamics.ElevStageMaterialsRequisition.Added"));

                if (!continueEditing)
                    return RedirectToAction("List");

                return RedirectToAction("Edit", new { id = elevstageMaterialsRequisition.Id });
            }

            //prepare model
            model = await _elevStageMaterialsRequisitionModelFactory.PrepareElevStageMaterialsRequisitionModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/ElevStageMaterialsRequisition/Create.cshtml", model);
        }

        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //try to get a elevStageMaterialsRequisition with the specified id
            var elevStageMaterialsRequisition = await _elevStageMaterialsRequisitionService.GetElevStageMaterialsRequisitionByIdAsync(id);
            // An unknown id sends the user back to the list instead of showing an error.
            if (elevStageMaterialsRequisition == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevStageMaterialsRequisitionModelFactory.PrepareElevStageMaterialsRequisitionModelAsync(null, elevStageMaterialsRequisition);

            return View("~/Plugins/FenriNia.Eevator/Views/ElevStageMaterialsRequisition/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired lets this action handle the post only when it came from the save or
        /// save-continue button.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevStageMaterialsRequisitionModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //try to get a elevStageMaterialsRequisition with the specified id
            var elevStageMaterialsRequisition = await _elevStageMaterialsRequisitionService.GetElevStageMaterialsRequisitionByIdAsync(model.Id);
            if (elevStageMaterialsRequisition == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // The posted values are mapped onto the entity loaded above rather than into a new
                // one, so the update targets that same row.
                elevStageMaterialsRequisition = model.ToEntity(elevStageMaterialsRequisition);
                // Only the header is updated. Lines created at Create are not rebuilt here, even
                // if the stage changes.
                await _elevStageMaterialsRequisitionService.UpdateElevStageMaterialsRequisitionAsync(elevStageMaterialsRequisition);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevStageMaterialsRequisition",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevStageMaterialsRequisition"), elevStageMaterialsRequisition.Id), elevStageMaterialsRequisition);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.CapsDynamics.ElevStageMaterialsRequisition.Updated"));

                if (!continueEditing)
                    return RedirectToAction("List");

                return RedirectToAction("Edit", new { id = elevStageMaterialsRequisition.Id });
            }

            //prepare model
            model = await _elevStageMaterialsRequisitionModelFactory.PrepareElevStageMaterialsRequisitionModelAsync(model, elevStageMaterialsRequisition, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/ElevStageMaterialsRequisition/Edit.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //try to get a elevStageMaterialsRequisition with the specified id
            var elevStageMaterialsRequisition = await _elevStageMaterialsRequisitionService.GetElevStageMaterialsRequisitionByIdAsync(id);
            if (elevStageMaterialsRequisition == null)
                return RedirectToAction("List");

            // The deleted entity stays in memory, so its Id can still go into the activity log
            // message below.
            await _elevStageMaterialsRequisitionService.DeleteElevStageMaterialsRequisitionAsync(elevStageMaterialsRequisition);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevStageMaterialsRequisition",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevStageMaterialsRequisition"), elevStageMaterialsRequisition.Id), elevStageMaterialsRequisition);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.CapsDynamics.ElevStageMaterialsRequisition.Deleted"));

            return RedirectToAction("List");
        }

        [HttpPost]
        public virtual async Task<IActionResult> ElevStageMaterialsRequisitionDetailUpdate(ElevStageMaterialsRequisitionDetailModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //try to get a requisition line with the specified id
            var elevatorAggregate = await _elevStageMaterialsRequisitionService.GetElevStageMaterialsRequisitionDetailByIdAsync(
                model.Id);
            // A missing line gets a redirect to the list rather than a JSON result.
            if (elevatorAggregate == null)
                return RedirectToAction("List");
            //fill entity from model
            elevatorAggregate.Quantity = model.Quantity;
            // An empty unit price in the post keeps the stored price.
            elevatorAggregate.UnitPrice = model.UnitPrice ?? elevatorAggregate.UnitPrice;

            // The total is the effective unit price times the posted quantity. The price makes a
            // string round trip, with Convert.ToString and decimal.Parse both using the current
            // culture. Example: stored price 12.50, no posted price, quantity 4 gives UnitPrice
            // 12.50 and Total 50.00.
            elevatorAggregate.Total =
                decimal.Parse(Convert.ToString(model.UnitPrice ?? elevatorAggregate.UnitPrice)) * model.Quantity;
            await _elevStageMaterialsRequisitionService.UpdateElevStageMaterialsRequisitionDetailAsync(elevatorAggregate);
            // Only a success flag is returned, not the updated line.
            return Json(new { Result = true });
        }

        #endregion

        #region Products

        /// <summary>
        /// Opens the product picker for one requisition, carrying its id in the search model given
        /// to the view.
        /// </summary>
        public virtual async Task<IActionResult> ProductAddPopup(int elevStageMaterialsRequisitionId)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //prepare model
            var model = await _elevStageMaterialsRequisitionModelFactory.PrepareAddProductSearchModelAsync(new AddProductSearchModel { ElevStageMaterialsRequisitionId = elevStageMaterialsRequisitionId });

            return View("~/Plugins/FenriNia.Eevator/Views/ElevStageMaterialsRequisition/AddProductPopup.cshtml", model);
        }

        /// <summary>
        /// Supplies the picker's product grid with the factory's list model as JSON.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ProductAddPopupList(AddProductSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevStageMaterialsRequisitionModelFactory.PrepareAddProductListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// Handles the picker's post only when it came from the save button.
        /// </summary>
        [HttpPost]
        [FormValueRequired("save")]
        public virtual async Task<IActionResult> ProductAddPopup(AddProductModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            // With nothing selected no line is added, yet the result still reports success.
            if (model.SelectedProductIds != null)
            {
                // Lines are built from the products the service returns, so ids matching no
                // product add nothing.
                var selectedProducts = await _productService.GetProductsByIdsAsync(model.SelectedProductIds.ToArray());
                foreach (var product in selectedProducts)
                {
                    // Picker lines are marked Planned false. No check is made against existing
                    // lines, so picking a product already on the requisition inserts another line.
                    var elevStageMaterialsRequisitionDetail = new elev_stage_materials_requisition_detail
                    {
                        ElevStageMaterialsRequisitionId = model.ElevStageMaterialsRequisitionId,
                        ProductId = Convert.ToInt32(product.Id),
                        Planned = false,
                        Status = false,
                        CreatedOnUtc = DateTime.UtcNow
                    };
                    await _elevStageMaterialsRequisitionService.InsertElevStageMaterialsRequisitionDetailAsync(elevStageMaterialsRequisitionDetail);
                }
            }
            return Json(new { Result = true });
        }
        #endregion

        #region ElevStageMaterialsRequisition

        /// <summary>
        /// Supplies the lines grid of one requisition; the factory receives both the search model
        /// and the loaded header.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevStageMaterialsRequisitionDetails(ElevStageMaterialsRequisitionDetailSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return await AccessDeniedDataTablesJson();
            var elevStageMaterialsRequisition = await _elevStageMaterialsRequisitionService.GetElevStageMaterialsRequisitionByIdAsync(searchModel.ElevStageMaterialsRequisitionId);
            // An unknown requisition id comes back as a DataSourceResult carrying an Errors text
            // instead of a list.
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
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return await AccessDeniedDataTablesJson();

            var elevStageMaterialsRequisitionDetail = await _elevStageMaterialsRequisitionService.GetElevStageMaterialsRequisitionDetailByIdAsync(id);

            await _elevStageMaterialsRequisitionService.DeleteElevStageMaterialsRequisitionDetailAsync(elevStageMaterialsRequisitionDetail);


            // The log message is formatted with the parent requisition id, not the line id, while
            // the deleted line entity is attached to the entry.
            await _customerActivityService.InsertActivityAsync("DeleteElevStageMaterialsRequisitionDetail",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevStageMaterialsRequisitionDetail"), elevStageMaterialsRequisitionDetail.ElevStageMaterialsRequisitionId), elevStageMaterialsRequisitionDetail);

            // NullJsonResult answers the request with an empty JSON body.
            return new NullJsonResult();
        }
        #endregion

    }
}
