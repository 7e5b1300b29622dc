/*
 * Admin MVC controller for elevator maintenance contracts and the condition rows attached to each
 * contract. Most actions first check the ManageMaintenance permission. GET actions load an entity
 * through the contract service and have the model factory build a view model for a plugin Razor
 * view. POST actions check ModelState, map the posted model onto the entity with ToEntity, save
 * it, store the localized titles and write an activity-log entry; they then redirect, re-render or
 * return JSON. Grid endpoints answer DataTables requests with JSON. The print action picks a
 * DevExpress report by maintenance type and streams it as a PDF, and the notification helpers send
 * one templated message to each active member of a customer role.
 */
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
using Nop.Plugin.FenriNia.Eevator.Reports.Maintenance;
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
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Services.Configuration;
using Nop.Services.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Controllers;

public partial class ElevMaintenanceContractController : BaseAdminController
{
	#region Fields

	/// <summary>
	/// Every permission check in this controller goes through this service, always against
	/// SupportRequestsPermissionProvider.ManageMaintenance.
	/// </summary>
	private readonly IPermissionService _abstractPermissionService;
	private readonly ICustomerActivityService _customerActivityService;
	private readonly ICustomerService _customerService;
	/// <summary>
	/// Declared with the same interface as _elevMaintenanceContractService. The condition actions
	/// make their get, insert, update and delete calls through this field, while the contract
	/// actions use the other one.
	/// </summary>
	private readonly IElevMaintenanceContractService _elevMaintenanceCardVisitService;
	/// <summary>
	/// Builds every search, list and edit model that the views and grids receive. A null model
	/// argument makes it build the model from the entity, and a null entity makes it build a blank
	/// one.
	/// </summary>
	private readonly IElevMaintenanceContractModelFactory _elevMaintenanceContractModelFactory;
	private readonly IElevMaintenanceContractService _elevMaintenanceContractService;
	private readonly IGenericAttributeService _genericAttributeService;
	private readonly ILocalizationService _localizationService;
	private readonly ILocalizedEntityService _localizedEntityService;
	/// <summary>
	/// Sends a named message template to a single customer, with a string-to-string dictionary of
	/// token values.
	/// </summary>
	private readonly IMaintenanceMessageService _maintenanceMessageService;
	private readonly INotificationService _notificationService;
	/// <summary>
	/// Read only in the POST Create action, where it loads EevatorSettings to decide how new
	/// contracts are numbered.
	/// </summary>
	private readonly ISettingService _settingService;
	/// <summary>
	/// Supplies the working language given to the printed reports, and the current customer that
	/// the contract-delete activity entry is attached to.
	/// </summary>
	private readonly IWorkContext _workContext;

	#endregion

	#region Ctor

	/// <summary>
	/// Every dependency is resolved by the DI container. Two parameters share the
	/// IElevMaintenanceContractService type and are stored in separate fields.
	/// </summary>
	public ElevMaintenanceContractController(IPermissionService abstractPermissionService,
		ICustomerActivityService customerActivityService,
		ICustomerService customerService,
		IElevMaintenanceContractService elevMaintenanceCardVisitService,
		IElevMaintenanceContractModelFactory elevMaintenanceContractModelFactory,
		IElevMaintenanceContractService elevMaintenanceContractService,
		IGenericAttributeService genericAttributeService,
		ILocalizationService localizationService,
		ILocalizedEntityService localizedEntityService,
		IMaintenanceMessageService maintenanceMessageService,
		INotificationService notificationService,
		ISettingService settingService,
		IWorkContext workContext)
	{
		_abstractPermissionService = abstractPermissionService;
		_customerActivityService = customerActivityService;
		_customerService = customerService;
		_elevMaintenanceCardVisitService = elevMaintenanceCardVisitService;
		_elevMaintenanceContractModelFactory = elevMaintenanceContractModelFactory;
		_elevMaintenanceContractService = elevMaintenanceContractService;
		_genericAttributeService = genericAttributeService;
		_localizationService = localizationService;
		_localizedEntityService = localizedEntityService;
		_maintenanceMessageService = maintenanceMessageService;
		_notificationService = notificationService;
		_settingService = settingService;
		_workContext = workContext;
	}

	#endregion

