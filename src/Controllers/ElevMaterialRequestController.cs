/*
 * Admin controller for material requests and their detail lines: it lists, creates, edits and
 * deletes requests, adds product lines through a popup, and edits or deletes single lines. Every
 * action first checks the SupportRequestsPermissionProvider.ManagePurchaeses permission. Page
 * actions return plugin views, and grid actions return JSON. Request rows go through the request
 * service, and line rows mostly through the detail service. The model factory builds every view
 * and grid model, and each successful create, edit or delete of a request, and each line delete,
 * is recorded in the activity log.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Routing;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Media;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Catalog;
using Nop.Services.Customers;
using Nop.Services.ExportImport;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Media;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Services.Directory;
using Nop.Services.Orders;
using Nop.Services.Seo;
using Nop.Services.Stores;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Framework;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;
using System;
using System.Collections.Generic;
using Nop.Web.Framework.Mvc;
using System.Linq;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Services.Discounts;
using System.Runtime.Intrinsics.X86;
using Nop.Core.Domain.Directory;
using Nop.Services.Configuration;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevMaterialRequestController : BaseAdminController
    {
        #region Fields

        /// <summary>
        /// Activity log used after each request create, edit and delete and after each line delete,
        /// with the entity passed along with the localized message.
        /// </summary>
        private readonly ICustomerActivityService _customerActivityService;
        /// <summary>
        /// Reads, inserts and updates detail lines; deleting a line goes through the request
        /// service instead.
        /// </summary>
        private readonly IElevMaterialRequestDetailService _elevMaterialRequestDetailService;
        private readonly IElevMaterialRequestModelFactory _elevMaterialRequestModelFactory;
        private readonly IElevMaterialRequestService _elevMaterialRequestService;
        private readonly ILocalizationService _localizationService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        /// <summary>
        /// Used only by the product popup, to load the products picked there.
        /// </summary>
        private readonly IProductService _productService;
        /// <summary>
        /// Used only to read the starting display order for new detail lines.
        /// </summary>
        private readonly ISettingService _settingService;

        #endregion

        #region Ctor

        /// <summary>
        /// All services are resolved by the host's dependency injection, and the constructor just
        /// keeps them.
        /// </summary>
        public ElevMaterialRequestController(ICustomerActivityService customerActivityService,
                                             IElevMaterialRequestDetailService elevMaterialRequestDetailService,
                                             IElevMaterialRequestModelFactory elevMaterialRequestModelFactory,
                                             IElevMaterialRequestService elevMaterialRequestService,
                                             ILocalizationService localizationService,
                                             INotificationService notificationService,
                                             IPermissionService permissionService,
                                             IProductService productService,
                                             ISettingService settingService)
        {
            _customerActivityService = customerActivityService;
            _elevMaterialRequestDetailService = elevMaterialRequestDetailService;
            _elevMaterialRequestModelFactory = elevMaterialRequestModelFactory;
            _elevMaterialRequestService = elevMaterialRequestService;
            _localizationService = localizationService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _productService = productService;
            _settingService = settingService;
        }

        #endregion

        #region Methods

        #region Create / Edit / Delete

        

        protected virtual async Task UpdateAttributeLocalesAsync(elev_material_request elevMaterialRequest, ElevMaterialRequestModel model)
        {
            
        }

        /// <summary>
        /// The bare controller URL sends the user to the request list.
        /// </summary>
        public virtual IActionResult Index()
            => RedirectToAction("List");

        /// <summary>
        /// Shows the list page with an empty search model that the factory fills; the grid rows
        /// come from the separate ElevMaterialRequestList POST.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            // A denied page request gets the admin access-denied view.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManagePurchaeses))
                return AccessDeniedView();

            //prepare model
            var model = await _elevMaterialRequestModelFactory.PrepareElevMaterialRequestSearchModelAsync(new ElevMaterialRequestSearchModel());

            // The view is given by its full path inside the plugin folder rather than found by
            // action name.
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevMaterialRequest/List.cshtml", model);
        }

        /// <summary>
        /// Grid data endpoint: the factory applies the posted search and paging model and returns
        /// the rows as JSON.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevMaterialRequestList(ElevMaterialRequestSearchModel searchModel)
        {
            // A JSON caller gets a data-tables shaped denial instead of an HTML page.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManagePurchaeses))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevMaterialRequestModelFactory.PrepareElevMaterialRequestListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// Builds an empty create form; the factory gets no existing entity to copy from.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManagePurchaeses))
                return AccessDeniedView();

            //prepare model
            var model = await _elevMaterialRequestModelFactory.PrepareElevMaterialRequestModelAsync(new ElevMaterialRequestModel(), null, true);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevMaterialRequest/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the form carries a field
        /// named "save-continue", so that button differs from plain save.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevMaterialRequestModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManagePurchaeses))
                return AccessDeniedView();

            // When validation fails, nothing is saved; the posted model is prepared again and the
            // create form is shown with its errors.
            if (ModelState.IsValid)
            {
                //fill entity from product
                var elevMaterialRequest = model.ToEntity<elev_material_request>();

                // New requests start with both timestamps set to now and every status flag
                // cleared, whatever the form posted for them.
                elevMaterialRequest.CreatedOnUtc = DateTime.UtcNow;
                elevMaterialRequest.UpdatedOnUtc = DateTime.UtcNow;
                elevMaterialRequest.IsRequestPlaced = false;
                elevMaterialRequest.IsUserAccepted = false;
                elevMaterialRequest.IsAdminAccepted = false;
                elevMaterialRequest.IsComplete = false;
                elevMaterialRequest.IsConverted = false;
                // The request is stamped now; the request date is today unless one was posted.
                elevMaterialRequest.RequestDateUtc ??= DateTime.UtcNow;
                elevMaterialRequest.IsTransitionDone = false;
                
                //save the new material request
                await _elevMaterialRequestService.InsertElevMaterialRequestAsync(elevMaterialRequest);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewProduct",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.ElevMaterialRequest"), elevMaterialRequest.Id), elevMaterialRequest);

                // The confirmation shows on the next page after the redirect.
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Catalog.ElevMaterialRequests.Added"));

                // With "save-continue" the user lands on the edit page of the new request;
                // otherwise back on the list.
                return continueEditing ? RedirectToAction("Edit", new { id = elevMaterialRequest.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevMaterialRequestModelFactory.PrepareElevMaterialRequestModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevMaterialRequest/Create.cshtml", model);
        }

        /// <summary>
        /// Loads the stored request and builds the edit form from it; the posted model argument is
        /// null because there is no form data yet.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManagePurchaeses))
                return AccessDeniedView();

            //try to get a product with the specified id
            var elevMaterialRequest = await _elevMaterialRequestService.GetElevMaterialRequestByIdAsync(id);
            // An unknown id does not raise an error; the user is just sent back to the list.
            if (elevMaterialRequest == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevMaterialRequestModelFactory.PrepareElevMaterialRequestModelAsync(null, elevMaterialRequest);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevMaterialRequest/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired limits this action to posts from the "save" or "save-continue"
        /// buttons, so other submit buttons on the form do not reach it.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevMaterialRequestModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManagePurchaeses))
                return AccessDeniedView();

            //try to get a product with the specified id
            var elevMaterialRequest = await _elevMaterialRequestService.GetElevMaterialRequestByIdAsync(model.Id);
            // The entity is loaded before validation, so a missing request redirects to the list
            // even when the posted form is invalid.
            if (elevMaterialRequest == null)
                return RedirectToAction("List");

            // On a validation failure the factory rebuilds the model from both the posted values
            // and the stored entity, and the edit view is shown again.
            if (ModelState.IsValid)
            {
                //fill entity from model
                elevMaterialRequest = model.ToEntity(elevMaterialRequest);
                // Only the update timestamp is set here; status flags come from the model
                // mapping and the creation time stays as stored.
                elevMaterialRequest.UpdatedOnUtc = DateTime.UtcNow;

                await _elevMaterialRequestService.UpdateElevMaterialRequestAsync(elevMaterialRequest);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditProduct",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.ElevMaterialRequest"), elevMaterialRequest.Id), elevMaterialRequest);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Catalog.ElevMaterialRequests.Updated"));

                // Same continue-editing choice as in Create, using the existing Id.
                return continueEditing ? RedirectToAction("Edit", new { id = elevMaterialRequest.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevMaterialRequestModelFactory.PrepareElevMaterialRequestModelAsync(model, elevMaterialRequest, true);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevMaterialRequest/Edit.cshtml", model);
        }

        /// <summary>
        /// Deletes one request by id; an unknown id redirects to the list without a message.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManagePurchaeses))
                return AccessDeniedView();

            //try to get a material request with the specified id
            var elevMaterialRequest = await _elevMaterialRequestService.GetElevMaterialRequestByIdAsync(id);
            if (elevMaterialRequest == null)
                return RedirectToAction("List");

            // The entity is deleted first; its Id, still held in memory, is then used for the log
            // message.
            await _elevMaterialRequestService.DeleteElevMaterialRequestAsync(elevMaterialRequest);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteProduct",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.ElevMaterialRequest"), elevMaterialRequest.Id), elevMaterialRequest);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Catalog.ElevMaterialRequests.Deleted"));

            return RedirectToAction("List");
        }

        /// <summary>
        /// Saves one edited detail line from the lines grid and answers with a JSON object whose
        /// Result is true.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevMaterialRequestDetailUpdate(ElevMaterialRequestDetailModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManagePurchaeses))
                return AccessDeniedView();

            //try to get a material request detail entity with the specified id
            var elevMaterialRequestDetail = await _elevMaterialRequestDetailService.GetElevMaterialRequestDetailByIdAsync(model.Id);
            // A missing line gives a redirect to the list rather than a JSON answer.
            if (elevMaterialRequestDetail == null)
                return RedirectToAction("List");            

            //fill entity from model
            elevMaterialRequestDetail = model.ToEntity(elevMaterialRequestDetail);
            elevMaterialRequestDetail.UpdatedOnUtc = DateTime.UtcNow;

            await _elevMaterialRequestDetailService.UpdateElevMaterialRequestDetailAsync(elevMaterialRequestDetail);

            return Json(new { Result = true });
            
        }

        #endregion

        #region Product pictures

        /// <summary>
        /// Opens the product picker popup; the request id is put into the search model so that the
        /// later save knows which request gets the new lines.
        /// </summary>
        public virtual async Task<IActionResult> ProductAddPopup(int elevMaterialRequestId)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManagePurchaeses))
                return AccessDeniedView();

            //prepare model
            var model = await _elevMaterialRequestModelFactory.PrepareAddProductSearchModelAsync(new () { ElevMaterialRequestId = elevMaterialRequestId });

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevMaterialRequest/PopupProductAdd.cshtml", model);
        }

        /// <summary>
        /// Grid data endpoint for the popup's product search, returned as JSON.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ProductAddPopupList(AddProductSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManagePurchaeses))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevMaterialRequestModelFactory.PrepareAddProductListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// FormValueRequired("save") routes only the popup's save post here; the GET with the same
        /// name only opens the popup.
        /// </summary>
        [HttpPost]
        [FormValueRequired("save")]
        public virtual async Task<IActionResult> ProductAddPopup(AddProductModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManagePurchaeses))
                return AccessDeniedView();

            //get selected products
            var selectedProducts = await _productService.GetProductsByIdsAsync(model.SelectedProductIds.ToArray());
            if (selectedProducts == null)
                throw new ArgumentNullException(nameof(selectedProducts));

            // The starting display order is read from the
            // "Misc.MaterialRequestDetails.SequenceIncrement" setting; if it is missing or not a
            // whole number, TryParse leaves 0. Later lines step by a fixed 10, so a setting of "5"
            // with three products gives 5, 15 and 25, and no setting gives 0, 10 and 20. Numbering
            // starts again from the setting on every save and does not look at lines already on
            // the request.
            int.TryParse(_settingService.GetSettingByKeyAsync<string>("Misc.MaterialRequestDetails.SequenceIncrement").Result, out int seqIncrement);
            {                
                foreach (var product in selectedProducts)
                {
                    // Each picked product becomes one line with quantity 1 and nothing taken from
                    // stock or ordered yet. The description is HTML, with the name in bold and
                    // then a line break and the full description. For a product named "Pump" this
                    // gives "<strong>Pump </strong><br>" followed by its full description.
                    var elevMaterialRequestDetail = new elev_material_request_detail()
                    {                                                
                        Quantity = 1,
                        QuantityFromStock = 0,
                        QuantityOrdered = 0,                        
                        ProductId = product.Id,
                        Description = "<strong>" + product.Name + " </strong>" + "<br>" + product.FullDescription,
                        DisplayOrder = seqIncrement,
                        ElevMaterialRequestId = model.ElevMaterialRequestId
                    };

                    // Lines are inserted one at a time, so the products picked before a failure
                    // stay saved.
                    await _elevMaterialRequestDetailService.InsertElevMaterialRequestDetailAsync(elevMaterialRequestDetail);

                    seqIncrement = seqIncrement + 10;
                }
            };
            
            // Tells the popup view to refresh the opener so the new lines show in the request's
            // grid; the popup itself gets an empty search model.
            ViewBag.RefreshPage = true;

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevMaterialRequest/PopupProductAdd.cshtml", new AddProductSearchModel());
        }

        /// <summary>
        /// Grid data for the lines of one request; the request is loaded first so that the factory
        /// gets the entity along with the search model.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevMaterialRequestDetails(ElevMaterialRequestDetailSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManagePurchaeses))
                return await AccessDeniedDataTablesJson();

            //try to get a elev material request with the specified id
            var elevMaterialRequest = await _elevMaterialRequestService.GetElevMaterialRequestByIdAsync(searchModel.ElevMaterialRequestId)
                ?? throw new ArgumentException("No elev material request found with the specified id");

            //prepare model
            var model = await _elevMaterialRequestModelFactory.PrepareElevMaterialRequestDetailListModelAsync(searchModel, elevMaterialRequest);

            return Json(model);
        }

        /// <summary>
        /// Deletes one detail line from the grid; an unknown line id throws ArgumentException.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevMaterialRequestDetailDelete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManagePurchaeses))
                return AccessDeniedView();

            //try to get a material request detail with the specified id
            var elevMaterialRequestDetail = await _elevMaterialRequestDetailService.GetElevMaterialRequestDetailByIdAsync(id)
                ?? throw new ArgumentException("No material request detail found with the specified id");

            // The delete goes through the request service, not through the detail service that
            // loaded the line.
            await _elevMaterialRequestService.DeleteElevMaterialRequestDetailAsync(elevMaterialRequestDetail);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteMaterialRequestDetailLine",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevMaterialRequestDetail"), elevMaterialRequestDetail.Id), elevMaterialRequestDetail);

            // An empty JSON result tells the grid that the delete went through, so it can reload.
            return new NullJsonResult();
        }

        #endregion

        #endregion
    }
}
