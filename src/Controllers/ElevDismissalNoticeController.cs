/*
 * Admin pages and grid endpoints for dismissal notices (headers) and the product lines attached to
 * each one. Every action first checks the admin-panel permission, then works through the notice
 * service and the model factory. Page actions answer a denial with the access-denied view, and
 * grid data actions answer it with data-tables JSON. Creating or editing a header maps the posted
 * model onto an entity, saves it, then saves its localized titles and writes an activity-log
 * entry. Detail lines are added from the product popup, edited and deleted through grid posts, and
 * a header can only be deleted once it has no detail lines left.
 */
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json.Serialization;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Common;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Messages;
using Nop.Core.Domain.Security;
using Nop.Data;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services.Admin;
using Nop.Services.Catalog;
using Nop.Services.Configuration;
using Nop.Services.ExportImport;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Media;
using Nop.Services.Messages;
using Nop.Services.Orders;
using Nop.Services.Security;
using Nop.Services.Shipping;
using Nop.Services.Shipping.Date;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Framework;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;
using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Services;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevDismissalNoticeController : BaseAdminController
    {
        #region Fields

        /// <summary>
        /// Writes the activity-log entries that follow each create, edit and delete.
        /// </summary>
        private readonly ICustomerActivityService _customerActivityService;
        /// <summary>
        /// Used only by Delete, to check whether a notice still has detail lines; the other detail
        /// operations go through the notice service.
        /// </summary>
        private readonly IElevDismissalNoticeDetailService _elevDismissalNoticeDetailService;
        private readonly IElevDismissalNoticeModelFactory _elevDismissalNoticeModelFactory;
        private readonly IElevDismissalNoticeService _elevDismissalNoticeService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        /// <summary>
        /// Checked at the start of every action except Index, which only redirects.
        /// </summary>
        private readonly IPermissionService _permissionService;
        /// <summary>
        /// Resolves the product ids chosen in the add-product popup.
        /// </summary>
        private readonly IProductService _productService;

        #endregion

        #region Ctor

        /// <summary>
        /// All dependencies come through the constructor; the controller keeps no other state
        /// between requests.
        /// </summary>
        public ElevDismissalNoticeController(ICustomerActivityService customerActivityService,
                                             IElevDismissalNoticeDetailService elevDismissalNoticeDetailService,
                                             IElevDismissalNoticeModelFactory elevDismissalNoticeModelFactory,
                                             IElevDismissalNoticeService elevDismissalNoticeService,
                                             ILocalizationService localizationService,
                                             ILocalizedEntityService localizedEntityService,
                                             INotificationService notificationService,
                                             IPermissionService permissionService,
                                             IProductService productService)
        {
            _customerActivityService = customerActivityService;
            _elevDismissalNoticeDetailService = elevDismissalNoticeDetailService;
            _elevDismissalNoticeModelFactory = elevDismissalNoticeModelFactory;
            _elevDismissalNoticeService = elevDismissalNoticeService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _productService = productService;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Saves the title once per language entry in the model. An empty Locales collection
        /// saves nothing.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_dismissal_notice elevDismissalNotice, ElevDismissalNoticeModel model)
        {
            // Each entry is saved against the entity's Id, which is why callers run this only
            // after the entity has been inserted or updated.
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevDismissalNotice, elevDismissal => elevDismissal.Title, localized.Title, localized.LanguageId);
            }
        }
        #endregion

        #region Methods        

        /// <summary>
        /// The bare controller route has no page of its own and sends the user to the list.
        /// </summary>
        public virtual IActionResult Index()
        {
            return RedirectToAction("List");
        }

        /// <summary>
        /// Builds a blank search model through the factory and renders the plugin's list view by
        /// its full path.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessAdminPanel))
                return AccessDeniedView();

            //prepare model
            var model = await _elevDismissalNoticeModelFactory.PrepareElevDismissalNoticeSearchModelAsync(new ElevDismissalNoticeSearchModel());

            return View("~/Plugins/FenriNia.Eevator/Eevator/Views/List.cshtml", model);
        }

        /// <summary>
        /// Data source for the list page's grid: the posted search and paging values go to the
        /// factory, and the result goes back as JSON.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevDismissalNoticeList(ElevDismissalNoticeSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessAdminPanel))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevDismissalNoticeModelFactory.PrepareElevDismissalNoticeListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// The factory gets no entity here, so it prepares a blank model for a new notice.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessAdminPanel))
                return AccessDeniedView();

            //prepare model
            var model = await _elevDismissalNoticeModelFactory.PrepareElevDismissalNoticeModelAsync(new ElevDismissalNoticeModel(), null);

            // Add current datetimestamp
            model.CurAttendanceDate = DateTime.UtcNow;
            // All four attendance and exit fields are filled from the current UTC instant as
            // defaults; the date fields and time fields are the same moment.
            model.CurAttendanceTime = DateTime.UtcNow;
            model.CurExitDate = DateTime.UtcNow;
            model.CurExitTime = DateTime.UtcNow;
            return View("~/Plugins/FenriNia.Eevator/Eevator/Views/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the form was submitted with
        /// the "save-continue" button.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevDismissalNoticeModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessAdminPanel))
                return AccessDeniedView();

            if (ModelState.IsValid)
            {
                // The creation time is set on the model before mapping, so the entity is built
                // with it.
                model.CreatedDate = DateTime.UtcNow;
                var elevDismissalNotice = model.ToEntity<elev_dismissal_notice>();
                // Runs before the insert so that whatever it sets on the entity is stored with the
                // new row.
                elevDismissalNotice.SetTrackingNumber();
                await _elevDismissalNoticeService.InsertElevDismissalNoticeAsync(elevDismissalNotice);
                // Localized titles are saved after the insert because they are keyed by the new
                // notice's Id.
                await UpdateAttributeLocalesAsync(elevDismissalNotice, model);
                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewDismissalNotice",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewDismissalNotice"), elevDismissalNotice.DismissalNoticeNum), elevDismissalNotice);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Eevator.ElevDismissalNotice.Added"));

                // After the insert the entity has its Id, so "save and continue" can open the new
                // notice's edit page; a plain save returns to the list.
                return continueEditing ? RedirectToAction("Edit", new { id = elevDismissalNotice.Id }) : RedirectToAction("List");
            }

            //prepare model
            model = await _elevDismissalNoticeModelFactory.PrepareElevDismissalNoticeModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Eevator/Views/Create.cshtml", model);
        }

        /// <summary>
        /// An unknown id sends the user back to the list instead of showing an error.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessAdminPanel))
                return AccessDeniedView();

            //try to get an elevDismissalNotice with the specified id
            var elevDismissalNotice = await _elevDismissalNoticeService.GetElevDismissalNoticeByIdAsync(id);
            if (elevDismissalNotice == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevDismissalNoticeModelFactory.PrepareElevDismissalNoticeModelAsync(null, elevDismissalNotice);

            // Add current datetimestamp
            model.CurAttendanceDate = DateTime.UtcNow;
            // As in Create, these four fields are set to the current UTC time each time the form
            // opens, not read from the stored notice.
            model.CurAttendanceTime = DateTime.UtcNow;
            model.CurExitDate = DateTime.UtcNow;
            model.CurExitTime = DateTime.UtcNow;

            return View("~/Plugins/FenriNia.Eevator/Eevator/Views/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired means this action only matches a post whose form contains a "save" or
        /// "save-continue" value.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevDismissalNoticeModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessAdminPanel))
                return AccessDeniedView();

            //try to get an elevDismissalNotice with the specified id
            var elevDismissalNotice = await _elevDismissalNoticeService.GetElevDismissalNoticeByIdAsync(model.Id);

            // A notice deleted in the meantime sends the user back to the list, and the posted
            // changes are dropped.
            if (elevDismissalNotice == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // Maps onto the loaded entity instead of creating a new one, so any fields the
                // mapping does not touch keep their stored values.
                elevDismissalNotice = model.ToEntity(elevDismissalNotice);
                await _elevDismissalNoticeService.UpdateElevDismissalNoticeAsync(elevDismissalNotice);
                await UpdateAttributeLocalesAsync(elevDismissalNotice, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevDismissalNotice",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevDismissalNotice"), elevDismissalNotice.DismissalNoticeNum), elevDismissalNotice);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Eevator.ElevDismissalNotice.Updated"));

                // Same redirect choice as Create: back to this notice's edit page, or to the list.
                return continueEditing ? RedirectToAction("Edit", new { id = elevDismissalNotice.Id }) : RedirectToAction("List");
            }

            // The stored notice number is copied back onto the model so the redisplayed form
            // shows the saved value rather than whatever was posted.
            model.DismissalNoticeNum = elevDismissalNotice.DismissalNoticeNum;
            //prepare model
            model = await _elevDismissalNoticeModelFactory.PrepareElevDismissalNoticeModelAsync(model, elevDismissalNotice, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Eevator/Views/Edit.cshtml", model);
        }

        /// <summary>
        /// A notice with detail lines is never deleted; the user is sent to its edit page with an
        /// error message instead.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessAdminPanel))
                return AccessDeniedView();

            //try to get an elevDismissalNotice with the specified id
            var elevDismissalNotice = await _elevDismissalNoticeService.GetElevDismissalNoticeByIdAsync(id);
            // Any detail line at all blocks the delete; the lines must be removed through the
            // detail grid first.
            if ((await _elevDismissalNoticeDetailService.GetElevDismissalNoticeDetailsByElevDismissalNoticeIdAsync(id)).Any())
            {
                _notificationService.ErrorNotification(await _localizationService.GetResourceAsync("Admin.Eevator.ElevDismissalNotice.Delete.Exception"));

                return RedirectToAction("Edit", new { id = elevDismissalNotice.Id });
            }
            // Reached only when the notice has no detail lines; a missing notice then simply
            // returns to the list.
            if (elevDismissalNotice == null)
                return RedirectToAction("List");

            await _elevDismissalNoticeService.DeleteElevDismissalNoticeAsync(elevDismissalNotice);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevDismissalNotice",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevDismissalNotice"), elevDismissalNotice.DismissalNoticeNum), elevDismissalNotice);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Eevator.ElevDismissalNotice.Deleted"));

            return RedirectToAction("List");
        }

        #region ElevDismissalNoticeDetail
        /// <summary>
        /// Grid data for one notice's detail lines; an unknown notice id throws instead of
        /// returning an empty list.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevDismissalNoticeDetails(ElevDismissalNoticeDetailSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessAdminPanel))
                return await AccessDeniedDataTablesJson();

            //try to get an elevDismissalNotice with the specified id
            var elevDismissalNotice = await _elevDismissalNoticeService.GetElevDismissalNoticeByIdAsync(searchModel.ElevDismissalNoticeId)
                ?? throw new ArgumentException("No elevDismissalNotice found with the specified id");

            //prepare model
            var model = await _elevDismissalNoticeModelFactory.PrepareElevDismissalNoticeDetailListModelAsync(searchModel, elevDismissalNotice);

            return Json(model);
        }
        /// <summary>
        /// Called by the detail grid's delete action; a missing detail throws, and success returns
        /// an empty JSON result the grid can accept.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevDismissalNoticeDetailDelete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessAdminPanel))
                return AccessDeniedView();

            //try to get a notice detail
            var elevDismissalNoticeDetail = await _elevDismissalNoticeService.GetElevDismissalNoticeDetailByIdAsync(id) ?? throw new ArgumentException("No product category found with the specified id");

            await _elevDismissalNoticeService.DeleteElevDismissalNoticeDetailAsync(elevDismissalNoticeDetail);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevDismissalNoticeDetail",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.deleteElevDismissalNoticeDetail"), elevDismissalNoticeDetail.Id), elevDismissalNoticeDetail);

            return new NullJsonResult();
        }
        /// <summary>
        /// Inline grid edit of one detail line: only the fields assigned below are copied from the
        /// post, so StockQuantity keeps the value set when the line was added.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevDismissalNoticeDetailUpdate(ElevDismissalNoticeDetailModel model)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessAdminPanel))
                return AccessDeniedView();

            //try to get a notice detail with the specified id
            var elevDismissalNoticeDetail = await _elevDismissalNoticeService.GetElevDismissalNoticeDetailByIdAsync(model.Id) ?? throw new ArgumentException("No product category found with the specified id");
            // A missing quantity is stored as 0, and a fractional value is cut to its whole part,
            // so 3.7 becomes 3.
            elevDismissalNoticeDetail.Quantity = (int)(model.Quantity ?? 0);
            elevDismissalNoticeDetail.ReceivingComments = model.ReceivingComments;
            elevDismissalNoticeDetail.ProductId = model.ProductId;
            elevDismissalNoticeDetail.ProductUnitId = model.ProductUnitId;
            // The parent notice id is taken from the post, so the line belongs to whichever notice
            // the grid sends.
            elevDismissalNoticeDetail.ElevDismissalNoticeId = model.ElevDismissalNoticeId;
            await _elevDismissalNoticeService.UpdateElevDismissalNoticeDetailAsync(elevDismissalNoticeDetail);
            return new NullJsonResult();
        }
        /// <summary>
        /// The search model carries the notice id so the popup's later posts know which notice to
        /// add lines to.
        /// </summary>
        public virtual async Task<IActionResult> ProductAddPopup(int elevDismissalNoticeId)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessAdminPanel))
                return AccessDeniedView();

            //prepare model
            var model = await _elevDismissalNoticeModelFactory.PrepareAddProductSearchModelAsync(new AddProductSearchModel { ElevDismissalNoticeId = elevDismissalNoticeId });

            return View("~/Plugins/FenriNia.Eevator/Eevator/Views/ProductAddPopup.cshtml", model);
        }

        /// <summary>
        /// Grid data for the product search inside the popup, returned as JSON.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ProductAddPopupList(AddProductSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessAdminPanel))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevDismissalNoticeModelFactory.PrepareAddProductListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// FormValueRequired("save") limits this action to posts of the popup's save button.
        /// </summary>
        [HttpPost]
        [FormValueRequired("save")]
        public virtual async Task<IActionResult> ProductAddPopup(AddProductModel model)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessAdminPanel))
                return AccessDeniedView();

            //get selected products
            var selectedProducts = await _productService.GetProductsByIdsAsync(model.SelectedProductIds.ToArray());
            // An empty selection, or ids that match no product, insert nothing, and the popup
            // still closes the same way.
            if (selectedProducts.Any())
            {
                // One detail line is inserted for each product. Existing lines are not checked, so
                // a product already on the notice gets a second line.
                foreach (var product in selectedProducts)
                {
                    //insert the new notice detail
                    await _elevDismissalNoticeService.InsertElevDismissalNoticeDetailAsync(new elev_dismissal_notice_detail
                    {
                        StockQuantity = product.StockQuantity is > 0 ? product.StockQuantity : 0,
                        Quantity = 0,
                        ReceivingComments = null,
                        ElevDismissalNoticeId = model.ElevDismissalNoticeId,
                        ProductId = product.Id
                    });
                }
            }

            //prepare model
            ViewBag.RefreshPage = true;
            // RefreshPage is a flag for the view, and the popup is re-rendered with an empty
            // search model rather than the posted one.
            return View("~/Plugins/FenriNia.Eevator/Eevator/Views/ProductAddPopup.cshtml", new AddProductSearchModel());
        }
        #endregion
        #endregion
    }
}
