/*
 * Admin pages for contract records (elev_contract) and the quotes linked to them: listing,
 * creating, editing, customer-side editing, printing and deleting. Each action that touches data
 * first checks the ManageQuotesContracts permission. Posted models are mapped onto entities with
 * ToEntity and stored through the contract service, with the Title saved once per language. The
 * contract's status then drives what else happens. Status 4 closes the linked quote, the Signed
 * status and every ordinary create email the owner, contract and installation role members, and
 * status 43 emails installation members a bill request. GET pages and failed validations get their
 * view models from the contract model factory and render views from fixed plugin paths.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Media;
using Nop.Core.Domain.Messages;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services;
using Nop.Services.Common;
using Nop.Services.Configuration;
using Nop.Services.Customers;
using Nop.Services.Directory;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Media;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Services.Stores;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    /// <summary>
    /// On a failed permission check, the GET and form actions show the access-denied view, while
    /// the List POST returns the DataTables-shaped denial JSON that the grid's AJAX call expects.
    /// </summary>
    public class ElevContractController : BaseAdminController
    {
        private readonly IElevContractModelFactory _elevContractModelFactory;
        private readonly IElevContractService _elevContractService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly ILocalizationService _localizationService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly IWorkflowMessageService _workflowMessageService;
        private readonly ICustomerService _customerService;
        /// <summary>
        /// Only DefaultEmailAccountId is read from these settings, when a resend request is mailed
        /// through SendResendContractRequestToAdminAsync.
        /// </summary>
        private readonly EmailAccountSettings _emailAccountSettings;
        private readonly IElevQuoteService _elevQuoteService;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly IWorkContext _workContext;
        private readonly ISettingService _settingService;
        private readonly IStoreContext _storeContext;
        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly ICustomerActivityService _customerActivityService;
        private readonly IStoreService _storeService;
        private readonly IDownloadService _downloadService;
        private readonly ICountryService _countryService;


        #region Cnstr
        /// <summary>
        /// All services arrive through dependency injection and are only stored here, so nothing is
        /// loaded or checked until an action runs.
        /// </summary>
        public ElevContractController(IElevContractModelFactory elevContractModelFactory,
            IElevContractService elevContractService,
            IElevQuoteService elevQuoteService,
            IWorkContext workContext,
            IWorkflowMessageService workflowMessageService,
            ICustomerService customerService,
            IGenericAttributeService genericAttributeService,
            ISettingService settingService,
            IStoreContext storeContext,
            IDateTimeHelper dateTimeHelper,
            ICustomerActivityService customerActivityService,
            ILocalizedEntityService localizedEntityService,
            ILocalizationService localizationService,
            INotificationService notificationService,
            IPermissionService permissionService,
            EmailAccountSettings emailAccountSettings,
            IStoreService storeService,
            IDownloadService downloadService,
            ICountryService countryService
            )
        {
            _elevContractModelFactory = elevContractModelFactory;
            _elevContractService = elevContractService;
            _localizedEntityService = localizedEntityService;
            _localizationService = localizationService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _workflowMessageService = workflowMessageService;
            _customerService = customerService;
            _emailAccountSettings = emailAccountSettings;
            _elevQuoteService = elevQuoteService;
            _genericAttributeService = genericAttributeService;
            _workContext = workContext;
            _settingService = settingService;
            _storeContext = storeContext;
            _dateTimeHelper = dateTimeHelper;
            _customerActivityService = customerActivityService;
            _storeService = storeService;
            _downloadService = downloadService;
            _countryService = countryService;
        }
        #endregion

        #region Utilites

        /// <summary>
        /// Finds the owner role by its system name, then emails each customer in that role with
        /// their stored FirstName attribute. Each message also carries the id of the customer doing
        /// the current request. If the role has no members, nothing is sent.
        /// </summary>
        protected virtual async Task NotifyOwnerGroupThatCustomerSignContract(elev_contract elevContract)
        {
            var customer = await _workContext.GetCurrentCustomerAsync();

            var ownerRole = await _customerService.GetCustomerRoleBySystemNameAsync(EevatorDefaults.OwnerRoleName);
            var customerList = await _customerService.GetAllCustomersAsync(customerRoleIds: new[] { ownerRole.Id });

            foreach (var owner in customerList)
            {
                var ownerEmail = owner.Email;
                var ownerFirstName = await _genericAttributeService.GetAttributeAsync<string>(owner, NopCustomerDefaults.FirstNameAttribute);

                //email
                await _workflowMessageService.SendSignContractRequestToOwnerAsync(elevContract,
                    ownerEmail, ownerFirstName, customer.Id);
            }
        }


        /// <summary>
        /// Follows the same steps as the owner notice, but for members of the contracts role, using
        /// the contract-customer message template.
        /// </summary>
        protected virtual async Task NotifyContractGroupThatCustomerSignContract(elev_contract elevContract)
        {
            var customer = await _workContext.GetCurrentCustomerAsync();

            var contractRole = await _customerService.GetCustomerRoleBySystemNameAsync(EevatorDefaults.ContractsRoleName);
            var customerList = await _customerService.GetAllCustomersAsync(customerRoleIds: new[] { contractRole.Id });

            foreach (var contractC in customerList)
            {
                var ownerEmail = contractC.Email;
                var contractCFName = await _genericAttributeService.GetAttributeAsync<string>(contractC, NopCustomerDefaults.FirstNameAttribute);

                await _workflowMessageService.SendSignContractRequestToContractCustomeAsync(elevContract,
                    ownerEmail, contractCFName, customer.Id);
            }
        }

        /// <summary>
        /// Follows the same steps again for the installations role, sending the install-customer
        /// template to each member.
        /// </summary>
        protected virtual async Task NotifyInstallGroupThatCustomerSignContract(elev_contract elevContract)
        {
            var customer = await _workContext.GetCurrentCustomerAsync();

            var installRole = await _customerService.GetCustomerRoleBySystemNameAsync(EevatorDefaults.InstallaionsRoleName);
            var customerList = await _customerService.GetAllCustomersAsync(customerRoleIds: new[] { installRole.Id });

            foreach (var installC in customerList)
            {
                var installEmail = installC.Email;
                var installCFName = await _genericAttributeService.GetAttributeAsync<string>(installC, NopCustomerDefaults.FirstNameAttribute);

                await _workflowMessageService.SendSignContractRequestToInstallCustomeAsync(elevContract,
                    installEmail, installCFName, customer.Id);
            }
        }

        /// <summary>
        /// Unlike the three group notices, this sends a single message to the contract's own
        /// customer, looked up by elevContract.CustomerId. The current customer's id is passed
        /// along as in the group notices.
        /// </summary>
        protected virtual async Task NotifyCustomerThatOwnerSignContract(elev_contract elevContract)
        {
            var customer = await _workContext.GetCurrentCustomerAsync();

            var contractingCustomer = await _customerService.GetCustomerByIdAsync(elevContract.CustomerId);
            var contractCustomerEmail = contractingCustomer.Email;
            var customerFName = await _genericAttributeService.GetAttributeAsync<string>(contractingCustomer, NopCustomerDefaults.FirstNameAttribute);


            await _workflowMessageService.SendSignContractNotificationToCustomerForOwnerApproveAsync(elevContract,
                contractCustomerEmail, customerFName, customer.Id);
        }



        /// <summary>
        /// Makes one SaveLocalizedValueAsync call per locale entry, keyed by the entity, so the
        /// contract must already be stored with its Id. An empty Locales list leaves the existing
        /// localized titles as they are.
        /// </summary>
        protected virtual async Task UpdateLocalesAsync(elev_contract elevContract, ElevContractModel model)
        {
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevContract,
                    x => x.Title,
                    localized.Title,
                    localized.LanguageId);
            }
        }
        #endregion

        #region Actions
        /// <summary>
        /// Has no view of its own and sends the browser to the List page.
        /// </summary>
        public virtual IActionResult Index()
        {
            return RedirectToAction("List");
        }

        /// <summary>
        /// Builds an empty search model only for the grid page; the grid rows themselves are
        /// fetched from the POST List action.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            var searchModel = await _elevContractModelFactory.PrepareElevContractSearchModelAsync(new ElevContractSearchModel());

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevContract/List.cshtml", searchModel);
        }

        /// <summary>
        /// Handles the grid's AJAX requests: the search model carries the paging and filter values,
        /// and the prepared list model is returned as JSON.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevContractSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return await AccessDeniedDataTablesJson();

            var model = await _elevContractModelFactory.PrepareElevContractListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// Passes a null entity to the factory, so the form starts blank for a new contract.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();
            var model = await _elevContractModelFactory.PrepareElevContractModelAsync(new ElevContractModel(), null);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevContract/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the form holds a field named
        /// "save-continue". FormValueRequired lets this action match only posts carrying "save" or
        /// "save-continue".
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Create(ElevContractModel model, bool continueEditing, IFormCollection form)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
            {
                return AccessDeniedView();
            }

            // When the model is valid this placeholder is replaced by the mapped entity; the
            // invalid path never reads it.
            var elevContract = new elev_contract();

            if (ModelState.IsValid)
            {
                elevContract = model.ToEntity<elev_contract>();
                // The creation time is set from the server clock in UTC, whatever the form sent.
                elevContract.CreatedOnUtc = DateTime.UtcNow;
                // With automatic numbering on, the service's generated number overwrites any
                // ContractNum typed into the form; with it off, the form's value is kept.
                if ((await _settingService.LoadSettingAsync<EevatorSettings>()).InstallContractAutomaticNumbering)
                    elevContract.ContractNum = await _elevContractService.GenerateContractNumberAsync();

                // The insert happens before the locales, the quote link and the redirect, because
                // all of them need the new contract's Id.
                await _elevContractService.InsertElevContractAsync(elevContract);


                foreach (var localized in model.Locales)
                {
                    await _localizedEntityService.SaveLocalizedValueAsync(elevContract, x => x.Title, localized.Title, localized.LanguageId);
                }

                //resend
                if (elevContract.extraId.HasValue)
                {
                    // A set extraId marks the new contract as a resend of an earlier one, loaded
                    // here as the parent. This branch returns early, so resends skip the success
                    // notice, the activity log, the three group notices and the continue-editing
                    // redirect below.
                    var parent = await _elevContractService.GetElevContractByIdAsync(elevContract.extraId.Value);

                    // The current customer's first name, email and language id, along with the
                    // current store id, become the recipient data for the owner resend message.
                    var customer = await _workContext.GetCurrentCustomerAsync();
                    var storeId = _storeContext.GetCurrentStore().Id;
                    var customerFName = await _genericAttributeService.GetAttributeAsync<string>(customer!, NopCustomerDefaults.FirstNameAttribute);
                    var customerEmail = customer.Email;
                    var customerLangId = await _genericAttributeService.GetAttributeAsync<int>(customer!, NopCustomerDefaults.LanguageIdAttribute);


                    // When the parent contract's CustomerId equals 451, the resend goes out
                    // through the admin template on the default email account. Any other customer
                    // id uses the owner template with the current customer's details.
                    if (parent.CustomerId == 451)
                        await _workflowMessageService.SendResendContractRequestToAdminAsync(elevContract, _emailAccountSettings.DefaultEmailAccountId);
                    else
                        await _workflowMessageService.SendResendContractRequestToOwnerAsync(elevContract, storeId, customerEmail, customerFName, customerLangId);


                    // After either resend message, the contract's own customer is also notified.
                    await NotifyCustomerThatOwnerSignContract(elevContract);

                    return RedirectToAction("List", "ElevContract");
                }
                else if (elevContract.QuoteId == 0)
                {
                    // A contract made without a quote gets its quote here; the link stands on the contract.
                    var quote = new elev_quote();
                    // The new quote copies the contract's title and customer and gets
                    // StatusContracted, because a contract already exists for it.
                    quote.Title = elevContract.Title;
                    quote.Status = EevatorDefaults.StatusContracted;
                    quote.CustomerId = elevContract.CustomerId;
                    quote.CreatedOnUtc = DateTime.UtcNow;

                    // The quote is inserted first so its Id is known. The contract, which was
                    // inserted with QuoteId 0, is then updated a second time to store that Id.
                    await _elevQuoteService.InsertElevQuoteAsync(quote);
                    elevContract.QuoteId = quote.Id;
                    await _elevContractService.UpdateElevContractAsync(elevContract);
                }

                // This point is reached both for contracts that came with a quote and for those
                // that just got one.
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Elev.Admin.elev_contract.Saved"));

                // The localized activity message takes the contract title as its {0} argument.
                await _customerActivityService.InsertActivityAsync("AddNewElevContract",
                     string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevContract"), elevContract.Title), elevContract);


                // Every non-resend create mails all three groups in turn, owner first, whatever
                // status the new contract has.
                await NotifyOwnerGroupThatCustomerSignContract(elevContract);

                await NotifyContractGroupThatCustomerSignContract(elevContract);

                await NotifyInstallGroupThatCustomerSignContract(elevContract);


                // Without continue-editing the user returns to the list; otherwise the Edit page
                // opens for the newly assigned Id.
                if (!continueEditing)
                    return RedirectToAction("List");

                return RedirectToAction("Edit", new { id = elevContract.Id });
            }

            // On invalid input the factory prepares the posted model again with no entity, and the
            // create form is shown with the submitted values.
            model = await _elevContractModelFactory.PrepareElevContractModelAsync(model, null);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevContract/Create.cshtml", model);
        }

        /// <summary>
        /// A missing id sends the user back to List; otherwise the print view's model is built from
        /// the stored entity alone.
        /// </summary>
        public virtual async Task<IActionResult> PrintContract(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            var contract = await _elevContractService.GetElevContractByIdAsync(id);
            if (contract == null)
                return RedirectToAction("List");

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevContract/PrintContract.cshtml", await _elevContractModelFactory.PrepareElevContractModelAsync(null, contract));
        }

        /// <summary>
        /// Does no work of its own and redirects to Edit for the same id, where the permission
        /// check and loading take place.
        /// </summary>
        public virtual async Task<IActionResult> SendToManagerForApprove(int id)
        {
            return RedirectToAction("Edit", new { id });
        }

        /// <summary>
        /// An unknown id sends the user back to List rather than showing an empty form.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            var contract = await _elevContractService.GetElevContractByIdAsync(id);
            if (contract == null)
                return RedirectToAction("List");

            var model = await _elevContractModelFactory.PrepareElevContractModelAsync(null, contract);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevContract/Edit.cshtml", model);
        }

        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Edit(ElevContractModel model, bool continueEditing, IFormCollection form)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            // The contract is loaded by the posted Id before validation, so an unknown id returns
            // to List without saving anything.
            var elevContract = await _elevContractService.GetElevContractByIdAsync(model.Id);
            if (elevContract == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // This overload of ToEntity copies the posted values onto the loaded entity, so
                // fields the model does not map keep their stored values.
                elevContract = model.ToEntity(elevContract);

                // Status 4 marks the contract's quote, found by contract id, as StatusClosed. The
                // quote is saved before the contract itself.
                if ((int)model.statusId == 4)
                {
                    var quote = await _elevQuoteService.GetElevQuoteByContractIdAsync(elevContract.Id);
                    quote.Status = EevatorDefaults.StatusClosed;

                    await _elevQuoteService.UpdateElevQuoteAsync(quote);
                }

                // The contract is saved after any quote change and before its localized titles.
                await _elevContractService.UpdateElevContractAsync(elevContract);

                await UpdateLocalesAsync(elevContract, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Elev.Admin.elev_ElevContract.Updated"));

                await _customerActivityService.InsertActivityAsync("EditElevContract",
                     string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevContract"), elevContract.Title), elevContract);

                if (!continueEditing)
                    return RedirectToAction("List");

                return RedirectToAction("Edit", new { id = elevContract.Id });
            }

            // On invalid input the factory gets both the posted model and the stored entity, and
            // the edit form is shown again.
            model = await _elevContractModelFactory.PrepareElevContractModelAsync(model, elevContract);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevContract/Edit.cshtml", model);
        }


        #region For Customer

        /// <summary>
        /// Statuses 3, 4, 5 and 6 and every other status all lead to the same view, with the model
        /// built the same way from the stored entity.
        /// </summary>
        public virtual async Task<IActionResult> EditForCustomer(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            var contract = await _elevContractService.GetElevContractByIdAsync(id);
            if (contract == null)
                return RedirectToAction("List");

            if (contract.statusId == 4 || contract.statusId == 3 || contract.statusId == 5 || contract.statusId == 6)
            {
                var model = await _elevContractModelFactory.PrepareElevContractModelAsync(null, contract);

                return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevContract/EditForCustomer.cshtml", model);
            }


            var model1 = await _elevContractModelFactory.PrepareElevContractModelAsync(null, contract);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevContract/EditForCustomer.cshtml", model1);
        }

        [HttpPost]
        public virtual async Task<IActionResult> EditForCustomer(ElevContractModel model, bool continueEditing, IFormCollection form, string ReturnUrl)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            var elevContract = await _elevContractService.GetElevContractByIdAsync(model.Id);
            if (elevContract == null)
                return RedirectToAction("List");

            // The linked quote is read before mapping and kept as requestType; it decides later
            // whether status 43 sends any mail.
            var requestType = await _elevQuoteService.GetElevQuoteByContractIdAsync(elevContract.Id);

            if (ModelState.IsValid)
            {
                // After mapping, statusId is assigned from the model explicitly, so the posted
                // status is what gets stored.
                elevContract = model.ToEntity(elevContract) as elev_contract;
                elevContract.statusId = model.statusId;


                // For status 4 the quote is closed and saved through the overload that takes both
                // the contract and the quote. Every other status calls the overload that takes
                // only the contract.
                if ((int)model.statusId == 4)
                {
                    var quote = await _elevQuoteService.GetElevQuoteByContractIdAsync(elevContract.Id);

                    quote.Status = EevatorDefaults.StatusClosed;

                    await _elevQuoteService.UpdateElevQuoteAsync(elevContract, quote);
                }
                else
                {
                    await _elevQuoteService.UpdateElevQuoteAsync(elevContract);
                }

                // The contract is saved after the quote update. Status 43 below saves it a second
                // time.
                await _elevContractService.UpdateElevContractAsync(elevContract);

                // The customer's signature goes to the owner, contract and installation groups.
                if (model.statusId == (int)ElevContractStatus.Signed)
                {
                    // These notices are sent only when the posted status equals
                    // ElevContractStatus.Signed exactly.
                    await NotifyOwnerGroupThatCustomerSignContract(elevContract);
                    await NotifyContractGroupThatCustomerSignContract(elevContract);
                    await NotifyInstallGroupThatCustomerSignContract(elevContract);
                }

                // For status 43, when the contract has a linked quote, each installations-role
                // member is sent a bill request addressed by full name. Without a quote no mail is
                // sent, but the contract is still saved again.
                if (model.statusId == 43)
                {
                    if (requestType != null)
                    {
                        var installRole = await _customerService.GetCustomerRoleBySystemNameAsync(EevatorDefaults.InstallaionsRoleName);
                        var installCustomerList = await _customerService.GetAllCustomersAsync(customerRoleIds: new[] { installRole.Id });

                        foreach (var installC in installCustomerList)
                        {
                            await _workflowMessageService.SendCustomerRequestForBill(elevContract, installC.Email, await _customerService.GetCustomerFullNameAsync(installC));
                        }
                    }

                    await _elevContractService.UpdateElevContractAsync(elevContract);
                }



                // Localized titles are written after all status-driven updates, just as in Edit.
                await UpdateLocalesAsync(elevContract, model);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Elev.Admin.elev_contract.Updated"));

                await _customerActivityService.InsertActivityAsync("EditElevContract",
                     string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevContract"),
                     elevContract.Title), elevContract);

                // This action has no ParameterBasedOnFormName attribute, so continueEditing binds
                // from a request value with that name and stays false when none is sent.
                if (!continueEditing)
                    return RedirectToAction("List");

                // Continue-editing returns to the customer form rather than the admin Edit page.
                return RedirectToAction("EditForCustomer", new { id = elevContract.Id });
            }

            // On invalid input the customer form is rebuilt from the posted model and the stored
            // entity.
            model = await _elevContractModelFactory.PrepareElevContractModelAsync(model, elevContract);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevContract/EditForCustomer.cshtml", model);
        }
        #endregion



        /// <summary>
        /// The linked quote is looked up by treating the route id as a contract id, before checking
        /// that the contract exists. Either branch returns to List when the contract is missing.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            var contract = await _elevContractService.GetElevContractByIdAsync(id);
            var requestType = await _elevQuoteService.GetElevQuoteByContractIdAsync(id);

            if (requestType == null)
            {
                if (contract == null)
                    return RedirectToAction("List");

                // With no linked quote, the contract is simply deleted, then the deletion is
                // announced and logged.
                await _elevContractService.DeleteElevContractAsync(contract);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("ELev.Admin.ELev.Deleted"));

                await _customerActivityService.InsertActivityAsync("DeleteElevContract",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevContract"), contract.Title), contract);
            }
            else
            {
                if (contract == null)
                    return RedirectToAction("List");

                // With a linked quote, the contract is deleted first. The quote is then fetched
                // again by contract id, set to StatusArchived and saved through the overload
                // taking the contract, after which the contract update is called.
                await _elevContractService.DeleteElevContractAsync(contract);

                var quote = await _elevQuoteService.GetElevQuoteByContractIdAsync(contract.Id);

                quote.Status = EevatorDefaults.StatusArchived;

                await _elevQuoteService.UpdateElevQuoteAsync(contract, quote);
                await _elevContractService.UpdateElevContractAsync(contract);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("ELev.Admin.ELev.Deleted"));

                await _customerActivityService.InsertActivityAsync("DeleteElevContract",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevContract"), contract.Title), contract);
            }

            // Every path, including a missing contract, ends on the List page.
            return RedirectToAction("List");
        }

        #endregion
    }
}
