/*
 * Admin MVC controller for managing elev_gen_cabin records and the products attached to them, open
 * only to users who pass the ManageProducts permission check (every action but Index checks it
 * first). Page actions build their models through the cabin model factory and render views by
 * their full plugin paths. Grid actions return JSON for data tables. Create and Edit map the
 * posted model onto the entity, save it through the cabin service, then save localized names,
 * write an activity log entry and show a success notification. The product popups look up the
 * chosen products by id and either insert cabin-product mappings or pass the first chosen id to a
 * lookup view through ViewBag.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Logging;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Catalog;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Mvc;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Web.Framework;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;

namespace Nop.Plugin.FenriNia.Eevator.Controllers;

/// <summary>
/// Represents the ElevGenCabin controller
/// </summary>
public partial class ElevGenCabinController : BaseAdminController
{
    #region Fields

    private readonly ICustomerActivityService _customerActivityService;
    private readonly IElevGenCabinModelFactory _elevGenCabinModelFactory;
    private readonly IElevGenCabinService _elevGenCabinService;
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedEntityService _localizedEntityService;
    private readonly INotificationService _notificationService;
    private readonly IPermissionService _permissionService;
    private readonly IProductService _productService;

    #endregion

    #region Ctor

    /// <summary>
    /// Receives every collaborator through dependency injection and stores each one as given,
    /// without null checks.
    /// </summary>
    public ElevGenCabinController(ICustomerActivityService customerActivityService,
                                  IElevGenCabinModelFactory elevGenCabinModelFactory,
                                  IElevGenCabinService elevGenCabinService,
                                  ILocalizationService localizationService,
                                  ILocalizedEntityService localizedEntityService,
                                  INotificationService notificationService,
                                  IPermissionService permissionService,
                                  IProductService productService)
    {
        _customerActivityService = customerActivityService;
        _elevGenCabinModelFactory = elevGenCabinModelFactory;
        _elevGenCabinService = elevGenCabinService;
        _localizationService = localizationService;
        _localizedEntityService = localizedEntityService;
        _notificationService = notificationService;
        _permissionService = permissionService;
        _productService = productService;
    }

    #endregion

    #region Utilities

    /// <summary>
    /// Update locales
    /// </summary>
    /// <param name="elevGenCabin">ElevGenCabin entity</param>
    /// <param name="model">ElevGenCabin model</param>
    protected virtual async Task UpdateAttributeLocalesAsync(elev_gen_cabin elevGenCabin, ElevGenCabinModel model)
    {
        // One pass per locale entry saves that language's Name against the entity; an empty
        // Locales list saves nothing, and languages missing from the list keep whatever was stored
        // before.
        foreach (var localized in model.Locales)
        {
            await _localizedEntityService.SaveLocalizedValueAsync(elevGenCabin,
                    x => x.Name,
                    localized.Name,
                    localized.LanguageId);
        }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Has no permission check of its own; it only forwards to List, which performs the check.
    /// </summary>
    public virtual IActionResult Index()
    {
        return RedirectToAction("List");
    }

    public virtual async Task<IActionResult> List()
    {
        // Full page requests get the access-denied view, while the POST grid overload below
        // answers with data-tables JSON instead, because its caller expects JSON.
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
            return AccessDeniedView();

        //prepare model
        var model = await _elevGenCabinModelFactory.PrepareElevGenCabinSearchModelAsync(new ElevGenCabinSearchModel());

        // The view is addressed by its full path under the plugin's Views folder rather than by
        // name.
        return View("~/Plugins/FenriNia.Eevator/Views/ElevGenCabin/List.cshtml", model);
    }

    [HttpPost]
    public virtual async Task<IActionResult> List(ElevGenCabinSearchModel searchModel)
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
            return await AccessDeniedDataTablesJson();

        //prepare model
        var model = await _elevGenCabinModelFactory.PrepareElevGenCabinListModelAsync(searchModel);

        // Serialized for the grid on the List page, which posts the search model here to page and
        // filter rows.
        return Json(model);
    }

    public virtual async Task<IActionResult> Create()
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
            return AccessDeniedView();

        //prepare model
        var model = await _elevGenCabinModelFactory.PrepareElevGenCabinModelAsync(new ElevGenCabinModel(), null);
        // The factory is given a new model and a null entity, so the form starts empty.
        return View("~/Plugins/FenriNia.Eevator/Views/ElevGenCabin/Create.cshtml", model);
    }

    /// <summary>
    /// ParameterBasedOnFormName sets continueEditing to true when the posted form contains a field
    /// named "save-continue", which comes from the save-and-continue button.
    /// </summary>
    [HttpPost]
    [ParameterBasedOnFormName("save-continue", "continueEditing")]
    public virtual async Task<IActionResult> Create(ElevGenCabinModel model, bool continueEditing)
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
            return AccessDeniedView();

        // When validation fails nothing is saved, and the code skips to the redisplay at the end
        // of the method.
        if (ModelState.IsValid)
        {
            var elevGenCabin = model.ToEntity<elev_gen_cabin>();
            
            // The Id is read only after the insert, because the locale save and the activity log
            // entry below both use elevGenCabin.Id.
            await _elevGenCabinService.InsertAsync(elevGenCabin);

            //locales
            await UpdateAttributeLocalesAsync(elevGenCabin, model);

            //activity log
            await _customerActivityService.InsertActivityAsync("AddNewElevGenCabin",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevGenCabin"), elevGenCabin.Id), elevGenCabin);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevGenCabins.Added"));

            // With plain save the user returns to the list; with save-and-continue the Edit page
            // of the new record opens, using the Id from the insert.
            if (!continueEditing)
                return RedirectToAction("List");

            return RedirectToAction("Edit", new { id = elevGenCabin.Id });
        }

        //prepare model
        model = await _elevGenCabinModelFactory.PrepareElevGenCabinModelAsync(model, null, true);

        // The posted model goes back through the factory and the Create view is shown again, so
        // the entered values and the ModelState errors appear together.
        return View("~/Plugins/FenriNia.Eevator/Views/ElevGenCabin/Create.cshtml", model);
    }

    public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
            return AccessDeniedView();

        //try to get an elevGenCabin with the specified id
        var elevGenCabin = await _elevGenCabinService.GetByIdAsync(id);
        // An unknown id sends the user back to the list without a message.
        if (elevGenCabin == null)
            return RedirectToAction("List");

        //prepare model
        var model = await _elevGenCabinModelFactory.PrepareElevGenCabinModelAsync(null, elevGenCabin);

        return View("~/Plugins/FenriNia.Eevator/Views/ElevGenCabin/Edit.cshtml", model);
    }

    /// <summary>
    /// FormValueRequired makes this overload match only posts that carry a "save" or
    /// "save-continue" field.
    /// </summary>
    [HttpPost]
    [ParameterBasedOnFormName("save-continue", "continueEditing")]
    [FormValueRequired("save", "save-continue")]
    public virtual async Task<IActionResult> Edit(ElevGenCabinModel model, bool continueEditing)
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
            return AccessDeniedView();

        //try to get an elevGenCabin with the specified id
        var elevGenCabin = await _elevGenCabinService.GetByIdAsync(model.Id);
        // The stored entity is loaded before validation is checked, so the invalid-input branch at
        // the end can hand it to the factory along with the posted model.
        if (elevGenCabin == null)
            return RedirectToAction("List");

        if (ModelState.IsValid)
        {
            // Copies the model's values onto the loaded entity instead of creating a new one, so
            // the update acts on the stored record.
            elevGenCabin = model.ToEntity(elevGenCabin);
            await _elevGenCabinService.UpdateAsync(elevGenCabin);

            //locales
            await UpdateAttributeLocalesAsync(elevGenCabin, model);

            //activity log
            await _customerActivityService.InsertActivityAsync("EditElevGenCabin",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevGenCabin"), elevGenCabin.Id), elevGenCabin);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevGenCabins.Updated"));

            // Same branching as Create: plain save goes to the list, and save-and-continue reloads
            // Edit for this Id.
            if (!continueEditing)
                return RedirectToAction("List");

            return RedirectToAction("Edit", new { id = elevGenCabin.Id });
        }

        //prepare model
        model = await _elevGenCabinModelFactory.PrepareElevGenCabinModelAsync(model, elevGenCabin, true);

        // Invalid input is redisplayed with both the posted model and the stored entity, and
        // nothing is written.
        return View("~/Plugins/FenriNia.Eevator/Views/ElevGenCabin/Edit.cshtml", model);
    }

    [HttpPost]
    public virtual async Task<IActionResult> Delete(int id)
    {
        // Deletion is POST only; an unauthorized caller gets the access-denied view, and an
        // unknown id is ignored by redirecting to the list.
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
            return AccessDeniedView();

        //try to get an elevGenCabin with the specified id
        var elevGenCabin = await _elevGenCabinService.GetByIdAsync(id);
        if (elevGenCabin == null)
            return RedirectToAction("List");

        // The in-memory entity stays usable after the delete, so the activity log below can still
        // read its Id.
        await _elevGenCabinService.DeleteAsync(elevGenCabin);

        //activity log
        await _customerActivityService.InsertActivityAsync("DeleteElevGenCabin",
            string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevGenCabin"), elevGenCabin.Id), elevGenCabin);

        _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevGenCabins.Deleted"));

        return RedirectToAction("List");
    }

    /// <summary>
    /// Opens the popup for choosing products to attach; its grid rows come from
    /// ProductAddPopupList, and the chosen ids are posted to the ProductAddPopup overload below.
    /// </summary>
    public virtual async Task<IActionResult> ProductAddPopup(int elevGenCabinId)
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
            return AccessDeniedView();

        //prepare model
        var model = await _elevGenCabinModelFactory.PrepareAddProductToElevGenCabinSearchModelAsync(new AddProductToElevGenCabinSearchModel());

        return View("~/Plugins/FenriNia.Eevator/Views/ElevGenCabin/AddProductToElevGenCabin.cshtml", model);
    }

    /// <summary>
    /// Lookup version of the popup: it renders a different view, and its POST overload returns the
    /// chosen product instead of saving mappings.
    /// </summary>
    public virtual async Task<IActionResult> ProductLookupAddPopup(int elevGenCabinId)
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
            return AccessDeniedView();

        // Built from a new search model in the same way as the regular popup.
        var model = await _elevGenCabinModelFactory.PrepareAddProductToElevGenCabinSearchModelAsync(new AddProductToElevGenCabinSearchModel());

        return View("~/Plugins/FenriNia.Eevator/Views/ElevGenCabin/AddProductToElevGenCabinLookup.cshtml", model);
    }

    [HttpPost]
    [FormValueRequired("save")]
    public virtual async Task<IActionResult> ProductLookupAddPopup(AddProductToElevGenCabinModel model)
    {
        // Only the first product returned is used below; if no id matches a product,
        // ViewBag.ProductId is null.
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
            return AccessDeniedView();
        //get selected products
        var selectedProducts = await _productService.GetProductsByIdsAsync(model.SelectedProductIds.ToArray());

        ViewBag.RefreshPage = true;
        // The returned search model is empty, so the cabin id reaches the lookup view only through
        // ViewBag.
        ViewBag.elevGenCabinId = model.ElevGenCabinId;
        // The lookup view hands the picked product to the cabin form that opened it.
        ViewBag.ProductId = selectedProducts.FirstOrDefault()?.Id;
        return View("~/Plugins/FenriNia.Eevator/Views/ElevGenCabin/AddProductToElevGenCabinLookup.cshtml", new AddProductToElevGenCabinSearchModel());
    }

    [HttpPost]
    public virtual async Task<IActionResult> ProductAddPopupList(AddProductToElevGenCabinSearchModel searchModel)
    {
        // The data-tables JSON variant of the access-denied reply is used because this action
        // serves grid data.
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
            return await AccessDeniedDataTablesJson();

        //prepare model
        var model = await _elevGenCabinModelFactory.PrepareAddProductToElevGenCabinListModelAsync(searchModel);

        return Json(model);
    }

    [HttpPost]
    [FormValueRequired("save")]
    public virtual async Task<IActionResult> ProductAddPopup(AddProductToElevGenCabinModel model)
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
            return AccessDeniedView();
        //get selected products
        var selectedProducts = await _productService.GetProductsByIdsAsync(model.SelectedProductIds.ToArray());
        // GetProductsByIdsAsync returns only the products it finds, so posted ids that match no
        // product add nothing. Each product found gets its own mapping row with the posted
        // ElevGenCabinId.
        if (selectedProducts != null)
        {
            foreach (var product in selectedProducts)
            {
                await _elevGenCabinService.InsertElevGenCabinProductAsync(new elev_gen_cabin_product
                {
                    ElevGenCabinId = model.ElevGenCabinId,
                    ProductId = product.Id
                });
            }
        }

        // The view reads this flag after a successful save; an empty search model goes back so the
        // earlier selection is not shown or posted again.
        ViewBag.RefreshPage = true;
        return View("~/Plugins/FenriNia.Eevator/Views/ElevGenCabin/AddProductToElevGenCabin.cshtml", new AddProductToElevGenCabinSearchModel());
    }

    [HttpPost]
    public virtual async Task<IActionResult> ElevGenCabinProducts(ElevGenCabinProductSearchModel searchModel)
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
            return await AccessDeniedDataTablesJson();
        // The cabin may be null for an unknown id; it goes to the factory as it is, and the
        // factory builds the JSON rows for the cabin's product grid.
        var elevGenCabin =await _elevGenCabinService.GetByIdAsync(searchModel.ElevGenCabinId);
        //prepare model
        var model = await _elevGenCabinModelFactory.PrepareElevGenCabinProductListModelAsync(searchModel, elevGenCabin);

        return Json(model);
    }

    [HttpPost]
    public virtual async Task<IActionResult> ElevGenCabinProductUpdate(ElevGenCabinProductModel model)
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
            return AccessDeniedView();

        // A missing mapping throws ArgumentException instead of returning a view or JSON.
        var elevGenCabinProduct = await _elevGenCabinService.GetElevGenCabinProductByIdAsync(model.Id) ??
                             throw new ArgumentException("No ElevGenCabin mapping found with the specified id");

        // Only DisplayOrder is taken from the posted row; the mapping's cabin and product ids stay
        // as they were stored.
        elevGenCabinProduct.DisplayOrder = model.DisplayOrder;
        await _elevGenCabinService.UpdateElevGenCabinProductAsync(elevGenCabinProduct);

        // Answers the grid's inline edit with an empty JSON result.
        return new NullJsonResult();
    }

    [HttpPost]
    public virtual async Task<IActionResult> ElevGenCabinProductDelete(int id)
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageProducts))
            return AccessDeniedView();

        // Like the update action, an unknown mapping id throws instead of being ignored.
        var elevGenCabinProduct = await _elevGenCabinService.GetElevGenCabinProductByIdAsync(id) ??
                                  throw new ArgumentException("No ElevGenCabin mapping found with the specified id");

        // The mapping is deleted first; the log entry afterwards reads the Id from the in-memory
        // object.
        await _elevGenCabinService.DeleteElevGenCabinProductAsync(elevGenCabinProduct);

        //activity log
        await _customerActivityService.InsertActivityAsync("DeleteElevGenCabinProducts",
            string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevGenCabinProducts"), elevGenCabinProduct.Id), elevGenCabinProduct);

        // An empty JSON reply lets the grid carry on after the row is removed.
        return new NullJsonResult();
    }

    #endregion
}