	#region Utilities
	/// <summary>
	/// Saves one localized Title value for the contract for each language entry in model.Locales;
	/// an empty Locales list saves nothing. The localized values are keyed by the entity's Id, so
	/// callers run this after the insert or update.
	/// </summary>
	protected virtual async Task UpdateAttributeLocalesAsync(elev_maintenance_contract elevMaintenanceContract, ElevMaintenanceContractModel model)
	{
		foreach (var localized in model.Locales)
		{
			//form fields
			await _localizedEntityService.SaveLocalizedValueAsync(elevMaintenanceContract,
				x => x.Title, localized.Title, localized.LanguageId);
		}
	}
	/// <summary>
	/// Does the same as UpdateAttributeLocalesAsync for a condition row, saving its Condition text
	/// once per language entry in model.Locales.
	/// </summary>
	protected virtual async Task UpdateLocalesAsync(elev_maintenance_contract_condition elevMaintenanceCardVisit, ElevMaintenanceContractConditionModel model)
	{
		foreach (var localized in model.Locales)
		{
			//form fields
			await _localizedEntityService.SaveLocalizedValueAsync(elevMaintenanceCardVisit,
				x => x.Condition, localized.Condition, localized.LanguageId);
		}
	}
	/// <summary>
	/// Records on the contract's customer which maintenance contract their page offers for signing.
	/// </summary>
	protected virtual async Task SaveMaintenanceContractToCustomerPageAsync(elev_maintenance_contract elevMaintenanceContract, int id)
	{
		// The customer is looked up from the contract's CustomerId. The id argument is stored
		// under the generic attribute key "MaintenanceContractToSignId", so each customer holds a
		// single value under that key, set by the latest print.
		var customer = await _customerService.GetCustomerByIdAsync(elevMaintenanceContract.CustomerId);
		await _genericAttributeService.SaveAttributeAsync(customer, "MaintenanceContractToSignId", id);
	}
	/// <summary>
	/// Url.IsLocalUrl accepts only app-relative paths, so a null, empty or absolute URL to another
	/// host falls back to the contract List page. For example,
	/// "/Admin/ElevMaintenanceContract/Edit/5" is followed, but an absolute URL pointing elsewhere
	/// is not.
	/// </summary>
	private IActionResult RedirectToLocalReturnUrl(string returnUrl)
	{
		return Url.IsLocalUrl(returnUrl) ? Redirect(returnUrl) : RedirectToAction("List", "ElevMaintenanceContract");
	}
	#region NetificationWorkflow
	/// <summary>
	/// Sends the owner-group template to every active, non-deleted member of the owner role, with
	/// the contract number as "Order_no". The role is looked up by system name and its Id is read
	/// directly, so the role must exist.
	/// </summary>
	protected virtual async Task NotifyOwnerGroupThatCustomerSignMaintenanceContractAsync(elev_maintenance_contract elevMaintenanceContract)
	{
		var ownerRole = await _customerService.GetCustomerRoleBySystemNameAsync(EevatorDefaults.OwnerRoleName);
		// Members are fetched by role id, then inactive or deleted accounts are filtered out in
		// memory. A role with no remaining members sends nothing.
		var ownerUsers = (await _customerService.GetAllCustomersAsync(customerRoleIds: new[] { ownerRole.Id })).Where(_ => _.Active && !_.Deleted).ToList();

		var parameters = new Dictionary<string, string> { { "Order_no", elevMaintenanceContract.MaintenanceContractNum } };
		foreach (var user in ownerUsers)
		{
			// One dictionary is reused for every recipient. The indexer overwrites "UserName" on
			// each pass, where Add would throw on the second user because the key already exists.
			parameters["UserName"] = user.Username;
			await _maintenanceMessageService.SendToCustomerAsync(EevatorDefaults.NOTIFY_OWNER_GROUP_THAT_CUSTOMER_SIGN_MAINTENANCE_CONTRACT_MESSAGE_TEMPLATE, user, parameters);
		}
	}
	/// <summary>
	/// Same loop as the owner notification, but for members of the contracts role. It sends the
	/// template constant that is also used by the maintenance-group sender below.
	/// </summary>
	protected virtual async Task SendNotifyContractGroupThatCustomerSignMaintenanceContractAsync(elev_maintenance_contract elevMaintenanceContract)
	{
		var contractRole = await _customerService.GetCustomerRoleBySystemNameAsync(EevatorDefaults.ContractsRoleName);
		var contractUsers = (await _customerService.GetAllCustomersAsync(customerRoleIds: new[] { contractRole.Id })).Where(_ => _.Active && !_.Deleted).ToList();

		var parameters = new Dictionary<string, string> { { "Order_no", elevMaintenanceContract.MaintenanceContractNum } };
		foreach (var user in contractUsers)
		{
			parameters["UserName"] = user.Username;
			await _maintenanceMessageService.SendToCustomerAsync(EevatorDefaults.NOTIFY_MAINTENANCEGROUP_THAT_CUSTOMER_SIGN_MAINTENANCE_CONTRACT_TEMPLATE, user, parameters);
		}
	}
	/// <summary>
	/// Same pattern again for the maintenance role, with the same message template as the
	/// contracts-group sender. The local names say install, but the role looked up is
	/// MaintenanceRoleName.
	/// </summary>
	protected virtual async Task SendNotifyMaintenanceGroupThatCustomerSignMaintenanceContractAsync(elev_maintenance_contract elevMaintenanceContract)
	{
		var installRole = await _customerService.GetCustomerRoleBySystemNameAsync(EevatorDefaults.MaintenanceRoleName);
		var installUsers = (await _customerService.GetAllCustomersAsync(customerRoleIds: new[] { installRole.Id })).Where(_ => _.Active && !_.Deleted).ToList();

		var parameters = new Dictionary<string, string> { { "Order_no", elevMaintenanceContract.MaintenanceContractNum } };
		foreach (var user in installUsers)
		{
			parameters["UserName"] = user.Username;
			await _maintenanceMessageService.SendToCustomerAsync(EevatorDefaults.NOTIFY_MAINTENANCEGROUP_THAT_CUSTOMER_SIGN_MAINTENANCE_CONTRACT_TEMPLATE, user, parameters);
		}
	}
	/// <summary>
	/// Notifies only the contract's own customer, so Add is enough for "UserName". The contract
	/// number is passed under the key "Registeration_Number" instead of "Order_no", and the
	/// customer record must exist because Username is read from it.
	/// </summary>
	protected virtual async Task SendNotifyCustomerThatOwnerSignMaintenanceContractAsync(elev_maintenance_contract elevMaintenanceContract)
	{
		var customer = await _customerService.GetCustomerByIdAsync(elevMaintenanceContract.CustomerId);

		var parameters = new Dictionary<string, string> { { "Registeration_Number", elevMaintenanceContract.MaintenanceContractNum } };
		parameters.Add("UserName",customer.Username);
		await _maintenanceMessageService.SendToCustomerAsync(EevatorDefaults.NOTIFY_CUSTOMER_THAT_OWNER_SIGN_MAINTENANCE_CONTRACT_MESSAGE_TEMPLATE, customer, parameters);
	}
	#endregion
	#endregion

