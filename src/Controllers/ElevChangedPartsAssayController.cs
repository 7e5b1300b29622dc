/*
 * Serves the admin pages for the plugin's changed-parts assay records and the product lines
 * attached to each record. Every action first checks the ManageMaintenance permission. Page
 * actions answer a refusal with the access-denied view, and the data-table list actions answer
 * with access-denied JSON. Header records are listed, created, edited and deleted through the
 * assay service, with the localized Title stored separately, an activity log entry written and a
 * success notification shown. Product lines are added from a product-picker popup, edited inline,
 * listed and deleted through the detail service, and a header flagged Deleted is handled as if it
 * did not exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Data;
using Nop.Services.Catalog;
using Nop.Services.ExportImport;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Framework;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;
using Microsoft.AspNetCore.Mvc;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Plugin.FenriNia.Eevator.Factories;

namespace Nop.Plugin.FenriNia.Eevator.Controllers;

public partial class ElevChangedPartsAssayController : BaseAdminController
{
    #region Fields

    private readonly ICustomerActivityService _customerActivityService;
    private readonly IElevChangedPartsAssayDetailService _elevChangedPartsAssayDetailService;
    private readonly IElevChangedPartsAssayModelFactory _elevChangedPartsAssayModelFactory;
    private readonly IElevChangedPartsAssayService _elevChangedPartsAssayService;
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedEntityService _localizedEntityService;
    private readonly INotificationService _notificationService;
    private readonly IPermissionService _permissionService;
    private readonly IProductService _productService;

    #endregion

    #region Ctor

    public ElevChangedPartsAssayController(ICustomerActivityService customerActivityService,
                                           IElevChangedPartsAssayDetailService elevChangedPartsAssayDetailService,
                                           IElevChangedPartsAssayModelFactory elevChangedPartsAssayModelFactory,
                                           IElevChangedPartsAssayService elevChangedPartsAssayService,
                                           ILocalizationService localizationService,
                                           ILocalizedEntityService localizedEntityService,
                                           INotificationService notificationService,
                                           IPermissionService permissionService,
                                           IProductService productService)
    {
        _customerActivityService = customerActivityService;
        _elevChangedPartsAssayDetailService = elevChangedPartsAssayDetailService;
        _elevChangedPartsAssayModelFactory = elevChangedPartsAssayModelFactory;
        _elevChangedPartsAssayService = elevChangedPartsAssayService;
        _localizationService = localizationService;
        _localizedEntityService = localizedEntityService;
        _notificationService = notificationService;
        _permissionService = permissionService;
        _productService = productService;
    }

    #endregion

	/// <summary>
	/// Writes one localized Title value per entry in model.Locales, keyed by that entry's
	/// LanguageId; an empty Locales list writes nothing. Title is the only localized property.
	/// Create calls this after the insert, while Edit calls it before the update.
	/// </summary>
	protected virtual async Task UpdateAttributeLocalesAsync(elev_changed_parts_assay elevChangedPartsAssay, ElevChangedPartsAssayModel model)
	{
		foreach (var localized in model.Locales)
		{
			await _localizedEntityService.SaveLocalizedValueAsync(elevChangedPartsAssay, (elev_changed_parts_assay x) => x.Title, localized.Title, localized.LanguageId);
		}
	}

	/// <summary>
	/// Renders only the empty grid page from a fresh search model; the rows are fetched afterwards
	/// by the ElevChangedPartsAssayList POST.
	/// </summary>
	public virtual async Task<IActionResult> List()
	{
		if (!(await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance)))
		{
			return AccessDeniedView();
		}
		var model = await _elevChangedPartsAssayModelFactory.PrepareElevChangedPartsAssaySearchModelAsync(new ElevChangedPartsAssaySearchModel());
		return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevChangedPartsAssay/List.cshtml", model);
	}

	/// <summary>
	/// Returns the data-table JSON for the List page grid, filtered and paged by the factory from
	/// the posted search model.
	/// </summary>
	[HttpPost]
	public virtual async Task<IActionResult> ElevChangedPartsAssayList(ElevChangedPartsAssaySearchModel searchModel)
	{
		if (!(await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance)))
		{
			// A refusal here is sent as data-table JSON rather than a view, so the grid gets a
			// response it can read.
			return await AccessDeniedDataTablesJson();
		}
		var model = await _elevChangedPartsAssayModelFactory.PrepareElevChangedPartsAssayListModelAsync(searchModel);
		return Json(model);
	}

	/// <summary>
	/// Shows a blank create form; the factory gets a new model and a null entity because no record
	/// exists yet.
	/// </summary>
	public virtual async Task<IActionResult> Create()
	{
		if (!(await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance)))
		{
			return AccessDeniedView();
		}
		var model = await _elevChangedPartsAssayModelFactory.PrepareElevChangedPartsAssayModelAsync(new ElevChangedPartsAssayModel(), null);
		return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevChangedPartsAssay/Create.cshtml", model);
	}

	/// <summary>
	/// ParameterBasedOnFormName sets continueEditing to true when the posted form contains a field
	/// named save-continue, which is how the two save buttons are told apart.
	/// </summary>
	[HttpPost]
	[ParameterBasedOnFormName("save-continue", "continueEditing")]
	public virtual async Task<IActionResult> Create(ElevChangedPartsAssayModel model, bool continueEditing)
	{
		if (!(await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance)))
		{
			return AccessDeniedView();
		}
		if (ModelState.IsValid)
		{
			// Maps the posted model to a new entity and inserts it. The localized titles, activity
			// log entry and notification follow in that order.
			elev_changed_parts_assay elevChangedPartsAssay = model.ToEntity<elev_changed_parts_assay>();
			await _elevChangedPartsAssayService.InsertElevChangedPartsAssayAsync(elevChangedPartsAssay);
			await UpdateAttributeLocalesAsync(elevChangedPartsAssay, model);
			await _customerActivityService.InsertActivityAsync("AddNewElevChangedPartsAssay", await _localizationService.GetResourceAsync("Admin.Eevator.Plugin.ElevChangedPartsAssay.ActivityLog:AddNewElevChangedPartsAssay"), elevChangedPartsAssay);
			_notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Eevator.Plugin.ElevChangedPartsAssay.Added"));
			// Plain save returns to the list; save-continue reopens the new record in Edit using
			// the entity's Id.
			if (!continueEditing)
			{
				return RedirectToAction("List");
			}
			return RedirectToAction("Edit", new { id = elevChangedPartsAssay.Id });
		}
		// Reached only when validation fails. The factory refills the posted model with
		// excludeProperties set, and the Create view is shown again with the input and the
		// validation errors.
		model = await _elevChangedPartsAssayModelFactory.PrepareElevChangedPartsAssayModelAsync(model, null, excludeProperties: true);
		return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevChangedPartsAssay/Create.cshtml", model);
	}

	/// <summary>
	/// Loads the record for editing; an unknown id or a record flagged Deleted sends the user back
	/// to the list instead of showing an error.
	/// </summary>
	public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
	{
		if (!(await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance)))
		{
			return AccessDeniedView();
		}
		elev_changed_parts_assay elevChangedPartsAssay = await _elevChangedPartsAssayService.GetElevChangedPartsAssayByIdAsync(id);
		if (elevChangedPartsAssay == null || elevChangedPartsAssay.Deleted)
		{
			return RedirectToAction("List");
		}
		var model = await _elevChangedPartsAssayModelFactory.PrepareElevChangedPartsAssayModelAsync(null, elevChangedPartsAssay);
		return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevChangedPartsAssay/Edit.cshtml", model);
	}

	/// <summary>
	/// FormValueRequired lets this action match only posts that carry a save or save-continue
	/// field.
	/// </summary>
	[HttpPost]
	[FormValueRequired(new string[] { "save", "save-continue" })]
	[ParameterBasedOnFormName("save-continue", "continueEditing")]
	public virtual async Task<IActionResult> Edit(ElevChangedPartsAssayModel model, bool continueEditing)
	{
		if (!(await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance)))
		{
			return AccessDeniedView();
		}
		// The stored entity is loaded before validation so that it can be handed to the factory if
		// the form has to be shown again.
		elev_changed_parts_assay elevChangedPartsAssay = await _elevChangedPartsAssayService.GetElevChangedPartsAssayByIdAsync(model.Id);
		if (elevChangedPartsAssay == null || elevChangedPartsAssay.Deleted)
		{
			return RedirectToAction("List");
		}
		if (ModelState.IsValid)
		{
			// Copies the posted values onto the loaded entity rather than creating a new one, so
			// the update writes to the existing row.
			elevChangedPartsAssay = model.ToEntity(elevChangedPartsAssay);
			await UpdateAttributeLocalesAsync(elevChangedPartsAssay, model);
			await _elevChangedPartsAssayService.UpdateElevChangedPartsAssayAsync(elevChangedPartsAssay);
			await _customerActivityService.InsertActivityAsync("EditElevChangedPartsAssay", await _localizationService.GetResourceAsync("Admin.Eevator.Plugin.ElevChangedPartsAssay.ActivityLog:EditElevChangedPartsAssay"), elevChangedPartsAssay);
			_notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Eevator.Plugin.ElevChangedPartsAssay.Updated"));
			if (!continueEditing)
			{
				return RedirectToAction("List");
			}
			return RedirectToAction("Edit", new { id = elevChangedPartsAssay.Id });
		}
		// Invalid input: the Edit view is rebuilt from the posted model plus the stored entity, so
		// the posted values are shown again with the errors.
		model = await _elevChangedPartsAssayModelFactory.PrepareElevChangedPartsAssayModelAsync(model, elevChangedPartsAssay, excludeProperties: true);
		return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevChangedPartsAssay/Edit.cshtml", model);
	}

	/// <summary>
	/// Deletes a header record. A missing or already-deleted record redirects to the list with no
	/// message and no log entry; otherwise the activity log entry and the notification both follow
	/// the delete.
	/// </summary>
	[HttpPost]
	public virtual async Task<IActionResult> Delete(int id)
	{
		if (!(await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance)))
		{
			return AccessDeniedView();
		}
		elev_changed_parts_assay elevChangedPartsAssay = await _elevChangedPartsAssayService.GetElevChangedPartsAssayByIdAsync(id);
		if (elevChangedPartsAssay == null || elevChangedPartsAssay.Deleted)
		{
			return RedirectToAction("List");
		}
		await _elevChangedPartsAssayService.DeleteElevChangedPartsAssayAsync(elevChangedPartsAssay);
		await _customerActivityService.InsertActivityAsync("DeleteElevChangedPartsAssay", await _localizationService.GetResourceAsync("Admin.Eevator.Plugin.ElevChangedPartsAssay.ActivityLog:DeleteElevChangedPartsAssay"), elevChangedPartsAssay);
		_notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Eevator.Plugin.ElevChangedPartsAssay.Deleted"));
		return RedirectToAction("List");
	}

	/// <summary>
	/// Saves an inline edit of one product line. If no line has the posted Id, nothing is written,
	/// yet the same fixed JSON object comes back in both cases.
	/// </summary>
	[HttpPost]
	public virtual async Task<IActionResult> ElevChangedPartsAssayDetailUpdate(ElevChangedPartsAssayDetailModel model)
	{
		if (!(await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance)))
		{
			return AccessDeniedView();
		}
		elev_changed_parts_assay_detail elevChangedPartsAssayDetail = await _elevChangedPartsAssayDetailService.GetElevChangedPartsAssayDetailByIdAsync(model.Id);
		if (elevChangedPartsAssayDetail != null)
		{
			elevChangedPartsAssayDetail = model.ToEntity(elevChangedPartsAssayDetail);
			await _elevChangedPartsAssayDetailService.UpdateElevChangedPartsAssayDetailAsync(elevChangedPartsAssayDetail);
		}
		return Json(new Dictionary<string, string> { { "onAdd", "onAdd" } });
	}

	/// <summary>
	/// Opens the product picker for one assay; the id is placed in the search model so the popup's
	/// later posts know which assay to add lines to.
	/// </summary>
	public virtual async Task<IActionResult> ProductAddPopup(int elevChangedPartsAssayId)
	{
		if (!(await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance)))
		{
			return AccessDeniedView();
		}
		var model = await _elevChangedPartsAssayModelFactory.PrepareAddProductToElevChangedPartsAssaySearchModelAsync(new AddProductToElevChangedPartsAssaySearchModel
		{
			ElevChangedPartsAssayId = elevChangedPartsAssayId
		});
		return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevChangedPartsAssay/ProductAddPopup.cshtml", model);
	}

	/// <summary>
	/// Returns the data-table JSON of products the picker can offer.
	/// </summary>
	[HttpPost]
	public virtual async Task<IActionResult> ProductAddPopupList(AddProductToElevChangedPartsAssaySearchModel searchModel)
	{
		if (!(await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance)))
		{
			return await AccessDeniedDataTablesJson();
		}
		var model = await _elevChangedPartsAssayModelFactory.PrepareAddProductToElevChangedPartsAssayListModelAsync(searchModel);
		return Json(model);
	}

	/// <summary>
	/// Turns the products ticked in the picker into new lines on the assay. FormValueRequired
	/// limits this overload to posts with a save field. A null SelectedProductIds inserts nothing.
	/// The assay id is taken from the model as posted and is not looked up first.
	/// </summary>
	[HttpPost]
	[FormValueRequired(new string[] { "save" })]
	public virtual async Task<IActionResult> ProductAddPopup(AddProductToElevChangedPartsAssayModel model)
	{
		if (!(await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance)))
		{
			return AccessDeniedView();
		}
		if (model.SelectedProductIds != null)
		{
			// Only products that stand on their own (ParentGroupedProductId is zero) become part
			// lines; a product that belongs to a grouped product is skipped without notice. The
			// code does not check for existing lines, so selecting a product that is already
			// listed adds another line for it.
			foreach (var product in (await _productService.GetProductsByIdsAsync(model.SelectedProductIds.ToArray())).Where(p => p.ParentGroupedProductId.Equals(0)))
			{
				// Each new line starts with a quantity of one.
				elev_changed_parts_assay_detail detail = new elev_changed_parts_assay_detail
				{
					ElevChangedPartsAssayId = model.ElevChangedPartsAssayId,
					ProductId = product.Id,
					Quantity = 1
				};
				await _elevChangedPartsAssayDetailService.InsertElevChangedPartsAssayDetailAsync(detail);
			}
		}
		// Set for the popup view, which receives a fresh, empty search model rather than the
		// posted one.
		ViewBag.RefreshPage = true;
		return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevChangedPartsAssay/ProductAddPopup.cshtml", new AddProductToElevChangedPartsAssaySearchModel());
	}

	/// <summary>
	/// Returns the data-table JSON of the product lines for one assay. If the parent record is
	/// missing or flagged Deleted, the caller gets access-denied JSON rather than an empty list.
	/// </summary>
	[HttpPost]
	public virtual async Task<IActionResult> ElevChangedPartsAssayDetails(ElevChangedPartsAssayDetailSearchModel searchModel)
	{
		if (!(await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance)))
		{
			return await AccessDeniedDataTablesJson();
		}
		elev_changed_parts_assay elevChangedPartsAssay = await _elevChangedPartsAssayService.GetElevChangedPartsAssayByIdAsync(searchModel.ElevChangedPartsAssayId);
		if (elevChangedPartsAssay == null || elevChangedPartsAssay.Deleted)
		{
			return await AccessDeniedDataTablesJson();
		}
		ElevChangedPartsAssayDetailListModel model = await _elevChangedPartsAssayModelFactory.PrepareElevChangedPartsAssayDetailListModelAsync(searchModel, elevChangedPartsAssay);
		return Json(model);
	}

	/// <summary>
	/// Removes one product line and logs the removal, without a notification. An unknown id returns
	/// the access-denied view, and success returns an empty JSON object.
	/// </summary>
	[HttpPost]
	public virtual async Task<IActionResult> ElevChangedPartsAssayDetailDelete(int id)
	{
		if (!(await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance)))
		{
			return AccessDeniedView();
		}
		elev_changed_parts_assay_detail elevChangedPartsAssayDetails = await _elevChangedPartsAssayDetailService.GetElevChangedPartsAssayDetailByIdAsync(id);
		if (elevChangedPartsAssayDetails == null)
		{
			return AccessDeniedView();
		}
		await _elevChangedPartsAssayDetailService.DeleteElevChangedPartsAssayDetailAsync(elevChangedPartsAssayDetails);
		await _customerActivityService.InsertActivityAsync("DeleteElevChangedPartsAssayDetail", await _localizationService.GetResourceAsync("Admin.Eevator.Plugin.ElevChangedPartsAssay.ActivityLog:DeleteElevChangedPartsAssayDetail"), elevChangedPartsAssayDetails);
		return Json(new Dictionary<object, object>());
	}
}
