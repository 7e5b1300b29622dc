/*
 * Admin MVC controller for status reports and the changed items attached to them. Every action
 * first checks the ManageMaintenance permission; page actions then render a view from the plugin's
 * Views/Admin/ElevStatusReport folder, and grid actions return JSON that the model factory builds.
 * Report create, edit and delete go through IElevStatusReportService, then write an activity-log
 * entry and show a success notification. Changed items are listed, updated and deleted one at a
 * time through IElevStatusReportChangedItemService, and are added in bulk from a product popup.
 * Posted models become entities through ToEntity, and entities are turned back into models only by
 * the factory.
 */
using Microsoft.AspNetCore.Mvc;
using Nop.Core.Domain.Catalog;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Catalog;
using Nop.Services.ExportImport;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Services.Seo;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Extensions;
using Nop.Web.Framework.Models.Extensions;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Plugin.FenriNia.Eevator.Factories;

namespace Nop.Plugin.FenriNia.Eevator.Controllers;

public partial class ElevStatusReportController : BaseAdminController
{
    #region Fields

    /// <summary>
    /// Receives one activity-log entry for each report create, edit and delete, and for each
    /// changed-item delete.
    /// </summary>
    private readonly ICustomerActivityService _customerActivityService;
    /// <summary>
    /// Builds every search, list and edit model this controller returns, so the controller itself
    /// never maps an entity to a model.
    /// </summary>
    private readonly IElevStatusReportModelFactory _elevStatusReportModelFactory;
    private readonly ILocalizationService _localizationService;
    private readonly INotificationService _notificationService;
    /// <summary>
    /// Checked at the top of every action against the same ManageMaintenance permission, before any
    /// data is read.
    /// </summary>
    private readonly IPermissionService _permissionService;
    /// <summary>
    /// Used only to load the products picked in the add-product popup.
    /// </summary>
    private readonly IProductService _productService;
    private readonly IElevStatusReportService _ServiceElevatorStatusReport;
    private readonly IElevStatusReportChangedItemService _ServiceElevatorStatusReportChangedItem;

    #endregion

    #region Ctor

    /// <summary>
    /// All dependencies come in through the constructor and are kept in readonly fields, so the
    /// controller holds no other state between calls.
    /// </summary>
    public ElevStatusReportController(ICustomerActivityService customerActivityService,
                                      IElevStatusReportModelFactory elevStatusReportModelFactory,
                                      ILocalizationService localizationService,
                                      INotificationService notificationService,
                                      IPermissionService permissionService,
                                      IProductService productService,
                                      IElevStatusReportService serviceElevatorStatusReport,
                                      IElevStatusReportChangedItemService serviceElevatorStatusReportChangedItem)
    {
        _customerActivityService = customerActivityService;
        _elevStatusReportModelFactory = elevStatusReportModelFactory;
        _localizationService = localizationService;
        _notificationService = notificationService;
        _permissionService = permissionService;
        _productService = productService;
        _ServiceElevatorStatusReport = serviceElevatorStatusReport;
        _ServiceElevatorStatusReportChangedItem = serviceElevatorStatusReportChangedItem;
    }

    #endregion

    protected virtual async Task UpdateAttributeLocalesAsync(elev_status_report elevStatusReport, ElevStatusReportModel model)
    {
        foreach (var localized in model.Locales)
        {
        }
    }

    /// <summary>
    /// Sends the bare controller route to the grid page.
    /// </summary>
    public virtual IActionResult Index()
    {
        return RedirectToAction("List");
    }

    /// <summary>
    /// Only builds an empty search model for the page. The grid rows are fetched afterwards by a
    /// separate post to ElevStatusReportList.
    /// </summary>
    public virtual async Task<IActionResult> List()
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
            return AccessDeniedView();

        var model = await _elevStatusReportModelFactory.PrepareElevStatusReportSearchModelAsync(new ElevStatusReportSearchModel());

