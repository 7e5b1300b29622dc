/*
 * Admin MVC controller that manages receipt reports and the pledges attached to them, plus the
 * e-mails sent when a customer signs a report. Every action first checks the ManageInstallations
 * permission. It then loads the entity through IElevReceiptReportService, maps the posted model
 * onto it with ToEntity, saves it, writes an activity log entry, and either redirects or renders a
 * view under the plugin's Admin/Views/ElevReceiptReport folder. EditForCustomer's POST is the
 * signing path: after saving, it runs the owner-group and maintenance-group notifications in turn.
 * Both scan all customers by role and queue templates through SendNotificationAsync. Pledge
 * actions serve popups and ajax grids and return JSON or the same popup view.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Nop.Core.Domain.Customers;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Extensions;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Services.Configuration;
using Nop.Services.Customers;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Media;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Services.Vendors;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Framework;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nop.Core;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevReceiptReportController : BaseAdminController
    {
        #region Fields

        private readonly ICustomerActivityService _customerActivityService;
        private readonly ICustomerService _customerService;
        private readonly IElevReceiptReportModelFactory _elevReceiptReportModelFactory;
        private readonly IElevReceiptReportService _elevReceiptReportService;
        private readonly IEmailAccountService _emailAccountService;
        private readonly ILocalizationService _localizationService;
        private readonly IMessageTemplateService _messageTemplateService;
        /// <summary>
        /// Concrete token provider, used only in SendNotificationAsync to append the receipt
        /// report's own tokens to each message.
        /// </summary>
        private readonly SupportRequestsMessageTokenProvider _messageTokenProvider;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        /// <summary>
        /// Supplies the current store, whose name becomes the Store.Name token in every
        /// notification.
        /// </summary>
        private readonly IStoreContext _storeContext;
        private readonly IWorkflowMessageService _workflowMessageService;

        #endregion

        #region Ctor

        /// <summary>
        /// All dependencies come from the container; the constructor only stores them.
        /// </summary>
        public ElevReceiptReportController(ICustomerActivityService customerActivityService,
                                           ICustomerService customerService,
                                           IElevReceiptReportModelFactory elevReceiptReportModelFactory,
                                           IElevReceiptReportService elevReceiptReportService,
                                           IEmailAccountService emailAccountService,
                                           ILocalizationService localizationService,
                                           IMessageTemplateService messageTemplateService,
                                           SupportRequestsMessageTokenProvider messageTokenProvider,
                                           INotificationService notificationService,
                                           IPermissionService permissionService,
                                           IStoreContext storeContext,
                                           IWorkflowMessageService workflowMessageService)
        {
            _customerActivityService = customerActivityService;
            _customerService = customerService;
            _elevReceiptReportModelFactory = elevReceiptReportModelFactory;
            _elevReceiptReportService = elevReceiptReportService;
            _emailAccountService = emailAccountService;
            _localizationService = localizationService;
            _messageTemplateService = messageTemplateService;
            _messageTokenProvider = messageTokenProvider;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _storeContext = storeContext;
            _workflowMessageService = workflowMessageService;
        }

        #endregion

        #region Utilities
        /// <summary>
        /// Builds the message from a localized resource, then walks every customer and queues one
        /// notification to each customer who holds the owner role. The link points at the admin
        /// edit page of the report's customer.
        /// </summary>
        protected virtual async Task NotifyOwnerGroupThatCustomerSignReceiptReport(elev_receipt_report elevReceiptReport)
        {
            var locales = await _localizationService.GetResourceStringAsync("eevator.elev.receipt.report.notifyownergroupabout");
            // Replace is an exact text match, so a resource that lacks the «customernumber» or
            // «receiptreportid» placeholder passes through unchanged. For example, customer 12 and
            // report number "R7" turn "«receiptreportid» for «customernumber»" into "R7 for 12".
            locales = locales.Replace("«customernumber»", elevReceiptReport.CustomerId.ToString());
            locales = locales.Replace("«receiptreportid»", elevReceiptReport.ReportNumber);


            // Only the role's Id is used below: each customer's roles are compared against it by
            // Id, not by system name.
            var ownRoleid = await _customerService.GetCustomerRoleBySystemNameAsync(EevatorDefaults.OwnerRoleName);
            var ownoleid = ownRoleid.Id;
            // Loads every customer. The loop then asks for the roles of each one separately, so
            // the number of role lookups grows with the customer count.
            var CustomerRoleMapping = _customerService.GetAllCustomersAsync().Result;

            Customer ownrole = new Customer();
            foreach (var OwnerTypeItem in CustomerRoleMapping)
            {
                var customers = await _customerService.GetCustomerRolesAsync(OwnerTypeItem);
                var ownroleids = customers.Select(role => role.Id).ToList();

                // Each customer holding the role gets its own message; SendNotificationAsync
                // silently skips those with no e-mail address.
                if (ownroleids.Contains(ownoleid))
                {
                    ownrole = OwnerTypeItem;
                    await SendNotificationAsync(ownrole, EevatorDefaults.NOTIFY_OWNERGROUP_THAT_CUSTOMER_SIGN_RECEIPTREPORT_TEMPLATE, locales, $"/Admin/Customer/Edit/{Convert.ToInt32(elevReceiptReport.CustomerId)}", elevReceiptReport);



                }

            }
        }

        /// <summary>
        /// Mirrors the owner-group scan but matches the maintenance role and uses a fixed message
        /// text instead of a localized resource. The text ends with the report number followed
        /// directly by the customer id.
        /// </summary>
        protected virtual async Task NotifyMaintenanceGroupThatCustomerSignReceiptReport(elev_receipt_report elevReceiptReport)
        {

            var locales = "تم اعتماد  بانود التسليم(الخدمة) لهذا الزبون(ورقمه) ويمكنك عمل مراجعة " + elevReceiptReport.ReportNumber + elevReceiptReport.CustomerId; ;


            // As in the owner scan, the role is matched by Id against each customer's role list.
            var mainRole = await _customerService.GetCustomerRoleBySystemNameAsync(EevatorDefaults.MaintenanceRoleName);
            var mainoleid = mainRole.Id;
            var CustomerRoleMapping = _customerService.GetAllCustomersAsync().Result;

            Customer maintenancerole = new Customer();
            foreach (var OwnerTypeItem in CustomerRoleMapping)
            {
                var customers = await _customerService.GetCustomerRolesAsync(OwnerTypeItem);
                var mainroleids = customers.Select(role => role.Id).ToList();

                if (mainroleids.Contains(mainoleid))
                {
                    maintenancerole = OwnerTypeItem;

                    // Uses the maintenance template but the same customer-edit link as the owner
                    // notification.
                    await SendNotificationAsync(maintenancerole, EevatorDefaults.NOTIFY_MAINTENANCEGROUP_THAT_CUSTOMER_SIGN_RECEIPTREPORT_TEMPLATE, locales, $"/Admin/Customer/Edit/{Convert.ToInt32(elevReceiptReport.CustomerId)}", elevReceiptReport);

                }

            }
        }


        /// <summary>
        /// Notifies the single customer who owns the report, linking to the EditForCustomer page
        /// for that report.
        /// </summary>
        protected virtual async Task NotifyCustomerThatOwnerSignReceiptReport(elev_receipt_report elevReceiptReport)
        {
            // If no customer has this id, the null reaches SendNotificationAsync, whose
            // customer?.Email check makes it return without sending.
            var customer = await _customerService.GetCustomerByIdAsync(elevReceiptReport.CustomerId);

            await SendNotificationAsync(customer, EevatorDefaults.NOTIFY_CUSTOMER_THAT_OWNER_SIGN_RECEIPTREPORT_MESSAGE_TEMPLATE, $"تم اعتماد  بون التسليم(الخدمة) رقم {elevReceiptReport.ReportNumber}", "/Admin/ElevReceiptReport/EditForCustomer/" + elevReceiptReport.Id, elevReceiptReport);


        }

        /// <summary>
        /// Queues the named message template to the customer: the text goes in as the
        /// %Eevator.Message% token, followed by the page it is about; the receipt report's tokens follow.
        /// </summary>
        protected virtual async Task SendNotificationAsync(Customer customer, string templateName, string message, string url, elev_receipt_report elevReceiptReport)
        {
            // Only an active template with the given name counts; when several exist, the first
            // active one is used.
            var messageTemplate = (await _messageTemplateService.GetMessageTemplatesByNameAsync(templateName)).FirstOrDefault(template => template.IsActive);
            // Nothing is queued for a customer without an e-mail or when the template is gone.
            if (messageTemplate == null || string.IsNullOrEmpty(customer?.Email))
                return;

            // The sending account is the one configured on the template itself.
            var emailAccount = await _emailAccountService.GetEmailAccountByIdAsync(messageTemplate.EmailAccountId);
            var fullName = await _customerService.GetCustomerFullNameAsync(customer);
            // The message and url are joined by one space, so "Done" with
            // "/Admin/Customer/Edit/12" yields the Eevator.Message value "Done
            // /Admin/Customer/Edit/12".
            var tokens = new List<Token>
            {
                new Token("Store.Name", (await _storeContext.GetCurrentStoreAsync()).Name),
                new Token("Customer.FullName", fullName),
                new Token("Eevator.Message", $"{message} {url}")
            };
            // Report tokens are appended after the three base tokens, so the template can use
            // either set.
            await _messageTokenProvider.AddReceiptReportTokensAsync(tokens, elevReceiptReport);

            // A customer with no language set falls back to language id 0. The recipient name is
            // the customer's full name.
            await _workflowMessageService.SendNotificationAsync(messageTemplate, emailAccount, customer.LanguageId ?? 0, tokens, customer.Email, fullName);
        }

        protected virtual async Task UpdateAttributeLocalesAsync(elev_receipt_report elevReceiptReport, ElevReceiptReportModel model)
        {
            foreach (var otherReportModel in model.Locales)
            {
            }
        }


        protected virtual async Task UpdateLocalesAsync(elev_receipt_report_pledge elevReceiptReportPledge, ElevReceiptReportPledgeModel model)
        {
            foreach (var localized in model.Locales)
            {
            }
        }



        #endregion


        #region Methods

        /// <summary>
        /// Entry route that just forwards to the list page.
        /// </summary>
        public virtual IActionResult Index()
        {
            return RedirectToAction("List");
        }




        /// <summary>
        /// Renders the list page with a search model the factory fills. The grid rows themselves
        /// come later from ElevReceiptReportList.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            var model = new ElevReceiptReportSearchModel();

            model = await _elevReceiptReportModelFactory.PrepareElevReceiptReportSearchModelAsync(model);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevReceiptReport/List.cshtml", model);
        }

        /// <summary>
        /// Ajax endpoint for the list grid. On denial it answers with the DataTables JSON error
        /// rather than a view, because the caller expects JSON.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevReceiptReportList(ElevReceiptReportSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return await AccessDeniedDataTablesJson();

            var model = await _elevReceiptReportModelFactory.PrepareElevReceiptReportListModelAsync(searchModel);


            return Json(model);
        }

        /// <summary>
        /// Passing null as the entity makes the factory prepare a blank model for a new report.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            var model = await _elevReceiptReportModelFactory.PrepareElevReceiptReportModelAsync(new ElevReceiptReportModel(), null);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevReceiptReport/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the submitted form contains
        /// the "save-continue" button.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevReceiptReportModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            // Builds a new entity from the posted model.
            var elevReceiptReport = model.ToEntity<elev_receipt_report>();

            // The redirect to Edit below uses elevReceiptReport.Id, so it relies on the insert
            // giving the entity its new id.
            await _elevReceiptReportService.InsertElevReceiptReportAsync(elevReceiptReport);

            //activity log
            await _customerActivityService.InsertActivityAsync("AddNewElevReceiptReport", await _localizationService.GetResourceStringAsync("ActivityLog.AddNewElevReceiptReport"), elevReceiptReport);

            _notificationService.SuccessNotification(await _localizationService.GetResourceStringAsync("Admin.Eevator.ElevReceiptReports.Added"));

            if (!continueEditing)
                return RedirectToAction("List");

            model = await _elevReceiptReportModelFactory.PrepareElevReceiptReportModelAsync(model, elevReceiptReport, true);

            // With continue-editing, control goes to the Edit GET for the new id with showtour
            // set.
            return RedirectToAction("Edit", new { id = elevReceiptReport.Id, showtour = true });
        }

        /// <summary>
        /// Loads a report for editing. Missing or Deleted-flagged reports send the user back to the
        /// list instead of showing an error.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //try to get a receipt report with the specified id
            var elevReceiptReport = await _elevReceiptReportService.GetElevReceiptReportByIdAsync(id);
            if (elevReceiptReport == null || elevReceiptReport.Deleted)
                return RedirectToAction("List");

            var model = await _elevReceiptReportModelFactory.PrepareElevReceiptReportModelAsync(null, elevReceiptReport);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevReceiptReport/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired lets this action run only when the form was posted with the "save" or
        /// "save-continue" button.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevReceiptReportModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //try to get a receipt report with the specified id
            var elevReceiptReport = await _elevReceiptReportService.GetElevReceiptReportByIdAsync(model.Id);
            if (elevReceiptReport == null || elevReceiptReport.Deleted)
                return RedirectToAction("List");

            // Maps the model onto the loaded instance rather than a new one, so the update acts on
            // the stored report.
            elevReceiptReport = model.ToEntity(elevReceiptReport);

            await _elevReceiptReportService.UpdateElevReceiptReportAsync(elevReceiptReport);

            //activity log
            await _customerActivityService.InsertActivityAsync("AddNewElevReceiptReport", await _localizationService.GetResourceStringAsync("ActivityLog.AddNewElevReceiptReport"), elevReceiptReport);

            _notificationService.SuccessNotification(await _localizationService.GetResourceStringAsync("Admin.Eevator.ElevReceiptReports.Added"));

            // A plain save returns to the list. With continue-editing, the view below is rendered
            // directly from the re-prepared posted model, with no redirect.
            if (!continueEditing)
                return RedirectToAction("List");

            model = await _elevReceiptReportModelFactory.PrepareElevReceiptReportModelAsync(model, elevReceiptReport, true);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevReceiptReport/Edit.cshtml", model);
        }


        /// <summary>
        /// Same loading rules as Edit, but renders the customer-facing view.
        /// NotifyCustomerThatOwnerSignReceiptReport links here.
        /// </summary>
        public virtual async Task<IActionResult> EditForCustomer(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //try to get a receipt report with the specified id
            var elevReceiptReport = await _elevReceiptReportService.GetElevReceiptReportByIdAsync(id);
            if (elevReceiptReport == null || elevReceiptReport.Deleted)
                return RedirectToAction("List");

            var model = await _elevReceiptReportModelFactory.PrepareElevReceiptReportModelAsync(null, elevReceiptReport);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevReceiptReport/EditForCustomer.cshtml", model);
        }

        /// <summary>
        /// Signing path: save the report, log it, notify the owner group, then the maintenance
        /// group, then go to the admin home page.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> EditForCustomer(ElevReceiptReportModel model, IFormCollection form, string ReturnUrl)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //try to get a receipt report with the specified id
            var elevReceiptReport = await _elevReceiptReportService.GetElevReceiptReportByIdAsync(model.Id);
            if (elevReceiptReport == null || elevReceiptReport.Deleted)
                return RedirectToAction("List");

            elevReceiptReport = model.ToEntity(elevReceiptReport);

            // The update runs before the notifications, so the report tokens added in
            // SendNotificationAsync read the saved values.
            await _elevReceiptReportService.UpdateElevReceiptReportAsync(elevReceiptReport);

            //activity log
            await _customerActivityService.InsertActivityAsync("AddNewElevReceiptReport", await _localizationService.GetResourceStringAsync("ActivityLog.AddNewElevReceiptReport"), elevReceiptReport);

            // The two notifications are awaited in order. An exception in the owner notification
            // stops the maintenance one and the redirect, but the report is already saved.
            await NotifyOwnerGroupThatCustomerSignReceiptReport(elevReceiptReport);
            await NotifyMaintenanceGroupThatCustomerSignReceiptReport(elevReceiptReport);

            return RedirectToAction("Index", "Home", new { area = AreaNames.Admin });
        }

        /// <summary>
        /// Deletes a report by id; a missing id just returns to the list.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //try to get a receipt report with the specified id
            var elevReceiptReport = await _elevReceiptReportService.GetElevReceiptReportByIdAsync(id);
            if (elevReceiptReport == null)
                return RedirectToAction("List");

            // Unlike Edit, there is no Deleted check here, and the same entity object is passed to
            // the activity log after deletion.
            await _elevReceiptReportService.DeleteElevReceiptReportAsync(elevReceiptReport);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevReceiptReport", await _localizationService.GetResourceStringAsync("ActivityLog.DeleteElevReceiptReport"), elevReceiptReport);

            // The success message is shown on the list page that the redirect leads to.
            _notificationService.SuccessNotification(await _localizationService.GetResourceStringAsync("Admin.Eevator.ElevReceiptReports.Deleted"));

            return RedirectToAction("List");
        }

        #endregion

        #region  الاضرار الموجودة في القرار

        #region Other Reports

        /// <summary>
        /// Ajax grid of pledges for one report. A missing report throws ArgumentException rather
        /// than returning empty JSON.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevReceiptReportPledges(ElevReceiptReportPledgeSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return await AccessDeniedDataTablesJson();

            //try to get a receipt report with the specified id
            var elevReceiptReport = await _elevReceiptReportService.GetElevReceiptReportByIdAsync(searchModel.ElevReceiptReportId)
                       ?? throw new ArgumentException("No elevReceiptReport found with the specified id");

            var model = await _elevReceiptReportModelFactory.PrepareElevReceiptReportPledgeListModelAsync(searchModel, elevReceiptReport);

            return Json(model);
        }

        /// <summary>
        /// Opens the create popup. The new model is preset with the report id so the posted form
        /// links the pledge to that report.
        /// </summary>
        public virtual async Task<IActionResult> ElevReceiptReportPledgeCreatePopup(int elevReceiptReportId)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //try to get a receipt report with the specified id
            var elevReceiptReport = await _elevReceiptReportService.GetElevReceiptReportByIdAsync(elevReceiptReportId)
                       ?? throw new ArgumentException("No elevReceiptReport  found with the specified id");

            //prepare model
            var model = await _elevReceiptReportModelFactory.PrepareElevReceiptReportPledgeModelAsync(new ElevReceiptReportPledgeModel { ElevReceiptReportId = elevReceiptReportId }, elevReceiptReport);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevReceiptReport/ElevReceiptReportPledgeCreate.cshtml", model);
        }

        /// <summary>
        /// A valid post inserts the pledge and re-renders the popup with RefreshPage set. An
        /// invalid post goes back through the factory, with true as the third argument as in Edit's
        /// continue path, and the form is shown again.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevReceiptReportPledgeCreatePopup(ElevReceiptReportPledgeModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //try to get a receipt report with the specified id
            var elevReceiptReport = await _elevReceiptReportService.GetElevReceiptReportByIdAsync(model.ElevReceiptReportId)
                       ?? throw new ArgumentException("No elevReceiptReport found with the specified id");

            if (ModelState.IsValid)
            {
                // The pledge's report id comes from the posted model, not from the report loaded
                // above. The loaded report only serves to confirm the id exists.
                var elevReceiptReportPledge = model.ToEntity<elev_receipt_report_pledge>();

                await UpdateLocalesAsync(elevReceiptReportPledge, model);

                await _elevReceiptReportService.InsertElevReceiptReportPledgeAsync(elevReceiptReportPledge);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewelevReceiptReportPledge", await _localizationService.GetResourceStringAsync("ActivityLog.AddNewelevReceiptReportPledge"), elevReceiptReportPledge);

                _notificationService.SuccessNotification(await _localizationService.GetResourceStringAsync("Admin.Eevator.elevReceiptReportPledges.Added"));

                // Flag read by the popup view after a successful save.
                ViewBag.RefreshPage = true;

                return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevReceiptReport/ElevReceiptReportPledgeCreate.cshtml", model);
            }

            //prepare model
            model = await _elevReceiptReportModelFactory.PrepareElevReceiptReportPledgeModelAsync(model, elevReceiptReport, true);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevReceiptReport/ElevReceiptReportPledgeCreate.cshtml", model);
        }

        //edit
        public virtual async Task<IActionResult> ElevReceiptReportPledgeEditPopup(int id)
        {
            // Loads the pledge and then its parent report; either one missing throws
            // ArgumentException.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //try to get a pledge with the specified id
            var elevReceiptReportPledge = await _elevReceiptReportService.GetElevReceiptReportPledgeByIdAsync(id)
                       ?? throw new ArgumentException("No attribute mapping found with the specified id");

            //try to get the receipt report of the pledge
            var elevReceiptReport = await _elevReceiptReportService.GetElevReceiptReportByIdAsync(elevReceiptReportPledge.ElevReceiptReportId)
                       ?? throw new ArgumentException("No elevator company attribute found with the specified id");

            //prepare model
            var model = await _elevReceiptReportModelFactory.PrepareElevReceiptReportPledgeModelAsync(null, elevReceiptReport, false, elevReceiptReportPledge);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevReceiptReport/ElevReceiptReportPledgeEdit.cshtml", model);
        }

        //edit
        [HttpPost]
        public virtual async Task<IActionResult> ElevReceiptReportPledgeEditPopup(ElevReceiptReportPledgeModel model)
        {
            // Same load order as the GET: first the pledge by the posted id, then its report.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //try to get a pledge with the specified id
            var elevReceiptReportPledge = await _elevReceiptReportService.GetElevReceiptReportPledgeByIdAsync(model.Id)
                       ?? throw new ArgumentException("No attribute mapping found with the specified id");

            //try to get the receipt report of the pledge
            var elevReceiptReport = await _elevReceiptReportService.GetElevReceiptReportByIdAsync(elevReceiptReportPledge.ElevReceiptReportId)
                       ?? throw new ArgumentException("No elevator company attribute found with the specified id");

            if (ModelState.IsValid)
            {
                // Maps onto the loaded pledge so the update targets the existing record.
                elevReceiptReportPledge = model.ToEntity(elevReceiptReportPledge);

                await UpdateLocalesAsync(elevReceiptReportPledge, model);

                await _elevReceiptReportService.UpdateElevReceiptReportPledgeAsync(elevReceiptReportPledge);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditelevReceiptReportPledge", await _localizationService.GetResourceStringAsync("ActivityLog.EditelevReceiptReportPledge"), elevReceiptReportPledge);

                _notificationService.SuccessNotification(await _localizationService.GetResourceStringAsync("Admin.Eevator.elevReceiptReportPledges.Added"));

                // Same popup refresh flag as in create.
                ViewBag.RefreshPage = true;

                return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevReceiptReport/ElevReceiptReportPledgeEdit.cshtml", model);
            }

            //prepare model
            model = await _elevReceiptReportModelFactory.PrepareElevReceiptReportPledgeModelAsync(model, elevReceiptReport, true);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevReceiptReport/ElevReceiptReportPledgeEdit.cshtml", model);
        }

        /// <summary>
        /// Ajax delete of one pledge. A missing id throws, and success returns an empty JSON result
        /// for the grid to handle.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevReceiptReportPledgeDelete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //try to get a pledge with the specified id
            var elevReceiptReportPledge = await _elevReceiptReportService.GetElevReceiptReportPledgeByIdAsync(id)
                       ?? throw new ArgumentException("No attribute mapping found with the specified id");

            await _elevReceiptReportService.DeleteElevReceiptReportPledgeAsync(elevReceiptReportPledge);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteelevReceiptReportPledge", await _localizationService.GetResourceStringAsync("ActivityLog.DeleteelevReceiptReportPledge"), elevReceiptReportPledge);

            return new NullJsonResult();
        }

        /// <summary>
        /// Ajax source for a pledge dropdown: returns id/name pairs for one report. An empty id or
        /// an unknown report gives empty content.
        /// </summary>
        public virtual async Task<IActionResult> GetElevReceiptReportPledgesByElevReceiptReportId(string elevReceiptReportId, bool? addSelectStateItem, bool? addAsterisk)
        {
            //this action method gets called via an ajax request
            if (string.IsNullOrEmpty(elevReceiptReportId))
                return Content(string.Empty);

            // Convert.ToInt32 throws FormatException on a non-numeric id string, so only numeric
            // ids reach the lookup.
            var elevReceiptReport = await _elevReceiptReportService.GetElevReceiptReportByIdAsync(Convert.ToInt32(elevReceiptReportId));

            if (elevReceiptReport == null)
                return Content(string.Empty);

            var elevReceiptReportPledges = await _elevReceiptReportService.GetElevReceiptReportPledgesByReceiptReportIdAsync(Convert.ToInt32(elevReceiptReport.Id));

            //prepare model
            var result = (from elevReceiptReportPledge in elevReceiptReportPledges
                          select new { id = elevReceiptReportPledge.Id, name = elevReceiptReportPledge.Pledge }).ToList()
                          .Select(elevReceiptReportPledge => new
                          {
                              id = elevReceiptReportPledge.id.ToString(),
                              name = elevReceiptReportPledge.name
                          }).ToList();

            // Placeholder rules: asterisk with select-item gives {"0","*"} and asterisk alone
            // gives {"","*"}. Select-item alone gives "0" with the localized select text, and
            // neither flag adds nothing. Any placeholder goes in at index 0, so it shows first.
            if (addAsterisk == true)
            {
                //asterisk
                if (addSelectStateItem == true)
                    result.Insert(0, new { id = "0", name = "*" });
                else
                    result.Insert(0, new { id = string.Empty, name = "*" });
            }
            else
            {
                //please select (default option)
                if (addSelectStateItem == true)
                    result.Insert(0, new { id = "0", name = await _localizationService.GetResourceStringAsync("admin.address.selectstate") });
            }

            // Serialised as a JSON array of {id, name} objects.
            return Json(result);
        }
        #endregion
        #endregion

    }
}
