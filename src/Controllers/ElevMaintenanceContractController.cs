using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Directory;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Catalog;
using Nop.Services.Common;
using Nop.Services.Customers;
using Nop.Services.Directory;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Services.Tax;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Areas.Admin.Models.Customers;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Models.Extensions;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;

namespace Nop.Plugin.FenriNia.Eevator.Controllers;

public partial class ElevMaintenanceContractController : BaseAdminController
{
	#region Utilities
	protected virtual async Task UpdateAttributeLocalesAsync(elev_maintenance_contract elevMaintenanceContract, ElevMaintenanceContractModel model)
	{
		foreach (var localized in model.Locales)
		{
			//form fields
			await _elevMaintenanceContractService.UpdateLocalizedAsync(elevMaintenanceContract,
				x => x.File_Location, localized.File_Location, localized.LanguageId);
		}
	}
	protected virtual async Task UpdateLocalesAsync(elev_maintenance_contract_condition elevMaintenanceCardVisit, ElevMaintenanceContractConditionModel model)
	{
		foreach (var localized in model.Locales)
		{
			//form fields
			await _elevMaintenanceCardVisitService.UpdateLocalizedAsync(elevMaintenanceCardVisit,
				x => x.Condition, localized.Condition, localized.LanguageId);
			await _elevMaintenanceCardVisitService.UpdateLocalizedAsync(elevMaintenanceCardVisit,
				x => x.File_Location, localized.File_Location, localized.LanguageId);
			await _elevMaintenanceCardVisitService.UpdateLocalizedAsync(elevMaintenanceCardVisit,
				x => x.Description, localized.Description, localized.LanguageId);
		}
	}
	private IActionResult RedirectToLocalReturnUrl(string returnUrl)
	{
		return Url.IsLocalUrl(returnUrl) ? Redirect(returnUrl) : RedirectToAction("List", "ElevMaintenanceContract");
	}
	#region NetificationWorkflow
	protected virtual async Task NotifyOwnerGroupThatCustomerSignMaintenanceContractAsync(elev_maintenance_contract elevMaintenanceContract)
	{
		var ownerRole = await _customerService.GetCustomerRoleBySystemNameAsync("Owner");
		var ownerUsers = _customerService.GetAllCustomersAsync().Where(_ => _.Active && !_.Deleted).Where(_ => _.CustomerRoles.Contains(ownerRole).Equals(true)).ToList();

		var parameters = new Dictionary<string, string> { { "Order_no", elevMaintenanceContract.Order_no } };
		foreach (var user in ownerUsers)
		{
			parameters["UserName"] = user.Username;
			await _notificationProcessService.SendNotificationAsync(CapplicationSSConstants.NotifyAppNotificationAsync, (await _customerService.GetCustomerRoleBySystemNameAsync("Owner")).Id, NotificationSSEvents.CustomerSignMaintenanceContract, parameters);
		}
	}
	protected virtual async Task SendNotifyContractGroupThatCustomerSignMaintenanceContractAsync(elev_maintenance_contract elevMaintenanceContract)
	{
		var contractRole = await _customerService.GetCustomerRoleBySystemNameAsync("Contract");
		var contractUsers = _customerService.GetAllCustomersAsync().Where(_ => _.Active && !_.Deleted).Where(_ => _.CustomerRoles.Contains(contractRole).Equals(true)).ToList();

		var parameters = new Dictionary<string, string> { { "Order_no", elevMaintenanceContract.Order_no } };
		foreach (var user in contractUsers)
		{
			parameters["UserName"] = user.Username;
			await _notificationService.SendNotificationAsync(FenriNiaMessageTemplateDefaults.NotifyMaintenanceGroupThatCustomerSignMaintenanceContractTemplateSystemName, await _localizationService.GetLanguageIdByCultureNameAsync("Ar-sa"), NotificationSystemEvents.NotifyMaintenanceGroupThatCustomerSignMaintenanceContract, parameters);
		}
	}
	protected virtual async Task SendNotifyMaintenanceGroupThatCustomerSignMaintenanceContractAsync(elev_maintenance_contract elevMaintenanceContract)
	{
		var installRole = await _customerService.GetCustomerRoleBySystemNameAsync("Install");
		var installUsers = _customerService.GetAllCustomersAsync().Where(_ => _.Active && !_.Deleted).Where(_ => _.CustomerRoles.Contains(installRole).Equals(true)).ToList();

		var parameters = new Dictionary<string, string> { { "Order_no", elevMaintenanceContract.Order_no } };
		foreach (var user in installUsers)
		{
			parameters["UserName"] = user.Username;
			await _notificationService.SendNotificationAsync(FenriNiaMessageTemplateDefaults.NotifyMaintenanceGroupThatCustomerSignMaintenanceContractTemplateSystemName, await _localizationService.GetLanguageIdByCultureNameAsync("Ar-sa"), NotificationSystemEvents.NotifyMaintenanceGroupThatCustomerSignMaintenanceContract, parameters);
		}
	}
	protected virtual async Task SendNotifyCustomerThatOwnerSignMaintenanceContractAsync(elev_maintenance_contract elevMaintenanceContract)
	{
		var customer = await _customerService.GetCustomerByIdAsync((await _abstractBookingService.GetMaintenanceContractAsync(elevMaintenanceContract.Id)).customer_id);

		var parameters = new Dictionary<string, string> { { "Registeration_Number", elevMaintenanceContract.ApprovalNo } };
		parameters.Add("UserName",customer.Username);
		await _notificationService.SendNotificationAsync(FenriNiaMessageTemplateDefaults.NotifyOwnerGroupThatCustomerSignMaintenanceContractTemplateSystemName, await _localizationService.GetLanguageIdByCultureNameAsync("Ar-sa"), NotificationSystemEvents.NotifyOwnerGroupThatCustomerSignMaintenanceContract, parameters);
	}
	#endregion
	#endregion