        return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStatusReport/List.cshtml", model);
    }

    [HttpPost]
    public virtual async Task<IActionResult> ElevStatusReportList(ElevStatusReportSearchModel searchModel)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
            return await AccessDeniedDataTablesJson();

        var model = await _elevStatusReportModelFactory.PrepareElevStatusReportListModelAsync(searchModel);

        return Json(model);
    }

    public virtual async Task<IActionResult> Create()
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
            return AccessDeniedView();

        // A fresh model and a null entity go to the factory, so the form starts with no stored
        // values.
        var model = await _elevStatusReportModelFactory.PrepareElevStatusReportModelAsync(new ElevStatusReportModel(), null);

        return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStatusReport/Create.cshtml", model);
    }

    /// <summary>
    /// ParameterBasedOnFormName sets continueEditing to true when the form was sent with the
    /// save-continue button.
    /// </summary>
    [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
    public virtual async Task<IActionResult> Create(ElevStatusReportModel model, bool continueEditing)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
            return AccessDeniedView();

        if (ModelState.IsValid)
        {
            var elevStatusReport = model.ToEntity<elev_status_report>();
            // The log message and the redirect below both read elevStatusReport.Id after this
            // insert call.
            await _ServiceElevatorStatusReport.InsertElevStatusReportAsync(elevStatusReport);

            //activity log
            _ = await _customerActivityService.InsertActivityAsync("AddNewElevStatusReport", 
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevStatusReport"), elevStatusReport.Id), elevStatusReport);

            await _notificationService.SuccessNotificationAsync(await _localizationService.GetResourceAsync("Admin.Catalog.Products.ElevStatusReports.Added"));

            // Save-continue opens the new record's edit page; plain save returns to the grid.
            return continueEditing ? RedirectToAction("edit", new { id = elevStatusReport.Id }) : RedirectToAction("List");
        }

        // When validation fails nothing is stored. The posted model is passed back to the factory
        // and the Create view is shown again.
        model = await _elevStatusReportModelFactory.PrepareElevStatusReportModelAsync(model, null, true);

        return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStatusReport/Create.cshtml", model);
    }

    public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
            return AccessDeniedView();

        // A missing report, or one whose Id is 0, sends the user back to the grid instead of
        // showing an error.
        elev_status_report elevStatusReport = await _ServiceElevatorStatusReport.GetElevStatusReportByIdAsync(id);
        if (elevStatusReport == null || elevStatusReport.Id == 0)
            return RedirectToAction("List");

        // Only the entity is passed here, so the factory builds the model from the stored values.
        var model = await _elevStatusReportModelFactory.PrepareElevStatusReportModelAsync(null, elevStatusReport);

        return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStatusReport/Edit.cshtml", model);
    }

    /// <summary>
    /// FormValueRequired lets this overload handle only posts sent with the save or save-continue
    /// button.
    /// </summary>
    [FormValueRequired("save", "save-continue"), HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
    public virtual async Task<IActionResult> Edit(ElevStatusReportModel model, bool continueEditing)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
            return AccessDeniedView();

        // The stored report is loaded before validation, so an unknown id redirects to the grid
        // even when the form is invalid.
        elev_status_report elevStatusReport = await _ServiceElevatorStatusReport.GetElevStatusReportByIdAsync(model.Id);
        if (elevStatusReport == null || elevStatusReport.Id == 0)
            return RedirectToAction("List");

        if (ModelState.IsValid)
        {


            //Copy to Entity Object
            // The posted values are mapped onto the loaded report, so the columns the model does
            // not hold (Deleted, CreatedOnUtc...) keep their stored values.
            elevStatusReport = model.ToEntity(elevStatusReport);
            await _ServiceElevatorStatusReport.UpdateElevStatusReportAsync(elevStatusReport);

            //activity log
            _ = await _customerActivityService.InsertActivityAsync("EditElevStatusReport",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevStatusReport"), elevStatusReport.Id), elevStatusReport);

            await _notificationService.SuccessNotificationAsync(await _localizationService.GetResourceAsync("Admin.Catalog.Products.ElevStatusReports.Updated"));

            return continueEditing ? RedirectToAction("edit", new { id = elevStatusReport.Id }) : RedirectToAction("List");
        }

        //If we got this far, something failed, redisplay form
        model = await _elevStatusReportModelFactory.PrepareElevStatusReportModelAsync(model, elevStatusReport, true);

        return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStatusReport/Edit.cshtml", model);
    }


    /// <summary>
    /// The report is loaded first so that the delete call and the log entry both get the entity.
    /// The log message reads its Id after the delete.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> Delete(int id)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
            return AccessDeniedView();

        elev_status_report elevStatusReport = await _ServiceElevatorStatusReport.GetElevStatusReportByIdAsync(id);
        if (elevStatusReport == null || elevStatusReport.Id == 0)
            return RedirectToAction("List");

        // The success notice and the redirect follow directly, so the grid reloads without the
        // deleted report.
        await _ServiceElevatorStatusReport.DeleteElevStatusReportAsync(elevStatusReport);

        //activity log
        _ = await _customerActivityService.InsertActivityAsync("DeleteElevStatusReport",
            string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevStatusReport"), elevStatusReport.Id), elevStatusReport);

        await _notificationService.SuccessNotificationAsync(await _localizationService.GetResourceAsync("Admin.Catalog.Products.ElevStatusReports.Deleted"));

        return RedirectToAction("List");
    }


    #region Changed Items Method

    /// <summary>
    /// Serves the inline edit of one changed-item grid row. The empty JSON result tells the grid
    /// the save went through.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> ElevStatusReportChangedItemUpdate(ElevStatusReportChangedItemModel model)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
            return AccessDeniedView();

        // A missing model or an unknown item id throws, rather than returning a denial or a
        // redirect.
        if (model == null)
            throw new ArgumentNullException(nameof(model));

        var elevStatusReportChangedItem = await _ServiceElevatorStatusReportChangedItem.GetElevStatusReportChangedItemByIdAsync(model.Id);
        if (elevStatusReportChangedItem == null)
            throw new ArgumentException("No Elevator Status Report Changed Item Found with the specified id");

        // Like the report edit, the posted values are mapped onto the loaded item. The lookup above
        // rejects an unknown id with an exception.
        elevStatusReportChangedItem = model.ToEntity(elevStatusReportChangedItem);
        await _ServiceElevatorStatusReportChangedItem.UpdateElevStatusReportChangedItemAsync(elevStatusReportChangedItem);

        return new NullJsonResult();
    }

    /// <summary>
    /// The report id is put into the search model so that the products chosen in the popup get
    /// attached to that report.
    /// </summary>
    public virtual async Task<IActionResult> ProductAddPopup(int elevStatusReportId)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
            return AccessDeniedView();

        //prepare filter model for this controller
        var searchModel = await _elevStatusReportModelFactory.PrepareAddProductToElevStatusReportSearchModelAsync(new AddProductToElevStatusReportSearchModel { ElevStatusReportId = elevStatusReportId });

        return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStatusReport/ProductAddPopup.cshtml", searchModel);
    }

    [HttpPost]
    public virtual async Task<IActionResult> ProductAddPopupList(AddProductToElevStatusReportSearchModel searchModel)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
            return await AccessDeniedDataTablesJson();

        //prepare model
        var model = await _elevStatusReportModelFactory.PrepareAddProductToElevStatusReportListModelAsync(searchModel);

        return Json(model);
    }

    /// <summary>
    /// FormValueRequired makes this overload handle only posts sent with the save button; the
    /// popup's other posts reach the GET or list actions.
    /// </summary>
    [HttpPost]
    [FormValueRequired("save")]
    public virtual async Task<IActionResult> ProductAddPopup(AddProductToElevStatusReportModel model)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
            return AccessDeniedView();

        //get selected products
        var selectedProducts = await _productService.GetProductsByIdsAsync(model.SelectedProductIds.ToArray());
        // With an empty selection nothing is inserted, but the refresh flag and empty popup below
        // are still returned.
        if (selectedProducts.Any())
        {
            // No check is made for products already attached to the report, so picking the same
            // product on two visits gives two separate items.
            foreach (var product in selectedProducts)
            {
                // Each selected product becomes one changed item of quantity one priced at the
                // product's current price. UnitPrice and Total start equal, so a product priced
                // 12.50 gives both as 12.50. The price is copied at insert time, so later catalog
                // price changes do not reach existing items.
                var elevStatusReportChangedItem = new ElevStatusReportChangedItemModel
                {
                    ElevStatusReportId = model.ElevStatusReportId,
                    UnitPrice = product.Price,
                    Quantity = 1,
                    Total = product.Price,
                    ProductId = product.Id
                };

                // The item is built as a model and mapped with ToEntity, the same path the inline
                // update uses.
                await _ServiceElevatorStatusReportChangedItem.InsertElevStatusReportChangedItemAsync(elevStatusReportChangedItem.ToEntity<elev_status_report_changed_item>());
            }
        }

        // Flags the popup view to refresh the page it was opened from, and the popup comes back
        // with an empty search model.
        ViewBag.RefreshPage = true;

        return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStatusReport/ProductAddPopup.cshtml", new AddProductToElevStatusReportSearchModel());
    }

    [HttpPost]
    public virtual async Task<IActionResult> ElevStatusReportChangedItems(ElevStatusReportChangedItemSearchModel searchModel)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
            return await AccessDeniedDataTablesJson();

        //try to get an elevator status report with the specified id
        var elevStatusReport = await _ServiceElevatorStatusReport.GetElevStatusReportByIdAsync(searchModel.ElevStatusReportId)
            ?? throw new ArgumentException("No Elevator Status Report Found with the specified id");

        //prepare model
        var model = await _elevStatusReportModelFactory.PrepareElevStatusReportChangedItemListModelAsync(searchModel, elevStatusReport);

        return Json(model);
    }

    [HttpPost]
    public virtual async Task<IActionResult> ElevStatusReportChangedItemDelete(int id)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
            return AccessDeniedView();

        // An id of 0 is rejected before any lookup; an id that does not exist throws after the
        // lookup.
        if (id == 0)
            throw new ArgumentException();

        elev_status_report_changed_item elevStatusReportChangedItem = await _ServiceElevatorStatusReportChangedItem.GetElevStatusReportChangedItemByIdAsync(id);
        if (elevStatusReportChangedItem == null)
            throw new ArgumentException("No Elevator Status Report Changed Item found with the specified id");

        // Unlike report deletion, no success notification is shown here; the grid alone reflects
        // the removal.
        await _ServiceElevatorStatusReportChangedItem.DeleteElevStatusReportChangedItemAsync(elevStatusReportChangedItem);

        //activity log
        _ = await _customerActivityService.InsertActivityAsync("DeleteElevStatusReportChangedItem",
            string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevStatusReportChangedItem"), elevStatusReportChangedItem.Id), elevStatusReportChangedItem);

        // The empty JSON result lets the grid drop the row without reloading the page.
        return new NullJsonResult();
    }

    #endregion
}
