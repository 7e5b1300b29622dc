/*
 * Admin MVC controller for elev_stop_type records and for the product mappings that carry a
 * per-product ElevValue. Every action first checks the standard ManageAttributes permission. Page
 * actions return plugin views, and grid actions return JSON. Create and Edit posts map the posted
 * model to an entity, save it, write its localized values, log the activity, show a notification
 * and redirect. The product actions list, edit, delete and bulk-add elev_product_stop_type
 * mappings for one stop type, and the bulk add skips products that are already mapped.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Catalog;
using Nop.Services.Customers;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Models.Extensions;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Plugin.FenriNia.Eevator.Factories;

namespace Nop.Plugin.FenriNia.Eevator.Controllers;

public partial class ElevStopTypeController : BaseAdminController
{
    #region Fields

    private readonly ICustomerActivityService _customerActivityService;
    private readonly IElevStopTypeModelFactory _elevStopTypeModelFactory;
    private readonly IElevStopTypeService _elevStopTypeService;
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedEntityService _localizedEntityService;
    private readonly INotificationService _notificationService;
    private readonly IPermissionService _permissionService;
    /// <summary>
    /// Used only by the add-product popup post, to load the products whose ids were ticked.
    /// </summary>
    private readonly IProductService _productService;

    #endregion

    #region Ctor

    public ElevStopTypeController(ICustomerActivityService customerActivityService,
                                  IElevStopTypeModelFactory elevStopTypeModelFactory,
                                  IElevStopTypeService elevStopTypeService,
                                  ILocalizationService localizationService,
                                  ILocalizedEntityService localizedEntityService,
                                  INotificationService notificationService,
                                  IPermissionService permissionService,
                                  IProductService productService)
    {
        _customerActivityService = customerActivityService;
        _elevStopTypeModelFactory = elevStopTypeModelFactory;
        _elevStopTypeService = elevStopTypeService;
        _localizationService = localizationService;
        _localizedEntityService = localizedEntityService;
        _notificationService = notificationService;
        _permissionService = permissionService;
        _productService = productService;
    }

    #endregion

    /// <summary>
    /// Called by the Create and Edit posts after the insert or update, so the localized values are
    /// saved against the stored entity rather than a transient one.
    /// </summary>
    protected virtual async Task UpdateAttributeLocalesAsync(elev_stop_type elevStopType, ElevStopTypeModel model)
    {
        // Writes the Name and FullDescription of each posted locale under its own
        // LanguageId; an empty Locales list saves no translations and leaves the base entity
        // values as they are.
        foreach (var localized in model.Locales)
        {
            await _localizedEntityService.SaveLocalizedValueAsync(elevStopType,
                x => x.Name,
                localized.Name,
                localized.LanguageId);

            await _localizedEntityService.SaveLocalizedValueAsync(elevStopType,
                x => x.FullDescription,
                localized.FullDescription,
                localized.LanguageId);
        }
    }

    public virtual async Task<IActionResult> List()
    {
        // A missing ManageAttributes permission shows the access-denied page. The grid endpoints
        // instead answer with AccessDeniedDataTablesJson, because the caller expects JSON rather
        // than HTML.
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
            return AccessDeniedView();

        //prepare model
        var model = await _elevStopTypeModelFactory.PrepareElevStopTypeSearchModelAsync(new ElevStopTypeSearchModel());

        // The full view path is given because the view lives in the plugin's folder, outside the
        // admin area's default view locations.
        return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStopType/List.cshtml", model);
    }

    [HttpPost]
    public virtual async Task<IActionResult> List(ElevStopTypeSearchModel searchModel)
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
            return await AccessDeniedDataTablesJson();

        //prepare model
        var model = await _elevStopTypeModelFactory.PrepareElevStopTypeListModelAsync(searchModel);

        // Returns the factory's list model as JSON for the data table that fills the List page,
        // using the paging and filters in searchModel.
        return Json(model);
    }

    public virtual async Task<IActionResult> Create()
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
            return AccessDeniedView();

        //prepare model
        var model = await _elevStopTypeModelFactory.PrepareElevStopTypeModelAsync(new ElevStopTypeModel(), null);

        // Shows an empty form, prepared by the factory with no entity to copy from.
        return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStopType/Create.cshtml", model);
    }

    /// <summary>
    /// The filter sets continueEditing to true when the form was sent with the button named
    /// "save-continue", and to false for any other submit.
    /// </summary>
    [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
    public virtual async Task<IActionResult> Create(ElevStopTypeModel model, bool continueEditing)
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
            return AccessDeniedView();

        // If validation fails, nothing is written; the posted model is prepared again with the
        // third argument true and the form is shown with its errors.
        if (ModelState.IsValid)
        {
            //fill entity from model
            var elevStopType = model.ToEntity<elev_stop_type>();

            // The insert comes before the locales and the activity log, because both use the
            // entity afterwards, and the log message quotes elevStopType.Id.
            await _elevStopTypeService.InsertElevStopTypeAsync(elevStopType);

            //locales
            await UpdateAttributeLocalesAsync(elevStopType, model);

            //activity log
            await _customerActivityService.InsertActivityAsync("AddNewElevStopType",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevStopType", model.LanguageId), elevStopType.Id));

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevStopType.Created", model.LanguageId));
            // A plain "save" returns to the List page. "save-continue" opens the Edit page of the
            // record just created, for example Edit?id=12.
            if (!continueEditing)
            {
                return RedirectToAction("List");
            }

            return RedirectToAction("Edit", new { id = elevStopType.Id });
        }

        //prepare model
        model = await _elevStopTypeModelFactory.PrepareElevStopTypeModelAsync(model, null, true);

        //if we got this far, something failed, redisplay form
        return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStopType/Create.cshtml", model);
    }

    public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
            return AccessDeniedView();

        //try to get an elev stop type with the specified id
        var elevStopType = await _elevStopTypeService.GetElevStopTypeByIdAsync(id);
        // An unknown id sends the user back to the List page with no error message.
        if (elevStopType == null)
        {
            return RedirectToAction("List");
        }

        //prepare model
        var model = await _elevStopTypeModelFactory.PrepareElevStopTypeModelAsync(null, elevStopType);

        // In this view the model was built from the stored entity, since null was passed as the
        // model argument.
        return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStopType/Edit.cshtml", model);
    }

    /// <summary>
    /// FormValueRequired makes this overload match only posts that carry a "save" or
    /// "save-continue" form value.
    /// </summary>
    [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
    [FormValueRequired("save", "save-continue")]
    public virtual async Task<IActionResult> Edit(ElevStopTypeModel model, bool continueEditing)
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
            return AccessDeniedView();

        //try to get an elev stop type with the specified id
        var elevStopType = await _elevStopTypeService.GetElevStopTypeByIdAsync(model.Id);
        // If model.Id no longer exists (for example it was deleted in another tab), the user is
        // redirected to the list and nothing is saved.
        if (elevStopType == null)
        {
            return RedirectToAction("List");
        }

        if (ModelState.IsValid)
        {
            // On the valid path the fetched record only proves that model.Id exists. The entity
            // that gets updated is built entirely from the posted model, so every mapped field
            // takes its posted value.
            elevStopType = model.ToEntity<elev_stop_type>();
            
            await _elevStopTypeService.UpdateElevStopTypeAsync(elevStopType);

            //locales
            await UpdateAttributeLocalesAsync(elevStopType, model);

            //activity log
            await _customerActivityService.InsertActivityAsync("EditElevStopType",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevStopType", model.LanguageId), elevStopType.Id));

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Catalog.Attributes.ProductAttributes.Updated", model.LanguageId));
            // This uses the same redirect rule as Create: List for "save", or back to this
            // record's Edit page for "save-continue".
            if (!continueEditing)
            {
                return RedirectToAction("List");
            }

            return RedirectToAction("Edit", new { id = elevStopType.Id });
        }

        //prepare model
        model = await _elevStopTypeModelFactory.PrepareElevStopTypeModelAsync(model, elevStopType, true);

        //if we got this far, something failed, redisplay form
        return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStopType/Edit.cshtml", model);
    }

    /// <summary>
    /// This deletes a whole stop type. An unknown id redirects to the list without deleting or
    /// logging anything.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> Delete(int id)
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
            return AccessDeniedView();

        //try to get an elev stop type with the specified id
        var elevStopType = await _elevStopTypeService.GetElevStopTypeByIdAsync(id);
        if (elevStopType == null)
        {
            return RedirectToAction("List");
        }

        await _elevStopTypeService.DeleteElevStopTypeAsync(elevStopType);

        //activity log
        await _customerActivityService.InsertActivityAsync("DeleteElevStopType",
            string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevStopType"), elevStopType.Id));

        _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevStopType.Deleted"));

        return RedirectToAction("List");
    }

    /// <summary>
    /// Grid source for the products mapped to one stop type. An unknown ElevStopTypeId throws
    /// ArgumentException instead of returning an empty grid.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> ProductList(ElevStopTypeProductSearchModel searchModel)
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
            return await AccessDeniedDataTablesJson();

        //prepare model
        var elevStopType = await _elevStopTypeService.GetElevStopTypeByIdAsync(searchModel.ElevStopTypeId)
            ?? throw new ArgumentException("No elev stop type found with the specified id");

        var model =
            await _elevStopTypeModelFactory.PrepareElevStopTypeProductListModelAsync(searchModel, elevStopType);

        return Json(model);
    }

    [HttpPost]
    public virtual async Task<IActionResult> ProductUpdate(ElevStopTypeProductModel model)
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
            return AccessDeniedView();

        //try to get an elev stop type product with the specified id
        var elevStopTypeProduct = await _elevStopTypeService.GetProductElevStopTypeByIdAsync(model.Id)
            ?? throw new ArgumentException("No elev stop type + product found with the specified id");

        // Only ElevValue is taken from the inline grid edit. ProductId and ElevStopTypeId on the
        // stored mapping stay as they were.
        elevStopTypeProduct.ElevValue = model.ElevValue;
        await _elevStopTypeService.UpdateProductElevStopTypeAsync(elevStopTypeProduct);

        // NullJsonResult returns an empty JSON reply, which is enough for the grid to confirm the
        // inline edit or delete.
        return new NullJsonResult();
    }

    [HttpPost]
    public virtual async Task<IActionResult> ProductDelete(int id)
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
            return AccessDeniedView();

        //try to get an elev stop type product with the specified id
        var elevStopTypeProduct = await _elevStopTypeService.GetProductElevStopTypeByIdAsync(id)
            ?? throw new ArgumentException("No elev stop type + product found with the specified id");

        // Only the mapping row is removed. The product and the stop type both remain.
        await _elevStopTypeService.DeleteProductElevStopTypeAsync(elevStopTypeProduct);

        return new NullJsonResult();
    }

    public virtual async Task<IActionResult> ProductAddPopup(int elevStopTypeId)
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
            return AccessDeniedView();

        //prepare model
        var model = await _elevStopTypeModelFactory.PrepareAddProductToElevStopTypeSearchModelAsync(new AddProductSearchModel());
        // The popup starts with a fresh, empty product search model from the factory.
        return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStopType/ProductAddPopup.cshtml", model);
    }

    [HttpPost]
    public virtual async Task<IActionResult> ProductAddPopupList(AddProductSearchModel searchModel)
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
            return await AccessDeniedDataTablesJson();

        //prepare model
        var model = await _elevStopTypeModelFactory.PrepareAddProductToElevStopTypeListModelAsync(searchModel);
        // Returns JSON data for the product grid inside the popup, filtered by searchModel.
        return Json(model);
    }

    [HttpPost]
    [FormValueRequired("save")]
    public virtual async Task<IActionResult> ProductAddPopup(AddProductModel model)
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAttributes))
            return AccessDeniedView();

        // When no product ids are selected, or none of them resolve, the block below is skipped
        // and no mapping is written, yet the popup still reports a refresh.
        var selectedProducts = await _productService.GetProductsByIdsAsync(model.SelectedProductIds.ToArray());
        if (selectedProducts.Any())
        {
            // The existing mappings are read once, before the loop, and each selected product is
            // checked against this list. For example, if products 5 and 7 are already mapped and 5
            // and 8 are selected, only 8 is inserted.
            var existingElevProdStopTypes = await _elevStopTypeService.GetProductElevStopTypesByElevStopTypeIdAsync(elevStopTypeId: model.ElevStopTypeId);

            foreach (var product in selectedProducts)
            {
                // Every newly inserted mapping gets the same ElevValue entered in the popup.
                // Already-mapped products keep their current value rather than being overwritten.
                if (!existingElevProdStopTypes.Any(elevProdStopType => elevProdStopType.ProductId == product.Id))
                {
                    //insert the new elev stop type product mapping
                    await _elevStopTypeService.InsertProductElevStopTypeAsync(new elev_product_stop_type
                    {
                        ProductId = product.Id,
                        ElevStopTypeId = model.ElevStopTypeId,
                        ElevValue = model.ElevValue
                    });
                }
            }
        }

        // ViewBag.RefreshPage is set so the returned popup view can tell that the save completed.
        ViewBag.RefreshPage = true;

        // The popup is returned with a new empty search model, so the previous selection is not
        // shown again.
        return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStopType/ProductAddPopup.cshtml", new AddProductSearchModel());
    }
}