	#region Elev Maintenance Contract Conditions
	[HttpPost]
	
	public virtual async Task<IActionResult> ElevMaintenanceContractConditions(ElevMaintenanceContractConditionSearchModel searchModel)
	{
		if (!await _abstractPermissionService.AuthorizeAsync(CapplicationSSPermissions.ManageAppSubscriberSalesPermissionProvider.ManageMaintenanceContract))
			return await AccessDeniedDataTablesJson();

		//try to get a maintenance contract with the specified id
		var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(searchModel.elev_maintenance_contract_id)
			?? throw new ArgumentException("No maintenance contract found with the specified id");

		//prepare model
		var model = await _elevMaintenanceContractModelFactory.PrepareElevMaintenanceContractConditionListModelAsync(searchModel, elevMaintenanceContract);

		return Json(model);

	}
	//create
	public virtual async Task<IActionResult> ElevMaintenanceContractConditionCreatePopup(int elevMaintenanceContractId)
	{
		if (!await _abstractPermissionService.AuthorizeAsync(CapplicationSSPermissions.ManageAppSubscriberSalesPermissionProvider.ManageMaintenanceContract))
			return AccessDeniedView();

		var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(elevMaintenanceContractId)
			?? throw new ArgumentException("No maintenance contract found with the specified id");

		//prepare model
		var model = await _elevMaintenanceContractModelFactory.PrepareElevMaintenanceContractConditionModelAsync(new ElevMaintenanceContractConditionModel(), elevMaintenanceContract, null);

		return View("~/Plugins/FenriNia.Eevator/Views/ElevMaintenanceContract/ElevMaintenanceContractConditionCreatePopup.cshtml", model);
	}

	[HttpPost]
	
