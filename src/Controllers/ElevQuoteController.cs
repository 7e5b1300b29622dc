/*
 * Admin controller for elev_quote records. It lists, creates, edits, prints and deletes quotes,
 * records a customer's sign-off, and turns a quote into an elev_contract with six newly inserted
 * article records. Each public action except Index first checks a permission and returns an
 * access-denied result, a Challenge or, in one case, empty JSON when the check fails. Status moves
 * through the quote service or direct assignment: printing turns Pending into
 * Waiting_for_signature, sending sets WaitingApprovalOwner, a new owner approval in Edit sets
 * AcceptedByOwner, and a customer signature sets BackFromCustomer. Signatures trigger e-mails to
 * active members of roles looked up by name, each carrying the quote's tokens. The remaining
 * actions create customers from a popup and return customer lists as JSON for select lists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nop.Services.Configuration;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

using Nop.Core;
using Nop.Core.Domain.Common;
using Nop.Core.Domain.Customers;
using Nop.Core.Infrastructure;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Common;
using Nop.Services.Customers;
using Nop.Services.Directory;
using Nop.Services.ExportImport;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Media;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Services.Tax;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;

using DevExpress.AspNetCore.Reporting;
using Nop.Web.Areas.Admin.Controllers;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Services.Orders;
using System;
using Nop.Web.Framework.Validators;
using FluentValidation;
using Nop.Plugin.FenriNia.Eevator.Models.Public;
using Nop.Web.Areas.Admin.Models.Customers;
using Nop.Services.Stores;
using Nop.Core.Domain.Catalog;
using Nop.Web.Framework.Extensions;
using Nop.Core.Domain.Messages;
using Nop.Core.Domain.Security;
using System.Collections;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevQuoteController : BaseAdminController
    {
        #region Fields

        private readonly ICustomerActivityService _customerActivityService;
        private readonly ICustomerService _customerService;
        /// <summary>
        /// The six article services below are used only by ExportToContract, each inserting one
        /// article record for the new contract.
        /// </summary>
        private readonly IElevArtContractCopyService _elevArtContractCopyContractService;
        private readonly IElevArtContractValueService _elevArtContractValuesContractService;
        private readonly IElevArtGeneralConditionService _elevArtGeneralConditionsContractService;
        private readonly IElevArtIntroDuctionService _ElevArtIntroductionContractService;
        private readonly IElevArtOpeningService _ElevArtOpeningContractService;
        private readonly IElevArtPurposeOfContractService _ElevArtPurposeOfContractContractService;
        /// <summary>
        /// Supplies the default article templates and contract numbers, and inserts the contract
        /// itself in ExportToContract.
        /// </summary>
        private readonly IElevContractService _elevContractService;
        private readonly IElevQuoteModelFactory _elevQuoteModelFactory;
        private readonly IElevQuoteService _elevQuoteService;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Held as the concrete provider type rather than an interface, because AddQuoteTokensAsync
        /// is called on it.
        /// </summary>
        private readonly SupportRequestsMessageTokenProvider _messageTokenProvider;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly ISettingService _settingService;
        private readonly IStoreContext _storeContext;
        private readonly IWorkflowMessageService _workflowMessageService;

        #endregion

        #region Ctor

        /// <summary>
        /// Only stores the injected services; the controller keeps no other state between requests.
        /// </summary>
        public ElevQuoteController(ICustomerActivityService customerActivityService,
                                   ICustomerService customerService,
                                   IElevArtContractCopyService elevArtContractCopyContractService,
                                   IElevArtContractValueService elevArtContractValuesContractService,
                                   IElevArtGeneralConditionService elevArtGeneralConditionsContractService,
                                   IElevArtIntroDuctionService elevArtIntroductionContractService,
                                   IElevArtOpeningService elevArtOpeningContractService,
                                   IElevArtPurposeOfContractService elevArtPurposeOfContractContractService,
                                   IElevContractService elevContractService,
                                   IElevQuoteModelFactory elevQuoteModelFactory,
                                   IElevQuoteService elevQuoteService,
                                   ILocalizationService localizationService,
                                   SupportRequestsMessageTokenProvider messageTokenProvider,
                                   INotificationService notificationService,
                                   IPermissionService permissionService,
                                   ISettingService settingService,
                                   IStoreContext storeContext,
                                   IWorkflowMessageService workflowMessageService)
        {
            _customerActivityService = customerActivityService;
            _customerService = customerService;
            _elevArtContractCopyContractService = elevArtContractCopyContractService;
            _elevArtContractValuesContractService = elevArtContractValuesContractService;
            _elevArtGeneralConditionsContractService = elevArtGeneralConditionsContractService;
            _ElevArtIntroductionContractService = elevArtIntroductionContractService;
            _ElevArtOpeningContractService = elevArtOpeningContractService;
            _ElevArtPurposeOfContractContractService = elevArtPurposeOfContractContractService;
            _elevContractService = elevContractService;
            _elevQuoteModelFactory = elevQuoteModelFactory;
            _elevQuoteService = elevQuoteService;
            _localizationService = localizationService;
            _messageTokenProvider = messageTokenProvider;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _settingService = settingService;
            _storeContext = storeContext;
            _workflowMessageService = workflowMessageService;
        }

        #endregion

        /// <summary>
        /// The quote's tokens (elev.Quote.*) for the e-mails about it
        /// </summary>
        protected virtual async Task<IList<Token>> GetQuoteTokensAsync(elev_quote elevQuote)
        {
            // A new list is built on each call, and the notify methods call this once per
            // recipient, so no token list is shared between messages.
            var tokens = new List<Token>();
            await _messageTokenProvider.AddQuoteTokensAsync(tokens, elevQuote);
            return tokens;
        }

        /// <summary>
        /// E-mails every active member of the owner role that the quote's customer approved it. The
        /// role must exist under EevatorDefaults.OwnerRoleName, because its Id is read without a
        /// null check.
        /// </summary>
        protected virtual async Task NotifyOwnerGroupThatCustomerSignQuote(elev_quote elevQuote)
        {
            var customerRoles = await _customerService.GetAllCustomerRolesAsync();
            var ownerRole = customerRoles.FirstOrDefault(c => c.Name == EevatorDefaults.OwnerRoleName);

            // The customer's full name is resolved from the quote's CustomerId and placed into the
            // HTML body that is sent to each owner.
            string customerName = await _customerService.GetCustomerFullNameAsync(await _customerService.GetCustomerByIdAsync(elevQuote.CustomerId));

            string notificationForQuoteManager = "<div>" +
                            "<div>" +
                           $"{customerName} has approved quotation #{elevQuote.QuoteId}" +
                            "</div > " +
                            "<div>" +
                             "Please refer to the attachment for details" +
                            "</div>" +
                            "</div>";

            // The role lookup above fetches all roles and picks the one by name; only its Id is
            // passed here to select the recipients.
            var ownerCustomers = await _customerService.GetAllCustomersAsync(customerRoleIds: new int[]
            {
                ownerRole.Id
            });

            var usersInOwnerRole = ownerCustomers;

            foreach (var user in usersInOwnerRole)
            {
                // Inactive accounts in the role are skipped, so a disabled owner gets no mail.
                if (user.Active)
                {
                    // A recipient with no LanguageId is passed 0 in its place; the token list is
                    // rebuilt for each recipient.
                    await _workflowMessageService.SendEevatorMessageAsync(EevatorDefaults.NOTIFY_OWNERGROUP_THAT_CUSTOMER_SIGN_QUOTE_TEMPLATE, user.Email, await _customerService.GetCustomerFullNameAsync(user), notificationForQuoteManager, user.LanguageId ?? 0, await GetQuoteTokensAsync(elevQuote));
                }
            }
        }

        /// <summary>
        /// Sends the "signed by both parties" notice to active users found by the owner and
        /// contracts role Ids. Both roles must exist by name, since both Ids are read directly.
        /// </summary>
        protected virtual async Task NotifyContractGroupThatCustomerSignQuote(elev_quote elevQuote)
        {
            var customerRoles = await _customerService.GetAllCustomerRolesAsync();
            var ownerRole = customerRoles.FirstOrDefault(c => c.Name == EevatorDefaults.OwnerRoleName);
            var elevSalesRole = customerRoles.FirstOrDefault(c => c.Name == EevatorDefaults.ContractsRoleName);

            // This plain-text body names only the quote number, unlike the owner notice, which
            // names the customer.
            string notificationForQuoteManager = $"Quotation #{elevQuote.QuoteId} which you created has been signed by both parties";

            // Both role Ids go into a single query; how a user holding both roles is counted is up
            // to the customer service.
            var ownerCustomers = await _customerService.GetAllCustomersAsync(customerRoleIds: new int[]
            {
                ownerRole.Id, elevSalesRole.Id
            });
            var usersInOwnerRole = ownerCustomers;

            foreach (var user in usersInOwnerRole)
            {
                if (user.Active)
                {
                    await _workflowMessageService.SendEevatorMessageAsync(EevatorDefaults.NOTIFY_CONTRACTGROUP_THAT_CUSTOMER_SIGNQUOTE_TEMPLATE, user.Email, await _customerService.GetCustomerFullNameAsync(user), notificationForQuoteManager, user.LanguageId ?? 0, await GetQuoteTokensAsync(elevQuote));
                }
            }
        }

        /// <summary>
        /// Tells the quote's own customer that the quote was approved. Recipients are narrowed to
        /// the install-customers role and to the e-mail address of the quote's customer.
        /// </summary>
        protected virtual async Task NotifyCustomerThatOwnerSignQuote(elev_quote elevQuote)
        {
            var customerRoles = await _customerService.GetAllCustomerRolesAsync();
            var customerRole = customerRoles.FirstOrDefault(c => c.Name == EevatorDefaults.InstallCustomersRoleName);

            string notificationForForQuoteAssignor = $"Quotation #{elevQuote.QuoteId} which has been assigned to {await _customerService.GetCustomerFullNameAsync(await _customerService.GetCustomerByIdAsync(elevQuote.CustomerId))} has been approved";
            // When the quote's customer cannot be found, the null-conditional passes a null email
            // filter instead of throwing.
            var customersToNotify = await _customerService.GetAllCustomersAsync(customerRoleIds: new int[] { customerRole.Id }, email: (await _customerService.GetCustomerByIdAsync(elevQuote.CustomerId))?.Email);

            // Unlike the two group notices, no Active check is made here, so every customer
            // returned is mailed.
            foreach (var customer in customersToNotify)
            {
                await _workflowMessageService.SendEevatorMessageAsync(EevatorDefaults.NOTIFY_CUSTOMER_THAT_OWNER_SIGNQUOTE_MESSAGE_TEMPLATE, customer.Email, await _customerService.GetCustomerFullNameAsync(customer), notificationForForQuoteAssignor, customer.LanguageId ?? 0, await GetQuoteTokensAsync(elevQuote));
            }
        }

        /// <summary>
        /// Throws ArgumentNullException when either list is null; otherwise the result is always
        /// null.
        /// </summary>
        protected virtual async Task<string> ValidateCustomerRolesAsync(IList<CustomerRole> customerRoles, IList<CustomerRole> existingCustomerRoles)
        {
            ArgumentNullException.ThrowIfNull(customerRoles);

            ArgumentNullException.ThrowIfNull(existingCustomerRoles);

            return null;
        }

        #region Properties

        #endregion
        #region Methods

        //list
        public virtual IActionResult Index()
        {
            // The bare controller URL goes straight to the list page, with no permission check of
            // its own; List performs it.
            return RedirectToAction("List");
        }

        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            // A blank search model is filled by the factory with its defaults before the list view
            // is rendered.
            var model = await _elevQuoteModelFactory.PrepareElevQuoteSearchModelAsync(new ElevQuoteSearchModel());
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevQuote/List.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> List(ElevQuoteSearchModel searchModel)
        {
            // The grid expects JSON, so the denial here is returned in the DataTables shape rather
            // than as a view.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return await AccessDeniedDataTablesJson();

            var model = await _elevQuoteModelFactory.PrepareElevQuoteListModelAsync(searchModel);

                // Draw is echoed back unchanged so the DataTables client can match this response
                // to the request that asked for it.
                return Json(new ElevQuoteListModel
                {
                    Draw = searchModel.Draw,
                    RecordsTotal = model.RecordsTotal,
                    RecordsFiltered = model.RecordsFiltered,
                    Data = model.Data
                });


        }

        // create
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            const string returnUrl = EevatorDefaults.PendingQuotationPage;
            // The new quote starts with only CreatedOnUtc set to now, and the return address is
            // the pending quotation page.
            var elevQuote = await _elevQuoteModelFactory.PrepareCreateQuoteModel(new elev_quote() { CreatedOnUtc = DateTime.UtcNow }, returnUrl, true);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevQuote/Create.cshtml", elevQuote);
        }

        //When we click on New quotation button in list
        //POST: save 
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Create(ElevQuoteModel model, bool continueEditing, IFormCollection form)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            // The factory decides validity; the error text below describes what it requires: a
            // customer and, without automatic numbering, a quote number that no other quotation
            // uses.
            if (await _elevQuoteModelFactory.ValidateCreateQuotation(model))
            { 
                var elevQuote = model.ToEntity<elev_quote>();
                // CreatedOnUtc is stamped on the server, so any value posted with the form is
                // replaced.
                elevQuote.CreatedOnUtc = DateTime.UtcNow;
                // With automatic numbering on, the generated number overwrites any QuoteId typed
                // into the form; with it off, the posted number is kept.
                if ((await _settingService.LoadSettingAsync<EevatorSettings>()).QuoteAutomaticNumbering)
                    elevQuote.QuoteId = await _elevQuoteService.GenerateQuoteNumberAsync();
                await _elevQuoteService.InsertElevQuoteAsync(elevQuote);

                // elevQuote.Id is read only after the insert, which is where the activity log
                // entry and the continue-editing model take it from.
                var cs = await _customerService.GetCustomerFullNameAsync(await _customerService.GetCustomerByIdAsync(elevQuote.CustomerId));
                await _customerActivityService.InsertActivityAsync("elev_quote.create",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewQuote"), elevQuote.Id, cs), elevQuote);

                // Because && binds tighter than ||, this reads: BackFromCustomer, or
                // AcceptedByOwner with the last approval by the owner role. Example: status
                // AcceptedByOwner with LastApprovedByRole set to another role sends nothing, while
                // BackFromCustomer sends regardless of role.
                if (elevQuote.Status == EevatorDefaults.StatusBackFromCustomer ||
                    elevQuote.Status == EevatorDefaults.StatusAcceptedByOwner && elevQuote.LastApprovedByRole == EevatorDefaults.QuoteApprovalRoleOwner)
                {
                    await NotifyOwnerGroupThatCustomerSignQuote(elevQuote);
                }

                await _notificationService.SuccessNotificationAsync(await _localizationService.GetResourceAsync("Admin.Plugin.Elev.ElevQuote.Added"));

                // Plain "save" returns to the list; only "save-continue" sets continueEditing and
                // falls through to redisplay the form.
                if (!continueEditing)
                {
                    return RedirectToAction("List");
                }

                // Copying the stored Id and number back into the model makes the redisplayed form
                // refer to the record that was just inserted.
                model.QuoteId = elevQuote.QuoteId;
                model.Id = elevQuote.Id;
                model = await _elevQuoteModelFactory.PrepareElevQuoteModelAsync(model, elevQuote, true);
                return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevQuote/Create.cshtml", model);
            }

            // Reached only when validation fails; nothing has been saved at this point.
            _notificationService.ErrorNotification("A quotation needs its customer and, without automatic numbering, a number that no other quotation has.");

            //prepare model
            model.ReturnUrl = EevatorDefaults.PendingQuotationPage;
            // The model is rebuilt with a null returnUrl argument, after ReturnUrl was set
            // directly on the line above, so the form's lists are refilled before it is
            // redisplayed.
            model = await _elevQuoteModelFactory.PrepareCreateQuoteModel(model,null,true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevQuote/Create.cshtml", model);
        }



        //When click on "Send" on edit page or on "Send" from list
        public virtual async Task<IActionResult> SendToManagerForApprove(int id)
        {
            // Reached by a plain GET from the edit page or the list, so a link visit is enough to
            // change the quote's status.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //try to get elev quote with the specified id
            var elevQuote = await _elevQuoteService.GetElevQuoteByIdAsync(id);
            // An unknown id redirects to the list without any message.
            if (elevQuote == null)
                return RedirectToAction("List");

            // The status change comes first, then SubmitDate is set and UpdateElevQuoteAsync saves
            // the entity, so the submit time is written by that update call.
            await _elevQuoteService.ChangeStatusAsync(elevQuote, EevatorDefaults.StatusWaitingApprovalOwner);
            elevQuote.SubmitDate = DateTime.UtcNow;

            await _elevQuoteService.UpdateElevQuoteAsync(elevQuote);
            // This log entry is formatted with QuoteId, the quote number, while the create and
            // delete entries use the record Id.
            await _customerActivityService.InsertActivityAsync("ElevQuote.SendToManageForApprove",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditQuote"), elevQuote.QuoteId), elevQuote);

            await _notificationService.SuccessNotificationAsync("Success to send quotation to manager.");
            return RedirectToAction("List");
        }

        //When we click on export to contract button in list
        //get
        public virtual async Task<IActionResult> ExportToContract(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //try to get elev quote with the specified id
            var elevQuote = await _elevQuoteService.GetElevQuoteByIdAsync(id);
            // Unlike the other actions, a missing quote here throws instead of redirecting to the
            // list.
            ArgumentNullException.ThrowIfNull(elevQuote);

            // The contract starts as Pending and dated now. QuoteId takes the quote's record Id,
            // not its quote number, and CorporateId is copied from the quote's CorporationId.
            var elevContract = new elev_contract
            { 
                Title = elevQuote.Title,
                CreatedOnUtc = DateTime.UtcNow,
                ContractDateUtc = DateTime.UtcNow,
                QuoteId = elevQuote.Id,
                CustomerId = elevQuote.CustomerId,
                StoreId = elevQuote.StoreId,
                CorporateId = elevQuote.CorporationId,
                statusId = (int)ElevContractStatus.Pending
            };
            // This localized label is the fallback Name for any article that has no default
            // template.
            var elevContractArt = await _localizationService.GetResourceAsync("enum.elev_quoteofcontractarcticle.article");

            // Each of the six articles follows the same pattern: fetch the default template, copy
            // its Name and Body into a new record, and insert it. With no default, Name becomes
            // the label above and Body stays null.
            var defaultOpening = await _elevContractService.GetDefaultElevArtOpeningAsync();
            var elevContractOpening = new elev_art_opening()
            {
                Name = defaultOpening?.Name ?? elevContractArt,
                Body = defaultOpening?.Body
            };
            await _ElevArtOpeningContractService.InsertElevArtOpeningAsync(elevContractOpening);

            var defaultContractValue = await _elevContractService.GetDefaultElevArtContractValueAsync();
            var elevContractArtContractValue = new elev_art_contract_value()
            {

                Name = defaultContractValue?.Name ?? elevContractArt,
                Body = defaultContractValue?.Body
            };
            await _elevArtContractValuesContractService.InsertElevArtContractValueAsync(elevContractArtContractValue);

            var defaultContractCopy = await _elevContractService.GetDefaultElevArtContractCopyAsync();
            var elevContractArtContractCopy = new elev_art_contract_copy()
            {

                Name = defaultContractCopy?.Name ?? elevContractArt,
                Body = defaultContractCopy?.Body
            };
            await _elevArtContractCopyContractService.InsertElevArtContractCopyAsync(elevContractArtContractCopy);

            var defaultGeneralCondition = await _elevContractService.GetDefaultElevArtGeneralConditionAsync();
            // The general condition article copies FullDescription rather than Body, matching the
            // fields of its own template.
            var elevContractArtGeneralCondition = new elev_art_generalcondition()
            {

                Name = defaultGeneralCondition?.Name ?? elevContractArt,
                FullDescription = defaultGeneralCondition?.FullDescription
            };
            await _elevArtGeneralConditionsContractService.InsertElevArtGeneralConditionAsync(elevContractArtGeneralCondition);

            var defaultIntroDuction = await _elevContractService.GetDefaultElevArtIntroDuctionAsync();
            var elevContractArtIntro = new elev_art_introduction()
            {

                Name = defaultIntroDuction?.Name ?? elevContractArt,
                Body = defaultIntroDuction?.Body
            };
            await _ElevArtIntroductionContractService.InsertElevArtIntroDuctionAsync(elevContractArtIntro);

            var defaultPurposeOfContract = await _elevContractService.GetDefaultElevArtPurposeOfContractAsync();
            var elevContractArtPurposeOfContract = new elev_art_purposeofcontract()
            {

                Name = defaultPurposeOfContract?.Name ?? elevContractArt,
                Body = defaultPurposeOfContract?.Body
            };
            await _ElevArtPurposeOfContractContractService.InsertElevArtPurposeOfContractAsync(elevContractArtPurposeOfContract);

            // The articles are inserted before the contract because their Ids are set only once
            // they are saved, and the contract refers to all six by Id.
            elevContract.ElevArtOpeningId = elevContractOpening.Id;
            elevContract.ElevArtContractValueId = elevContractArtContractValue.Id;
            elevContract.ElevArtContractCopyId = elevContractArtContractCopy.Id;
            elevContract.ElevArtGeneralConditionId = elevContractArtGeneralCondition.Id;
            elevContract.ElevArtIntroDuctionId = elevContractArtIntro.Id;
            elevContract.ElevArtPurposeOfContractId = elevContractArtPurposeOfContract.Id;
            // With InstallContractAutomaticNumbering off, ContractNum is left unset here and is
            // expected to be entered on the contract edit page.
            if ((await _settingService.LoadSettingAsync<EevatorSettings>()).InstallContractAutomaticNumbering)
                elevContract.ContractNum = await _elevContractService.GenerateContractNumberAsync();

            await _elevContractService.InsertElevContractAsync(elevContract);

            // Editing continues on the contract controller, using the Id that the insert just
            // assigned.
            return RedirectToAction("Edit", "ElevContract", new { id = elevContract.Id});
        }

        //For export quote to add link to customer on ExportQuote page
        public virtual async Task<IActionResult> PrintQuote(int id)
        {
            // Renders the printable quote that is handed to the customer, and may move its status
            // as it does so.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //try to get elev quote with the specified id
            var elevQuote = await _elevQuoteService.GetElevQuoteByIdAsync(id);
            if (elevQuote == null)
                return RedirectToAction("List");

            // Opening the print page marks a Pending quote as waiting for signature. Any other
            // status, for example WaitingApprovalOwner, is left unchanged, so printing again does
            // nothing further.
            if (elevQuote.Status == EevatorDefaults.StatusPending)
            {
                elevQuote.Status = EevatorDefaults.StatusWaiting_for_signature;
                await _elevQuoteService.UpdateElevQuoteAsync(elevQuote);
            }

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevQuote/PrintQuote.cshtml", await _elevQuoteModelFactory.PrepareElevQuoteModelAsync(null, elevQuote));
        }

        /// <summary>
        /// The create view is reused for editing; the factory fills it from the stored quote.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //try to get elev quote with the specified id
            var elevQuote = await _elevQuoteService.GetElevQuoteByIdAsync(id);
            if (elevQuote == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevQuoteModelFactory.PrepareElevQuoteModelAsync(null, elevQuote);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevQuote/Create.cshtml", model);
        }

        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Edit(ElevQuoteModel model, bool continueEditing, IFormCollection form)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //try to get elev quote with the specified id
            var elevQuote = await _elevQuoteService.GetElevQuoteByIdAsync(model.Id);
            if (elevQuote == null)
                return RedirectToAction("List");

            // The flag is captured before ToEntity overwrites the entity with the posted values,
            // so a new approval can be told apart from one that was already there.
            var approvedByOwner = elevQuote.ApprovedByOwner;
            // Every mapped field of the stored quote is replaced by the posted model before it is
            // saved.
            model.ToEntity(elevQuote);
            await _elevQuoteService.UpdateElevQuoteAsync(elevQuote);
            // The owner's approval given on this form is the owner approval step.
            if (elevQuote.ApprovedByOwner && !approvedByOwner)
                await _elevQuoteService.ChangeStatusAsync(elevQuote, EevatorDefaults.StatusAcceptedByOwner);
            // Example for the approval check above: stored false and posted true moves the status
            // to AcceptedByOwner, while stored true and posted true leaves the status as it was.
            await _customerActivityService.InsertActivityAsync("ElevQuote.EditQuote",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditQuote"), elevQuote.QuoteId), elevQuote);
            
            // The success message is queued before the redirect or redisplay below, so it appears
            // on whichever page comes next.
            await _notificationService.SuccessNotificationAsync(await _localizationService.GetResourceAsync("Plugins.FenriNia.Success.Elev.Quote.Update"));

            //prepare model
            model = await _elevQuoteModelFactory.PrepareElevQuoteModelAsync(model, elevQuote);

            //if it has back redirection then it's also navigate to back url after save
            if (!string.IsNullOrEmpty(model.ReturnUrl))
                return Redirect(model.ReturnUrl);

            // Without a ReturnUrl, the form is shown again rather than going back to the list.
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevQuote/Create.cshtml", model);
        }

        #region For Customer
        //For approve or request change

        public virtual async Task<IActionResult> EditForCustomer(int id)
        {
            // This screen records the customer's decision, and it sits behind the same quotes
            // permission as the admin pages.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //try to get elev quote with the specified id
            var elevQuote = await _elevQuoteService.GetElevQuoteByIdAsync(id);
            if (elevQuote == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevQuoteModelFactory.PrepareElevQuoteForCustomerModelAsync(null, elevQuote);

            // A separate view and factory method serve the customer-side form.
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevQuote/CustomerSupport.cshtml", model);
        }

        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> EditForCustomer(ElevQuoteModel model, bool continueEditing, IFormCollection form, string ReturnUrl)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //try to get elev quote with the specified id
            var elevQuote = await _elevQuoteService.GetElevQuoteByIdAsync(model.Id);
            if (elevQuote == null)
                return RedirectToAction("List");

            // SubmitDate is reset to now on every save from this form, not only on the first
            // signature.
            model.ToEntity(elevQuote);
            elevQuote.SubmitDate = DateTime.UtcNow;
            await _elevQuoteService.UpdateElevQuoteAsync(elevQuote);
            // The customer's signature sends the quote back to the owner group; signed by both parties
            // it goes on to the contract group, and the customer hears that it is approved.
            if (elevQuote.ApprovedByCustomer)
            {
                // The check reads the current flag and not a change in it, so every save with
                // ApprovedByCustomer set repeats the status change and the owner mail. Once
                // ApprovedByOwner is also set, the contract-group and customer mails are sent as
                // well.
                await _elevQuoteService.ChangeStatusAsync(elevQuote, EevatorDefaults.StatusBackFromCustomer);
                await NotifyOwnerGroupThatCustomerSignQuote(elevQuote);
                if (elevQuote.ApprovedByOwner)
                {
                    await NotifyContractGroupThatCustomerSignQuote(elevQuote);
                    await NotifyCustomerThatOwnerSignQuote(elevQuote);
                }
            }
            // This entry is formatted with the record Id, while the admin Edit entry uses QuoteId.
            await _customerActivityService.InsertActivityAsync("ElevQuote.EditQuote",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditQuote"), elevQuote.Id), elevQuote);
            await _notificationService.SuccessNotificationAsync(await _localizationService.GetResourceAsync("Plugins.FenriNia.Success.Elev.Quote.Update"));

            //prepare model
            model = await _elevQuoteModelFactory.PrepareElevQuoteForCustomerModelAsync(model, elevQuote);

            //if it has back redirection then it's also navigate to back url after save
            if (!string.IsNullOrEmpty(model.ReturnUrl))
                return Redirect(model.ReturnUrl);
            else
                return RedirectToAction("List");
        }
        #endregion
        //delete
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            // Only a POST can delete, and a missing id simply returns to the list.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //try to get elev quote with the specified id
            var elevQuote = await _elevQuoteService.GetElevQuoteByIdAsync(id);
            if (elevQuote == null)
                return RedirectToAction("List");

            await _elevQuoteService.DeleteElevQuoteAsync(elevQuote);

            // The log entry is written after the delete and reads the Id of the entity still held
            // in memory.
            await _customerActivityService.InsertActivityAsync("elev_quote.delete",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteQuote"), elevQuote.Id), elevQuote);

            await _notificationService.SuccessNotificationAsync(await _localizationService.GetResourceAsync("Admin.Common.Quote.Deleted"));

            return RedirectToAction("List");
        }

        /// <summary>
        /// Opens the popup for adding a customer from a quote. Without the customer-management
        /// permission it returns an empty mini model as JSON instead of an access-denied view.
        /// </summary>
        public virtual async Task<IActionResult> CreateCustomerPopup(int elevQuoteId)
        {
            //permission validation
            var isAdmin = await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageCustomers);
            if (!isAdmin)
            {
                // The factory is given a blank model and no quote, in contrast to the normal path,
                // which passes no model and the quote.
                var model2 = await _elevQuoteModelFactory.PrepareCustomerMiniModelAsync(new CustomerMiniModel(), null);
                return Json(model2);
            }

            //try to get the quote with the specified id
            var elevQuote = await _elevQuoteService.GetElevQuoteByIdAsync(elevQuoteId);
            if (elevQuote == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevQuoteModelFactory.PrepareCustomerMiniModelAsync(null, elevQuote);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ECustomerCompany/Customer_Create.cshtml", model);
        }
        [HttpPost]
        public virtual async Task<IActionResult> CreateCustomerPopup(CustomerMiniModel model)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageCustomers))
                return AccessDeniedView();

            // Both lookups run even when a field is blank; the condition below decides whether
            // either match blocks the creation.
            var customerByEmail = await _customerService.GetCustomerByEmailAsync(model.Email);
            var customerByUsername = await _customerService.GetCustomerByUsernameAsync(model.Username);
            // A duplicate stops the creation only when an existing registered customer matches the
            // e-mail or the username and both fields were filled in. Example: a blank Username
            // skips the check even if the e-mail is taken by a registered customer.
            if ((customerByEmail != null && await _customerService.IsRegisteredAsync(customerByEmail) ||
                    customerByUsername != null && await _customerService.IsRegisteredAsync(customerByUsername)) &&
                    !string.IsNullOrWhiteSpace(model.Email) && !string.IsNullOrWhiteSpace(model.Username))
            {
                return Json(new { Result = "error" });
            }
            var store = await _storeContext.GetCurrentStoreAsync();
            try
            {
                // The new customer is active right away and is recorded as registered in the
                // current store, with creation and last-activity times set to now.
                Customer cus = new Customer { CustomerGuid = Guid.NewGuid(), Username = model.Username, Email = model.Email, FirstName = model.FirstName, LastName = model.LastName,
                    Phone = model.Phone, Company = model.company_name, Active = true, CreatedOnUtc = DateTime.UtcNow, LastActivityDateUtc = DateTime.UtcNow, RegisteredInStoreId = store.Id };
                await _customerService.InsertCustomerAsync(cus);
                // The role is found by comparing names over the list returned here; only a role
                // named EevatorDefaults.InstallCustomersRoleName is mapped to the new customer.
                var customerRoles = await _customerService.GetAllCustomerRolesAsync(true);

                foreach (var customerRole in customerRoles)
                {
                    if (customerRole.Name == EevatorDefaults.InstallCustomersRoleName)
                    {
                        customerRoles.Add(customerRole);

                        // The mapping, the activity entry and the manager notice all happen only
                        // when that role is found; the loop then ends at the redirect.
                        await _customerService.AddCustomerRoleMappingAsync(new CustomerCustomerRoleMapping { CustomerId = cus.Id, CustomerRoleId = customerRole.Id });

                        await _customerActivityService.InsertActivityAsync("AddNewCustomer", await _localizationService.GetResourceAsync("ActivityLog.AddNewCustomer"), cus);

                        _notificationService.SuccessNotification($"Dear Manager, {store.Name} has created new customer {cus.LastName} working at {model.company_name}, please approve it!");

                        return RedirectToAction("CreateCustomerPopup");
                    }
                }

                // When no role matches, the customer is still saved, with no role mapping, and the
                // user is sent back to the popup.
                return RedirectToAction("CreateCustomerPopup");
            }
            catch
            {
                await _notificationService.ErrorNotificationAsync("There's something wrong with this form!Please check again Email, Password and Contact Name!");
                // Any exception in the block, from the insert or the role mapping, ends here. The
                // form is redisplayed with the posted values in the Customer_Create_Popup view,
                // not the Customer_Create view that the GET action uses.
                return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ECustomerCompany/Customer_Create_Popup.cshtml", model);
            }
        }


        #endregion

        #region Element Methods
        /// <summary>
        /// Feeds select lists with all customers that are not deleted, ordered by e-mail. Each item
        /// shows the e-mail, or the last name when the e-mail is null, and carries the customer Id
        /// as its value.
        /// </summary>
        public virtual async Task<IActionResult> GetCustomersOnly()
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageCustomers))
                return Challenge();

            var customers = await _customerService.GetAllCustomersAsync();

            var customerList = customers.Where(c => !c.Deleted).OrderBy(c => c.Email).Select(c =>
                new SelectListItem
            {
                Text = c.Email != null ? c.Email : c.LastName,
                Value = c.Id.ToString()
            }).ToList();
            
            return Json(customerList);
        }
        /// <summary>
        /// Same customer set and the same e-mail order as GetCustomersOnly, but each item shows
        /// first and last name. Example: FirstName null and LastName set gives just the last name,
        /// while both set gives them joined by one space.
        /// </summary>
        public virtual async Task<IActionResult> GetEmployeesOnly()
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageCustomers))
                return Challenge();

            // No role filter is applied, so every non-deleted customer appears in this list.
            var customers = await _customerService.GetAllCustomersAsync();

            var customerList = customers.Where(c => !c.Deleted).OrderBy(c => c.Email).Select(c =>
                new SelectListItem
                {
                    Text = (c.FirstName != null ? c.FirstName + " " : "") + (c.LastName != null ? c.LastName : ""),
                    Value = c.Id.ToString()
                }).ToList();

            return Json(customerList);
        }
        #endregion
    }
}