	#region Elev Maintenance Contract Conditions
	/// <summary>
	/// DataTables endpoint for the condition grid of one contract. A failed permission check
	/// returns AccessDeniedDataTablesJson, so the grid still receives JSON. An unknown contract id
	/// throws an ArgumentException instead of returning an empty list.
	/// </summary>
	[HttpPost]
	
	public virtual async Task<IActionResult> ElevMaintenanceContractConditions(ElevMaintenanceContractConditionSearchModel searchModel)
	{
		if (!await _abstractPermissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
			return await AccessDeniedDataTablesJson();

		//try to get a maintenance contract with the specified id
		var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(searchModel.ElevMaintenanceContractId)
			?? throw new ArgumentException("No maintenance contract found with the specified id");

		//prepare model
		var model = await _elevMaintenanceContractModelFactory.PrepareElevMaintenanceContractConditionListModelAsync(searchModel, elevMaintenanceContract);

		return Json(model);

	}
	//create
	public virtual async Task<IActionResult> ElevMaintenanceContractConditionCreatePopup(int elevMaintenanceContractId)
	{
		// GET of the create popup. The factory gets a fresh model, the parent contract and null
		// for the condition, which yields a blank condition form bound to that contract.
		if (!await _abstractPermissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
			return AccessDeniedView();

		var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(elevMaintenanceContractId)
			?? throw new ArgumentException("No maintenance contract found with the specified id");

		//prepare model
		var model = await _elevMaintenanceContractModelFactory.PrepareElevMaintenanceContractConditionModelAsync(new ElevMaintenanceContractConditionModel(), elevMaintenanceContract, null);

		return View("~/Plugins/FenriNia.Eevator/Views/ElevMaintenanceContract/ElevMaintenanceContractConditionCreatePopup.cshtml", model);
	}

	/// <summary>
	/// The POST version returns NullJsonResult when the parent contract is missing, where the GET
	/// throws. An invalid model is prepared again with the posted values so the popup shows the
	/// user's input and the validation errors.
	/// </summary>
	[HttpPost]
	
	public virtual async Task<IActionResult> ElevMaintenanceContractConditionCreatePopup(ElevMaintenanceContractConditionModel model)
	{
		if (!await _abstractPermissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
			return AccessDeniedView();

		//try to get a maintenance contract with the specified id
		var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(model.ElevMaintenanceContractId);
		//check maintenance contract exists
		if (elevMaintenanceContract is null)
			return new NullJsonResult();

		if (!ModelState.IsValid)
		{
			//prepare model
			model = await _elevMaintenanceContractModelFactory.PrepareElevMaintenanceContractConditionModelAsync(model, elevMaintenanceContract, null);

			return View("~/Plugins/FenriNia.Eevator/Views/ElevMaintenanceContract/ElevMaintenanceContractConditionCreatePopup.cshtml", model);
		}

		//fill entity from model
		var elevMaintenanceCardVisit = model.ToEntity<elev_maintenance_contract_condition>();
		// The insert comes before the activity log because the log message is formatted with the
		// new row's Id, which is only set by the insert.
		await _elevMaintenanceCardVisitService.InsertElevMaintenanceContractConditionsAsync(elevMaintenanceCardVisit);

		//activity log
		await _customerActivityService.InsertActivityAsync("AddNewelev_maintenance_contract_condition", string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewelev_maintenance_contract_condition"), elevMaintenanceCardVisit.Id), elevMaintenanceCardVisit);

		return Json(new { Result = true });

	}

	/// <summary>
	/// GET of the edit popup. Passing a null model makes the factory fill the form from the stored
	/// condition. It reuses the create popup view, so one view serves both cases.
	/// </summary>
	public virtual async Task<IActionResult> ElevMaintenanceContractConditionEditPopup(int id)
	{
		if (!await _abstractPermissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
			return AccessDeniedView();

		var elevMaintenanceCardVisit = await _elevMaintenanceCardVisitService.GetElevMaintenanceContractConditionsByIdAsync(id);

		if (elevMaintenanceCardVisit == null)
			return new NullJsonResult();

		var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(elevMaintenanceCardVisit.ElevMaintenanceContractId)
			?? throw new ArgumentException("No maintenance contract found with the specified id");

		//prepare model
		var model = await _elevMaintenanceContractModelFactory.PrepareElevMaintenanceContractConditionModelAsync(null, elevMaintenanceContract, elevMaintenanceCardVisit);

		return View("~/Plugins/FenriNia.Eevator/Views/ElevMaintenanceContract/ElevMaintenanceContractConditionCreatePopup.cshtml", model);
	}

	[HttpPost]
	
	public virtual async Task<IActionResult> ElevMaintenanceContractConditionEditPopup(ElevMaintenanceContractConditionModel model)
	{
		// Everything, including the permission check, runs inside the try. Any exception becomes
		// JSON whose Result holds the exception message, so Result is either true or a string.
		try
		{
			if (!await _abstractPermissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
				return AccessDeniedView();

			//try to get a maintenance contract condition with the specified id
			var elevMaintenanceCardVisit = await _elevMaintenanceCardVisitService.GetElevMaintenanceContractConditionsByIdAsync(model.Id);
			// The condition is looked up by model.Id, but the parent contract comes from the
			// posted ElevMaintenanceContractId, not from the condition's stored value.
			if (elevMaintenanceCardVisit == null)
				return new NullJsonResult();

			//try to get a maintenance contract with the specified id
			var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(model.ElevMaintenanceContractId);
			//check maintenance contract exists
			if (elevMaintenanceContract is null)
				return new NullJsonResult();

			if (!ModelState.IsValid)
			{
				//prepare model
				model = await _elevMaintenanceContractModelFactory.PrepareElevMaintenanceContractConditionModelAsync(model, elevMaintenanceContract, elevMaintenanceCardVisit);

				return View("~/Plugins/FenriNia.Eevator/Views/ElevMaintenanceContract/ElevMaintenanceContractConditionCreatePopup.cshtml", model);
			}

			//fill entity from model
			elevMaintenanceCardVisit = model.ToEntity(elevMaintenanceCardVisit);
			// ToEntity(existing) copies the posted values onto the loaded entity, which keeps its
			// identity, and that same instance is then updated.
			await _elevMaintenanceCardVisitService.UpdateElevMaintenanceContractConditionsAsync(elevMaintenanceCardVisit);

			//activity log
			await _customerActivityService.InsertActivityAsync("Updateelev_maintenance_contract_condition", string.Format(await _localizationService.GetResourceAsync("ActivityLog.Updateelev_maintenance_contract_condition"), elevMaintenanceCardVisit.Id), elevMaintenanceCardVisit);
			return Json(new { Result = true });

		}
		catch (Exception ex)
		{

			return Json(new { Result = ex.Message });
		}
	}

	/// <summary>
	/// Same as the edit popup GET, but it renders the full-page NoPopup view, whose POST redirects
	/// instead of returning JSON.
	/// </summary>
	public virtual async Task<IActionResult> ElevMaintenanceContractConditionsEditNoPopup(int id)
	{
		if (!await _abstractPermissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
			return AccessDeniedView();

		var elevMaintenanceCardVisit = await _elevMaintenanceCardVisitService.GetElevMaintenanceContractConditionsByIdAsync(id);

		if (elevMaintenanceCardVisit == null)
			return new NullJsonResult();

		var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(elevMaintenanceCardVisit.ElevMaintenanceContractId)
			?? throw new ArgumentException("No maintenance contract found with the specified id");

		//prepare model
		var model = await _elevMaintenanceContractModelFactory.PrepareElevMaintenanceContractConditionModelAsync(null, elevMaintenanceContract, elevMaintenanceCardVisit);

		return View("~/Plugins/FenriNia.Eevator/Views/ElevMaintenanceContract/ElevMaintenanceContractConditionCreateNoPopup.cshtml", model);

	}

	[HttpPost]
	
	public virtual async Task<IActionResult> ElevMaintenanceContractConditionsEditNoPopup(ElevMaintenanceContractConditionModel model, string ReturnUrl)
	{
		// On success and on any exception the action redirects through RedirectToLocalReturnUrl in
		// the same way. A failure sets no notification and returns no message.
		try
		{
			if (!await _abstractPermissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
				return AccessDeniedView();

			//try to get a maintenance contract condition with the specified id
			var elevMaintenanceCardVisit = await _elevMaintenanceCardVisitService.GetElevMaintenanceContractConditionsByIdAsync(model.Id);
			// A missing condition or contract returns NullJsonResult even though this action
			// otherwise answers with redirects.
			if (elevMaintenanceCardVisit == null)
				return new NullJsonResult();

			//try to get a maintenance contract with the specified id
			var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(model.ElevMaintenanceContractId);
			//check maintenance contract exists
			if (elevMaintenanceContract is null)
				return new NullJsonResult();

			if (!ModelState.IsValid)
			{
				//prepare model
				model = await _elevMaintenanceContractModelFactory.PrepareElevMaintenanceContractConditionModelAsync(model, elevMaintenanceContract, elevMaintenanceCardVisit);

				return View("~/Plugins/FenriNia.Eevator/Views/ElevMaintenanceContract/ElevMaintenanceContractConditionCreateNoPopup.cshtml", model);
			}

			//fill entity from model
			elevMaintenanceCardVisit = model.ToEntity(elevMaintenanceCardVisit);
			await _elevMaintenanceCardVisitService.UpdateElevMaintenanceContractConditionsAsync(elevMaintenanceCardVisit);

			//activity log
			await _customerActivityService.InsertActivityAsync("Updateelev_maintenance_contract_condition", string.Format(await _localizationService.GetResourceAsync("ActivityLog.Updateelev_maintenance_contract_condition"), elevMaintenanceCardVisit.Id), elevMaintenanceCardVisit);
			return RedirectToLocalReturnUrl(ReturnUrl);

		}
		catch (Exception ex)
		{

			return RedirectToLocalReturnUrl(ReturnUrl);
		}
	}

	/// <summary>
	/// Returns NullJsonResult both when the condition is not found and after a successful delete,
	/// so the caller cannot tell the two apart from the response.
	/// </summary>
	[HttpPost]
	
	public virtual async Task<IActionResult> ElevMaintenanceContractConditionDelete(int id)
	{
		if (!await _abstractPermissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
			return AccessDeniedView();

		//try to get a maintenance contract condition with the specified id
		var elevMaintenanceContractCondition = await _elevMaintenanceCardVisitService.GetElevMaintenanceContractConditionsByIdAsync(id);
		//check maintenance contract condition exists
		if (elevMaintenanceContractCondition is null)
			return new NullJsonResult();

		// The deleted object stays in memory, so its Id can still be read for the activity log
		// that follows.
		await _elevMaintenanceCardVisitService.DeleteElevMaintenanceContractConditionsAsync(elevMaintenanceContractCondition);

		//activity log
		await _customerActivityService.InsertActivityAsync("Deleteelev_maintenance_contract_condition", string.Format(await _localizationService.GetResourceAsync("ActivityLog.Deleteelev_maintenance_contract_condition"), elevMaintenanceContractCondition.Id), elevMaintenanceContractCondition);

		return new NullJsonResult();
	}
	#endregion

	#region Elev Maintenance Contacts
	//list
	public virtual async Task<IActionResult> List()
	{
		// GET of the contract list page. A fresh search model is handed to the factory, which
		// fills in the page's default search values.
		if (!await _abstractPermissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
			return AccessDeniedView();

		//prepare model
		var model = await _elevMaintenanceContractModelFactory.PrepareElevMaintenanceContractSearchModelAsync(new ElevMaintenanceContractSearchModel());

		return View("~/Plugins/FenriNia.Eevator/Views/ElevMaintenanceContract/List.cshtml", model);
	}

	[HttpPost]
	public virtual async Task<IActionResult> List(ElevMaintenanceContractSearchModel searchModel)
	{
		// DataTables endpoint for the contract grid. The factory turns the posted paging and
		// filter values into a list model that is returned as JSON.
		if (!await _abstractPermissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
			return await AccessDeniedDataTablesJson();

		//prepare model
		var model = await _elevMaintenanceContractModelFactory.PrepareElevMaintenanceContractListModelAsync(searchModel);

		return Json(model);

	}

	//create

	public virtual async Task<IActionResult> Create()
	{
		// GET of the create form. It uses a new model and a null entity, so the factory builds a
		// blank contract form.
		if (!await _abstractPermissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
			return AccessDeniedView();

		//prepare model
		var model = await _elevMaintenanceContractModelFactory.PrepareElevMaintenanceContractModelAsync(new ElevMaintenanceContractModel(), null);

		return View("~/Plugins/FenriNia.Eevator/Views/ElevMaintenanceContract/Create.cshtml", model);

	}

	/// <summary>
	/// ParameterBasedOnFormName sets continueEditing to true when the "save-continue" button was
	/// posted. FormValueRequired makes this overload match only when "save" or "save-continue" is
	/// in the form.
	/// </summary>
	[HttpPost]
	[ParameterBasedOnFormName("save-continue", "continueEditing")]
	[FormValueRequired("save", "save-continue")]
	public virtual async Task<IActionResult> Create(ElevMaintenanceContractModel model, bool continueEditing)
	{
		if (!await _abstractPermissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
			return AccessDeniedView();

		// Mapping, numbering, insert, locales, the activity log and the owner notification all run
		// in this try. Any exception becomes an error notification, and a blank create form is
		// rendered without the posted values.
		try
		{
			var elevMaintenanceContract = model.ToEntity<elev_maintenance_contract>();
			//number the contract as the plugin settings say
			var eevatorSettings = await _settingService.LoadSettingAsync<EevatorSettings>();
			// With automatic numbering on, the service generates the number from
			// MaintenanceContractStartNumber and replaces any number the form posted. With it off,
			// the posted MaintenanceContractNum is kept as entered.
			if (eevatorSettings.MaintenanceContractAutomaticNumbering) { elevMaintenanceContract.MaintenanceContractNum = await _elevMaintenanceContractService.GenerateMaintenanceContractNumberAsync(eevatorSettings.MaintenanceContractStartNumber); }
			// The creation time is always set on the server, in UTC, whatever the form contained.
			elevMaintenanceContract.CreatedOnUtc = DateTime.UtcNow;

			// Inserting first assigns the Id that the localized Title values and the Edit redirect
			// depend on.
			await _elevMaintenanceContractService.InsertElevMaintenanceContractAsync(elevMaintenanceContract);

			//locales
			await UpdateAttributeLocalesAsync(elevMaintenanceContract, model);

			//activity log
			await _customerActivityService.InsertActivityAsync("AddNewelev_maintenance_contract", string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewelev_maintenance_contract"), elevMaintenanceContract.MaintenanceContractNum), elevMaintenanceContract);

			_notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Catalog.Products.Added"));

			// Runs after the insert has been saved. If sending fails, the contract already exists,
			// but the catch still shows the blank create form with an error.
			await NotifyOwnerGroupThatCustomerSignMaintenanceContractAsync(elevMaintenanceContract);
			// With "save-continue" the user goes to Edit for the new Id; otherwise back to the
			// list.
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
	/// <summary>
	/// Builds a PDF of the contract. It loads the contract, requires its customer to be registered,
	/// picks a report by maintenance type, renders and exports it, and records the contract on the
	/// customer before returning the file.
	/// </summary>
	public virtual async Task<IActionResult> PrintMaintenanceContract(int id)
	{

		if (!await _abstractPermissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
			return AccessDeniedView();

		var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(id)
			?? throw new ArgumentException("No maintenance contract found with the specified id", nameof(id));


		var customer_id = elevMaintenanceContract.CustomerId;
		// If the customer is not registered, JSON with success=false and a localized message is
		// returned instead of a file.
		if (!await _customerService.IsRegisteredAsync(await _customerService.GetCustomerByIdAsync(customer_id)))
			return Json(new { success = false, message = await _localizationService.GetResourceAsync("Plugins.Erp.RallaLor.Elev.EditPageFor") });
		XtraReport rep;
		// The factory supplies the maintenance type id. Values 1 to 4 each select a report class,
		// and any other value falls back to PrintMaintenanceContract, the same report as 1. Every
		// branch sets the working language and passes the contract number as Order_No.
		switch (await _elevMaintenanceContractModelFactory.GetMaintenanceTypeIdAsync(elevMaintenanceContract))
		{
			case 1://شامل قطع الغيار
				rep = new PrintMaintenanceContract()
				{
					Language = await _workContext.GetWorkingLanguageAsync(),
					Order_No = elevMaintenanceContract.MaintenanceContractNum
				};
				break;
			case 2:// المعاينة والاصلاح
				rep = new PrintMaintenanceShortTerm()
				{
					Language = await _workContext.GetWorkingLanguageAsync(),
					Order_No = elevMaintenanceContract.MaintenanceContractNum
				};
				break;
			case 3://عقد صيانة دورية
				rep = new PrintMaintenanceLongTerm()
				{
					Language = await _workContext.GetWorkingLanguageAsync(),
					Order_No = elevMaintenanceContract.MaintenanceContractNum
				};
				break;
			case 4:
				rep = new PrintPartsOnly()
				{
					Language = await _workContext.GetWorkingLanguageAsync(),
					Order_No = elevMaintenanceContract.MaintenanceContractNum
				};
				break;
			default:
				rep = new PrintMaintenanceContract()
				{
					Language = await _workContext.GetWorkingLanguageAsync(),
					Order_No = elevMaintenanceContract.MaintenanceContractNum
				};
				break;
		}
		// The report is rendered on the server, so the print-status dialog is turned off before
		// the document is created.
		rep.Beautify = false;
		rep.PrintingSystem.ShowPrintStatusDialog = false;
		// The watermark runs diagonally and keeps the current font family at size 60. Its colour
		// is grey (80,80,80) with alpha 50 of 255, about 20% opacity, so it stays behind the
		// content.
		rep.Watermark.Text = "Jalbelio";
		rep.Watermark.TextDirection = DirectionMode.ForwardDiagonal;
		rep.Watermark.Font = new System.Drawing.Font(rep.Watermark.Font.FontFamily, 60);
		rep.Watermark.ForeColor = System.Drawing.Color.FromArgb(50, 80, 80, 80);
		// CreateDocumentAsync has to finish before ExportToPdf, because the export writes the
		// pages that this call generates.
		await rep.CreateDocumentAsync();
		// MemoryStream.ToArray returns the whole buffer whatever the stream's Position is, so the
		// stream is not rewound after the export.
		var stream = new MemoryStream();
		rep.ExportToPdf(stream);
		// This runs only after the PDF was produced, so a rendering exception leaves the
		// customer's "MaintenanceContractToSignId" unchanged.
		await SaveMaintenanceContractToCustomerPageAsync(elevMaintenanceContract, id);

		return File(stream.ToArray(), MimeTypes.ApplicationPdf, "Jalbelio.pdf");
	}

	/// <summary>
	/// Loads the contract and passes it to the update call without changing any field. An unknown
	/// id raises an ArgumentException, which the catch turns into success=false with the message.
	/// </summary>
	public virtual async Task<IActionResult> SendToManagerForApprove(int id)
	{
		try
		{
			var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(id)
				?? throw new ArgumentException("No maintenance contract found with the specified id", nameof(id));

			await _elevMaintenanceContractService.UpdateElevMaintenanceContractAsync(elevMaintenanceContract);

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
		// GET of the edit form. A null model makes the factory fill the form from the stored
		// contract, and the Create view is reused for editing.
		if (!await _abstractPermissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
			return AccessDeniedView();

		//try to get a maintenance contract with the specified id
		var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(id)
			?? throw new ArgumentException("No maintenance contract found with the specified id", nameof(id));

		//prepare model
		var model = await _elevMaintenanceContractModelFactory.PrepareElevMaintenanceContractModelAsync(null, elevMaintenanceContract);

		return View("~/Plugins/FenriNia.Eevator/Views/ElevMaintenanceContract/Create.cshtml", model);
	}

	/// <summary>
	/// Same button rules as Create. An invalid model is prepared again from the posted values and
	/// the stored entity, so the user's edits and the errors are shown.
	/// </summary>
	[HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
	[FormValueRequired("save", "save-continue")]
	public virtual async Task<IActionResult> Edit(ElevMaintenanceContractModel model, bool continueEditing)
	{
		if (!await _abstractPermissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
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

		// The update happens before the locales are saved, matching the order in Create.
		await _elevMaintenanceContractService.UpdateElevMaintenanceContractAsync(elevMaintenanceContract);

		//locales
		await UpdateAttributeLocalesAsync(elevMaintenanceContract, model);

		//activity log
		await _customerActivityService.InsertActivityAsync("Updateelev_maintenance_contract", string.Format(await _localizationService.GetResourceAsync("ActivityLog.Updateelev_maintenance_contract"), elevMaintenanceContract.MaintenanceContractNum), elevMaintenanceContract);

		_notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Catalog.Products.Updated"));

		// Same redirect choice as Create: back to Edit for this contract, or to the list.
		return continueEditing ? RedirectToAction("Edit", "ElevMaintenanceContract", new { id = elevMaintenanceContract.Id }) : RedirectToAction("List", "ElevMaintenanceContract");

	}


	/// <summary>
	/// Same loading as Edit, but it renders the customer-facing contract view, with one flag
	/// changed after the factory has built the model.
	/// </summary>
	public virtual async Task<IActionResult> EditForCustomer(int id, bool showtour = false)
	{
		if (!await _abstractPermissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
			return AccessDeniedView();

		//try to get a maintenance contract with the specified id
		var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(id)
			?? throw new ArgumentException("No maintenance contract found with the specified id", nameof(id));

		//prepare model
		var model = await _elevMaintenanceContractModelFactory.PrepareElevMaintenanceContractModelAsync(null, elevMaintenanceContract);
		// The value the factory set is inverted. For example, if the factory produced true, the
		// view receives false, and the reverse.
		model.if_sign_owner_disabled = !model.if_sign_owner_disabled;

		return View("~/Plugins/FenriNia.Eevator/Views/ElevMaintenanceContract/EditContractForCustomer.cshtml", model);
	}

	/// <summary>
	/// Saves the posted changes and their locales like Edit. It then picks who to notify from the
	/// posted flag, logs the update, and redirects only to a local ReturnUrl, falling back to the
	/// list.
	/// </summary>
	[HttpPost]
	public virtual async Task<IActionResult> EditForCustomer(ElevMaintenanceContractModel model, IFormCollection form, string ReturnUrl)
	{
		if (!await _abstractPermissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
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

		await _elevMaintenanceContractService.UpdateElevMaintenanceContractAsync(elevMaintenanceContract);

		//locales
		await UpdateAttributeLocalesAsync(elevMaintenanceContract, model);

		// When the posted flag is true the owner group is notified; when it is false the
		// contract's own customer is notified.
		if (model.if_sign_owner_disabled)
		{
			await NotifyOwnerGroupThatCustomerSignMaintenanceContractAsync(elevMaintenanceContract);
		}
		else
		{
			await SendNotifyCustomerThatOwnerSignMaintenanceContractAsync(elevMaintenanceContract);
		}

		//activity log
		await _customerActivityService.InsertActivityAsync("Updateelev_maintenance_contract", string.Format(await _localizationService.GetResourceAsync("ActivityLog.Updateelev_maintenance_contract"), elevMaintenanceContract.MaintenanceContractNum), elevMaintenanceContract);
		return RedirectToLocalReturnUrl(ReturnUrl);

	}
	//delete

	[HttpPost]
	public virtual async Task<IActionResult> Delete(int id)
	{
		// Returns NullJsonResult both when the contract is missing and after a successful delete.
		// The activity entry is attached to the current customer, and the number comes from the
		// deleted in-memory object.
		if (!await _abstractPermissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
			return AccessDeniedView();

		//try to get a maintenance contract with the specified id
		var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(id);
		if (elevMaintenanceContract is null)
			return new NullJsonResult();

		await _elevMaintenanceContractService.DeleteElevMaintenanceContractAsync(elevMaintenanceContract);

		//activity log
		await _customerActivityService.InsertActivityAsync("Deleteelev_maintenance_contract", string.Format(await _localizationService.GetResourceAsync("ActivityLog.Deleteelev_maintenance_contract"), elevMaintenanceContract.MaintenanceContractNum), await _workContext.GetCurrentCustomerAsync());

		// The success notification is queued for the next rendered page, since this response body
		// is empty JSON.
		_notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Catalog.Products.Deleted"));

		return new NullJsonResult();
	}



	#endregion
}