	public virtual async Task<IActionResult> ElevMaintenanceContractConditionCreatePopup(ElevMaintenanceContractConditionModel model)
	{
		if (!await _abstractPermissionService.AuthorizeAsync(CapplicationSSPermissions.ManageAppSubscriberSalesPermissionProvider.ManageMaintenanceContract))
			return AccessDeniedView();

		//try to get a maintenance contract with the specified id
		var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(model.elev_maintenance_contract_id);
		//check maintenance contract exists
		if (elevMaintenanceContract is null || !elevMaintenanceContract.Active)
			return new NullJsonResult();

		if (!ModelState.IsValid)
		{
			//prepare model
			model = await _elevMaintenanceContractModelFactory.PrepareElevMaintenanceContractConditionModelAsync(model, elevMaintenanceContract, null);

			return View("~/Plugins/FenriNia.Eevator/Views/ElevMaintenanceContract/ElevMaintenanceContractConditionCreatePopup.cshtml", model);
		}

		//fill entity from model
		var elevMaintenanceCardVisit = model.ToEntity<elev_maintenance_contract_condition>();
		elevMaintenanceCardVisit.Active = true;
		await _elevMaintenanceCardVisitService.InsertAsync(elevMaintenanceCardVisit);

		//activity log
		await _customerActivityService.InsertActivityAsync("AddNewelev_maintenance_contract_condition", string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewelev_maintenance_contract_condition"), elevMaintenanceCardVisit.card_no), elevMaintenanceCardVisit);

		return Json(new { Result = true });

	}

	public virtual async Task<IActionResult> ElevMaintenanceContractConditionEditPopup(int id)
	{
		if (!await _abstractPermissionService.AuthorizeAsync(CapplicationSSPermissions.ManageAppSubscriberSalesPermissionProvider.ManageMaintenanceContract))
			return AccessDeniedView();

		var elevMaintenanceCardVisit = await _elevMaintenanceCardVisitService.GetelevMaintenanceCardVisitByIdAsync(id);

		if (elevMaintenanceCardVisit == null)
			return new NullJsonResult();

		var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(elevMaintenanceCardVisit.elev_maintenance_contract_id)
			?? throw new ArgumentException("No maintenance contract found with the specified id");

		//prepare model
		var model = await _elevMaintenanceContractModelFactory.PrepareElevMaintenanceContractConditionModelAsync(null, elevMaintenanceContract, elevMaintenanceCardVisit);

		return View("~/Plugins/FenriNia.Eevator/Views/ElevMaintenanceContract/ElevMaintenanceContractConditionCreatePopup.cshtml", model);
	}

	[HttpPost]
	
	public virtual async Task<IActionResult> ElevMaintenanceContractConditionEditPopup(ElevMaintenanceContractConditionModel model)
	{
		try
		{
			if (!await _abstractPermissionService.AuthorizeAsync(CapplicationSSPermissions.ManageAppSubscriberSalesPermissionProvider.ManageMaintenanceContract))
				return AccessDeniedView();

			//try to get a maintenance contract condition with the specified id
			var elevMaintenanceCardVisit = await _elevMaintenanceCardVisitService.GetelevMaintenanceCardVisitByIdAsync(model.Id);
			if (elevMaintenanceCardVisit == null)
				return new NullJsonResult();

			//try to get a maintenance contract with the specified id
			var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(model.elev_maintenance_contract_id);
			//check maintenance contract exists
			if (elevMaintenanceContract is null || !elevMaintenanceContract.Active)
				return new NullJsonResult();

			if (!ModelState.IsValid)
			{
				//prepare model
				model = await _elevMaintenanceContractModelFactory.PrepareElevMaintenanceContractConditionModelAsync(model, elevMaintenanceContract, elevMaintenanceCardVisit);

				return View("~/Plugins/FenriNia.Eevator/Views/ElevMaintenanceContract/ElevMaintenanceContractConditionCreatePopup.cshtml", model);
			}

			//fill entity from model
			elevMaintenanceCardVisit = model.ToEntity(elevMaintenanceCardVisit);
			await _elevMaintenanceCardVisitService.UpdateAsync(elevMaintenanceCardVisit);

			//activity log
			await _customerActivityService.InsertActivityAsync("Updateelev_maintenance_contract_condition", string.Format(await _localizationService.GetResourceAsync("ActivityLog.Updateelev_maintenance_contract_condition"), elevMaintenanceCardVisit.card_no), elevMaintenanceCardVisit);
			return Json(new { Result = true });

		}
		catch (Exception ex)
		{

			return Json(new { Result = ex.Message });
		}
	}

	public virtual async Task<IActionResult> ElevMaintenanceContractConditionsEditNoPopup(int id)
	{
		if (!await _abstractPermissionService.AuthorizeAsync(CapplicationSSPermissions.ManageAppSubscriberSalesPermissionProvider.ManageMaintenanceContract))
			return AccessDeniedView();

		var elevMaintenanceCardVisit = await _elevMaintenanceCardVisitService.GetelevMaintenanceCardVisitByIdAsync(id);

		if (elevMaintenanceCardVisit == null)
			return new NullJsonResult();

		var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(elevMaintenanceCardVisit.elev_maintenance_contract_id)
			?? throw new ArgumentException("No maintenance contract found with the specified id");

		//prepare model
		var model = await _elevMaintenanceContractModelFactory.PrepareElevMaintenanceContractConditionModelAsync(null, elevMaintenanceContract, elevMaintenanceCardVisit);

		return View("~/Plugins/FenriNia.Eevator/Views/ElevMaintenanceContract/ElevMaintenanceContractConditionCreateNoPopup.cshtml", model);

	}

	[HttpPost]
	
	public virtual async Task<IActionResult> ElevMaintenanceContractConditionsEditNoPopup(ElevMaintenanceContractConditionModel model, string ReturnUrl)
	{
		try
		{
			if (!await _abstractPermissionService.AuthorizeAsync(CapplicationSSPermissions.ManageAppSubscriberSalesPermissionProvider.ManageMaintenanceContract))
				return AccessDeniedView();

			//try to get a maintenance contract condition with the specified id
			var elevMaintenanceCardVisit = await _elevMaintenanceCardVisitService.GetelevMaintenanceCardVisitByIdAsync(model.Id);
			if (elevMaintenanceCardVisit == null)
				return new NullJsonResult();

			//try to get a maintenance contract with the specified id
			var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(model.elev_maintenance_contract_id);
			//check maintenance contract exists
			if (elevMaintenanceContract is null || !elevMaintenanceContract.Active)
				return new NullJsonResult();

			if (!ModelState.IsValid)
			{
				//prepare model
				model = await _elevMaintenanceContractModelFactory.PrepareElevMaintenanceContractConditionModelAsync(model, elevMaintenanceContract, elevMaintenanceCardVisit);

				return View("~/Plugins/FenriNia.Eevator/Views/ElevMaintenanceContract/ElevMaintenanceContractConditionCreateNoPopup.cshtml", model);
			}

			//fill entity from model
			elevMaintenanceCardVisit = model.ToEntity(elevMaintenanceCardVisit);
			await _elevMaintenanceCardVisitService.UpdateAsync(elevMaintenanceCardVisit);

			//activity log
			await _customerActivityService.InsertActivityAsync("Updateelev_maintenance_contract_condition", string.Format(await _localizationService.GetResourceAsync("ActivityLog.Updateelev_maintenance_contract_condition"), elevMaintenanceCardVisit.card_no), elevMaintenanceCardVisit);
			return RedirectToLocalReturnUrl(ReturnUrl);

		}
		catch (Exception ex)
		{

			return RedirectToLocalReturnUrl(ReturnUrl);
		}
	}

	[HttpPost]
	
	public virtual async Task<IActionResult> ElevMaintenanceContractConditionDelete(int id)
	{
		if (!await _abstractPermissionService.AuthorizeAsync(CapplicationSSPermissions.ManageAppSubscriberSalesPermissionProvider.ManageMaintenanceContract))
			return AccessDeniedView();

		//try to get a maintenance contract condition with the specified id
		var elevMaintenanceContractCondition = await _elevMaintenanceCardVisitService.GetelevMaintenanceCardVisitByIdAsync(id);
		//check maintenance contract condition exists
		if (elevMaintenanceContractCondition is null || !elevMaintenanceContractCondition.Active)
			return new NullJsonResult();

		elevMaintenanceContractCondition.Active = false;
		elevMaintenanceContractCondition.Stopped_date = DateTime.Now;
		await _elevMaintenanceCardVisitService.UpdateAsync(elevMaintenanceContractCondition);

		//activity log
		await _customerActivityService.InsertActivityAsync("DeleticElevMaintenanceContractConditionializedelev_maintenance_contract_condition", string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleticElevMaintenanceContractConditionializedelev_maintenance_contract_condition"), elevMaintenanceContractCondition.card_no), elevMaintenanceContractCondition);

		return new NullJsonResult();
	}
	#endregion

	#region Elev Maintenance Contacts
	//list
	public virtual async Task<IActionResult> List()
	{
		if (!await _abstractPermissionService.AuthorizeAsync(CapplicationSSPermissions.ManageAppSubscriberSalesPermissionProvider.ManageMaintenanceContract))
			return AccessDeniedView();

		//prepare model
		var model = await _elevMaintenanceContractModelFactory.PrepareElevMaintenanceContractSearchModelAsync(new ElevMaintenanceContractSearchModel());

		return View("~/Plugins/FenriNia.Eevator/Views/ElevMaintenanceContract/List.cshtml", model);
	}

	[HttpPost]
	public virtual async Task<IActionResult> List(ElevMaintenanceContractSearchModel searchModel)
	{
		if (!await _abstractPermissionService.AuthorizeAsync(CapplicationSSPermissions.ManageAppSubscriberSalesPermissionProvider.ManageMaintenanceContract))
			return await AccessDeniedDataTablesJson();

		//prepare model
		var model = await _elevMaintenanceContractModelFactory.PrepareElevMaintenanceContractListModelAsync(searchModel);

		return Json(model);

	}

	//create

	public virtual async Task<IActionResult> Create()
	{
		if (!await _abstractPermissionService.AuthorizeAsync(CapplicationSSPermissions.ManageAppSubscriberSalesPermissionProvider.ManageMaintenanceContract))
			return AccessDeniedView();

		//prepare model
		var model = await _elevMaintenanceContractModelFactory.PrepareElevMaintenanceContractModelAsync(new ElevMaintenanceContractModel(), null);

		return View("~/Plugins/FenriNia.Eevator/Views/ElevMaintenanceContract/Create.cshtml", model);

	}

	[HttpPost]
	[ParameterBasedOnFormName("save-continue", "continueEditing")]
	[FormValueRequired("save", "save-continue")]
	public virtual async Task<IActionResult> Create(ElevMaintenanceContractModel model, bool continueEditing)
	{
		if (!await _abstractPermissionService.AuthorizeAsync(CapplicationSSPermissions.ManageAppSubscriberSalesPermissionProvider.ManageMaintenanceContract))
			return AccessDeniedView();

		try
		{
			var elevMaintenanceContract = model.ToEntity<elev_maintenance_contract>();
			if (!elevMaintenanceContract.Is_Final_Price) { elevMaintenanceContract = await _calculatePricesModelFactory.CalculatePricesAsync(elevMaintenanceContract); }

			await _elevMaintenanceContractService.InsertAsync(elevMaintenanceContract);

			//locales
			await UpdateAttributeLocalesAsync(elevMaintenanceContract, model);

			//activity log
			await _customerActivityService.InsertActivityAsync("AddNewelev_maintenance_contract", string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewelev_maintenance_contract"), elevMaintenanceContract.Order_no), elevMaintenanceContract);

			_notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Catalog.Products.Added"));

			await NotifyOwnerGroupThatCustomerSignMaintenanceContractAsync(elevMaintenanceContract);
			return continueEditing ? RedirectToAction("Edit", "ElevMaintenanceContract", new { id = elevMaintenanceContract.Id }) : RedirectToAction("List", "ElevMaintenanceContract");
		}
		catch (Exception ex)
		{
			_notificationService.ErrorNotification(ex.Message);
		}

		//prepare model
		var mode = await _elevMaintenanceContractModelFactory.PrepareElevMaintenanceContractModelAsync(new ElevMaintenanceContractModel(), null);

		return View("~/Plugins/FenriNia.Eevator/Views/ElevMaintenanceContract/Create.cshtml", mode);
	}
	public virtual async Task<IActionResult> PrintMaintenanceContract(int id)
	{

		if (!await _abstractPermissionService.AuthorizeAsync(CapplicationSSPermissions.ManageAppSubscriberSalesPermissionProvider.ManageMaintenanceContract))
			return AccessDeniedView();

		var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(id)
			?? throw new ArgumentException("No maintenance contract found with the specified id", nameof(id));


		var customer_id = (await _abstractBookingService.GetMaintenanceContractAsync(elevMaintenanceContract.Id)).customer_id;
		if (!await _customerService.IsRegisteredAsync(await _customerService.GetCustomerByIdAsync(customer_id)))
			return Json(new { success = false, message = await _localizationService.GetResourceAsync("Plugins.Erp.RallaLor.Elev.EditPageFor") });
		XtraReport rep;
		switch ((await _maintenanceModelFactory.GetAppplicationProductModelFactoryModelAsync(new maintenance_card { id = elevMaintenanceContract.elev_maintenance_card_id })).maintenance_type_id)
		{
			case 1://شامل قطع الغيار
				rep = new PrintMaintenanceContract()
				{
					Language = await _workContext.GetWorkingLanguageAsync(),
					Order_No = elevMaintenanceContract.Order_no
				};
				break;
			case 2:// المعاينة والاصلاح
				rep = new PrintMaintenanceShortTerm()
				{
					Language = await _workContext.GetWorkingLanguageAsync(),
					Order_No = elevMaintenanceContract.Order_no
				};
				break;
			case 3://عقد صيانة دورية
				rep = new PrintMaintenanceLongTerm()
				{
					Language = await _workContext.GetWorkingLanguageAsync(),
					Order_No = elevMaintenanceContract.Order_no
				};
				break;
			case 4:
				rep = new PrintPartsOnly()
				{
					Language = await _workContext.GetWorkingLanguageAsync(),
					Order_No = elevMaintenanceContract.Order_no
				};
				break;
			default:
				rep = new PrintMaintenanceContract()
				{
					Language = await _workContext.GetWorkingLanguageAsync(),
					Order_No = elevMaintenanceContract.Order_no
				};
				break;
		}
		rep.Beautify = false;
		rep.PrintingSystem.ShowPrintStatusDialog = false;
		rep.Watermark.Text = "Jalbelio";
		rep.Watermark.TextDirection = DirectionMode.ForwardDiagonal;
		rep.Watermark.Font = new System.Drawing.Font(rep.Watermark.Font.FontFamily, 60);
		rep.Watermark.ForeColor = System.Drawing.Color.FromArgb(50, 80, 80, 80);
		await rep.CreateDocumentAsync();
		var stream = new MemoryStream();
		rep.ExportToPdf(stream);
		await SaveMaintenanceContractToCustomerPageAsync(elevMaintenanceContract, id);

		return File(stream.ToArray(), MimeTypes.ApplicationPdf, "Jalbelio.pdf");
	}

	public virtual async Task<IActionResult> SendToManagerForApprove(int id)
	{
		try
		{
			var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(id)
				?? throw new ArgumentException("No maintenance contract found with the specified id", nameof(id));

			elevMaintenanceContract.Send_To_Manager_Date = DateTime.Now;
			await _elevMaintenanceContractService.UpdateAsync(elevMaintenanceContract);

			return Json(new { success = true });
		}
		catch (Exception ex)
		{

			return Json(new { success = false, message = ex.Message });
		}
	}

	//edit
	public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
	{
		if (!await _abstractPermissionService.AuthorizeAsync(CapplicationSSPermissions.ManageAppSubscriberSalesPermissionProvider.ManageMaintenanceContract))
			return AccessDeniedView();

		//try to get a maintenance contract with the specified id
		var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(id)
			?? throw new ArgumentException("No maintenance contract found with the specified id", nameof(id));

		//prepare model
		var model = await _elevMaintenanceContractModelFactory.PrepareElevMaintenanceContractModelAsync(null, elevMaintenanceContract);

		return View("~/Plugins/FenriNia.Eevator/Views/ElevMaintenanceContract/Create.cshtml", model);
	}

	[HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
	[FormValueRequired("save", "save-continue")]
	public virtual async Task<IActionResult> Edit(ElevMaintenanceContractModel model, bool continueEditing)
	{
		if (!await _abstractPermissionService.AuthorizeAsync(CapplicationSSPermissions.ManageAppSubscriberSalesPermissionProvider.ManageMaintenanceContract))
			return AccessDeniedView();

		//try to get a maintenance contract with the specified id
		var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(model.Id)
			?? throw new ArgumentException("No maintenance contract found with the specified id");

		if (!ModelState.IsValid)
		{
			//prepare model
			model = await _elevMaintenanceContractModelFactory.PrepareElevMaintenanceContractModelAsync(model, elevMaintenanceContract);

			return View("~/Plugins/FenriNia.Eevator/Views/ElevMaintenanceContract/Create.cshtml", model);
		}

		//fill entity from model
		elevMaintenanceContract = model.ToEntity(elevMaintenanceContract);

		if (!elevMaintenanceContract.Is_Final_Price) { elevMaintenanceContract = await _calculatePricesModelFactory.CalculatePricesAsync(elevMaintenanceContract); }

		await _elevMaintenanceContractService.UpdateAsync(elevMaintenanceContract);

		//locales
		await UpdateAttributeLocalesAsync(elevMaintenanceContract, model);

		//activity log
		await _customerActivityService.InsertActivityAsync("Updateelev_maintenance_contract", string.Format(await _localizationService.GetResourceAsync("ActivityLog.Updateelev_maintenance_contract"), elevMaintenanceContract.Order_no), elevMaintenanceContract);

		_notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Catalog.Products.Updated"));

		return continueEditing ? RedirectToAction("Edit", "ElevMaintenanceContract", new { id = elevMaintenanceContract.Id }) : RedirectToAction("List", "ElevMaintenanceContract");

	}


	public virtual async Task<IActionResult> EditForCustomer(int id, bool showtour = false)
	{
		if (!await _abstractPermissionService.AuthorizeAsync(CapplicationSSPermissions.ManageAppSubscriberSalesPermissionProvider.ManageMaintenanceContract))
			return AccessDeniedView();

		//try to get a maintenance contract with the specified id
		var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(id)
			?? throw new ArgumentException("No maintenance contract found with the specified id", nameof(id));

		//prepare model
		var model = await _elevMaintenanceContractModelFactory.PrepareElevMaintenanceContractModelAsync(null, elevMaintenanceContract);
		model.if_sign_owner_disabled = !model.if_sign_owner_disabled;

		return View("~/Plugins/FenriNia.Eevator/Views/ElevMaintenanceContract/EditContractForCustomer.cshtml", model);
	}

	[HttpPost]
	public virtual async Task<IActionResult> EditForCustomer(ElevMaintenanceContractModel model, IFormCollection form, string ReturnUrl)
	{
		if (!await _abstractPermissionService.AuthorizeAsync(CapplicationSSPermissions.ManageAppSubscriberSalesPermissionProvider.ManageMaintenanceContract))
			return AccessDeniedView();

		//try to get a maintenance contract with the specified id
		var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(model.Id)
			?? throw new ArgumentException("No maintenance contract found with the specified id");

		if (!ModelState.IsValid)
		{
			//prepare model
			model = await _elevMaintenanceContractModelFactory.PrepareElevMaintenanceContractModelAsync(model, elevMaintenanceContract);

			return View("~/Plugins/FenriNia.Eevator/Views/ElevMaintenanceContract/EditContractForCustomer.cshtml", model);
		}

		//fill entity from model
		elevMaintenanceContract = model.ToEntity(elevMaintenanceContract);
		elevMaintenanceContract.if_sign_owner_disabled = !model.if_sign_owner_disabled;
		elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(model.Id);

		await _elevMaintenanceContractService.UpdateAsync(elevMaintenanceContract);

		//locales
		await UpdateAttributeLocalesAsync(elevMaintenanceContract, model);

		if (model.if_sign_owner_disabled)
		{
			await NotifyOwnerGroupThatCustomerSignMaintenanceContractAsync(elevMaintenanceContract);
		}
		else
		{
			await SendNotifyCustomerThatOwnerSignMaintenanceContractAsync(elevMaintenanceContract);
		}

		//activity log
		await _customerActivityService.InsertActivityAsync("Updateelev_maintenance_contract", string.Format(await _localizationService.GetResourceAsync("ActivityLog.Updateelev_maintenance_contract"), elevMaintenanceContract.Order_no), elevMaintenanceContract);
		return RedirectToLocalReturnUrl(ReturnUrl);

	}
	//delete

	[HttpPost]
	public virtual async Task<IActionResult> Delete(int id)
	{
		if (!await _abstractPermissionService.AuthorizeAsync(CapplicationSSPermissions.ManageAppSubscriberSalesPermissionProvider.ManageMaintenanceContract))
			return AccessDeniedView();

		//try to get a maintenance contract with the specified id
		var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(id);
		if (elevMaintenanceContract is null)
			return new NullJsonResult();

		elevMaintenanceContract.Active = false;
		elevMaintenanceContract.Stopped_by = (await _workContext.GetCurrentCustomerAsync()).Id;
		elevMaintenanceContract.stopped_date = DateTime.Now;
		await _elevMaintenanceContractService.UpdateAsync(elevMaintenanceContract);

		//activity log
		await _customerActivityService.InsertActivityAsync("Deleteelev_maintenance_contract", string.Format(await _localizationService.GetResourceAsync("ActivityLog.Deleteelev_maintenance_contract"), elevMaintenanceContract.Order_no), await _workContext.GetCurrentCustomerAsync());

		_notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Catalog.Products.Deleted"));

		return new NullJsonResult();
	}



	#endregion
}
