using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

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

using DevExpress.AspNetCore;
using DevExpress.AspNetCore.Reporting;
using DevExpress.XtraReports.Web.Extensions;
using DevExpress.XtraReports.Parameters;
using Nop.Web.Areas.Admin.Controllers;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Services.Orders;
using DevExpress.Utils.About;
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
        
        protected virtual async Task NotifyOwnerGroupThatCustomerSignQuote(elev_quote elevQuote)
        {
            var customerRoles = await _customerService.GetAllCustomerRolesAsync();
            var ownerRole = customerRoles.FirstOrDefault(c => c.Name == "owner");

            string customerName = (await _ecustomerCompanyService.GetCustomerCompanyAsync(elevQuote.CustomerId)).name;

            string notificationForQuoteManager = "<div>" +
                            "<div>" +
                           $"{customerName} has approved quotation #{elevQuote.Number}" +
                            "</div > " +
                            "<div>" +
                             "Please refer to the attachment for details" +
                            "</div>" +
                            "</div>";

            var ownerCustomers = await _customerService.GetAllCustomersAsync(customerRoleIds: new int[]
            {
                ownerRole.Id
            });

            var usersInOwnerRole = ownerCustomers;

            foreach (var user in usersInOwnerRole)
            {
                if (user.Active)
                {
                    await _notificationService.InsertNotification(user.WorkingLanguageId, "Quotation was signed", notificationForQuoteManager, elevQuote.Id, Core.Domain.Notifications.NotificationType.NOTIFICATION_OWNER_SIGN_QUOTE, _ecustomerCompanyService, _customerService);
                }
            }
        }

        protected virtual async Task NotifyContractGroupThatCustomerSignQuote(elev_quote elevQuote)
        {
            var customerRoles = await _customerService.GetAllCustomerRolesAsync();
            var ownerRole = customerRoles.FirstOrDefault(c => c.Name == "owner");
            var elevSalesRole = customerRoles.FirstOrDefault(c => c.Name == "EleveatorSales");

            string notificationForQuoteManager = $"Quotation #{elevQuote.Number} which you created has been signed by both parties";

            var ownerCustomers = await _customerService.GetAllCustomersAsync(customerRoleIds: new int[]
            {
                ownerRole.Id, elevSalesRole.Id
            });
            var usersInOwnerRole = ownerCustomers;

            foreach (var user in usersInOwnerRole)
            {
                if (user.Active && (await _ecustomerEmployeeService.GetCustomerEmployeeByCustomerIdAsync(elevQuote.CreatedByCustomerId)).customer_companyId == (await _ecustomerEmployeeService.GetCustomerEmployeeByCustomerIdAsync(user.Id)).customer_companyId)
                {
                    await _notificationService.InsertNotification(user.WorkingLanguageId, "Quotation was signed", notificationForQuoteManager, elevQuote.Id, Core.Domain.Notifications.NotificationType.NOTIFICATION_OWNER_SIGN_QUOTE, _ecustomerCompanyService, _customerService);
                }
            }
        }

        protected virtual async Task NotifyCustomerThatOwnerSignQuote(elev_quote elevQuote)
        {
            var customerRoles = await _customerService.GetAllCustomerRolesAsync();
            var customerRole = customerRoles.FirstOrDefault(c => c.Name == "customer");

            string notificationForForQuoteAssignor = $"Quotation #{elevQuote.Number} which has been assigned to {(await _ecustomerCompanyService.GetCustomerCompanyAsync(elevQuote.CustomerId)).name} has been approved";
            var customersToNotify = await _customerService.GetAllCustomersAsync(customerRoleIds: new int[] { customerRole.Id }, email: (await _ecustomerCompanyService.GetCustomerCompanyAsync(elevQuote.CustomerId)).email);

            foreach (var customer in customersToNotify)
            {
                await _notificationService.InsertNotification(customer.WorkingLanguageId, "Quotation was approved", notificationForForQuoteAssignor, elevQuote.Id, Core.Domain.Notifications.NotificationType.QUOTATION_APPROVED, _ecustomerCompanyService);
            }
        }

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
            return RedirectToAction("List");
        }

        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(EevatorPermissionProvider.ManageElevQuotes))
                return AccessDeniedView();

            var model = await _elevQuoteModelFactory.PrepareElevQuoteListModelAsync(new ElevQuoteSearchModel());
            return View("Areas/Admin/Views/ElevQuote/List.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> List(ElevQuoteSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(EevatorPermissionProvider.ManageElevQuotes))
                return await _elevDataTablesHelperService.GetDataTablesResultAsync(() => { return Json(new { }); });

            var model = await _elevQuoteModelFactory.PrepareElevQuoteListModelAsync(searchModel);

            return await _elevDataTablesHelperService.GetDataTablesResultAsync(() =>
            {                
                return Json(new ElevQuoteListModel
                {
                    draw = searchModel.Draw,
                    recordsTotal = model.recordsTotal,
                    recordsFiltered = model.recordsFiltered,
                    data = model.data,
                    status = "success"
                });
            });


        }

        // create
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(EevatorPermissionProvider.ManageElevQuotes))
                return AccessDeniedView();

            const string returnUrl = EevatorDefaults.PendingQuotationPage;
            var elevQuote = await _elevQuoteModelFactory.PrepareCreateQuoteModel(new elev_quote() { CreatedByCustomerId = _workContext.GetCurrentCustomerAsync().Result.Id, DateCreated = DateTime.UtcNow, DateModified = DateTime.UtcNow}, returnUrl, true);

            return View("Areas/Admin/Views/ElevQuote/Create.cshtml", elevQuote);
        }

        //When we click on New quotation button in list
        //POST: save 
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Create(ElevQuoteModel model, bool continueEditing, IFormCollection form)
        {
            if (!await _permissionService.AuthorizeAsync(EevatorPermissionProvider.ManageElevQuotes))
                return AccessDeniedView();

            if (await _elevQuoteModelFactory.ValidateCreateQuotation(model))
            { 
                var elevQuote = model.ToEntity<elev_quote>();
                elevQuote.DateCreated = DateTime.UtcNow;
                elevQuote.DateModified = DateTime.UtcNow;
                elevQuote.CreatedByCustomerId = (await _workContext.GetCurrentCustomerAsync()).Id;
                await _elevQuoteService.InsertElevQuoteAsync(elevQuote);

                var cs = (await _ecustomerCompanyService.GetCustomerCompanyAsync(elevQuote.CustomerId)).name;
                await _customerActivityService.InsertActivityAsync("elev_quote.create",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewQuote"), elevQuote.Id, cs, elevQuote.TotalAmmount), elevQuote);

                if (elevQuote.Status == EevatorDefaults.StatusBackFromCustomer ||
                    elevQuote.Status == EevatorDefaults.StatusAcceptedByOwner && elevQuote.LastApprovedByRole == EevatorDefaults.QuoteApprovalRoleOwner)
                {
                    await NotifyOwnerGroupThatCustomerSignQuote(elevQuote);
                }

                await _notificationService.SuccessNotificationAsync(await _localizationService.GetResourceAsync("Admin.Plugin.Elev.ElevQuote.Added"));

                if (!continueEditing)
                {
                    return RedirectToAction("List");
                }

                model.Number = elevQuote.Number;
                model.Id = elevQuote.Id;
                return View("Areas/Admin/Views/ElevQuote/Create.cshtml", model);
            }

            await TempData.PrepareErrorsModelAsync(TempData, ModelState);

            //prepare model
            model.returnUrl = EevatorDefaults.PendingQuotationPage;
            model = await _elevQuoteModelFactory.PrepareCreateQuoteModel(model,null,true);

            //if we got this far, something failed, redisplay form
            return View(model);
        }



        //When click on "Send" on edit page or on "Send" from list
        public virtual async Task<IActionResult> SendToManagerForApprove(int id)
        {
            if (!await _permissionService.AuthorizeAsync(EevatorPermissionProvider.ManageElevQuotes))
                return AccessDeniedView();

            //try to get elev quote with the specified id
            var elevQuote = await _elevQuoteService.GetElevQuoteByIdAsync(id);
            if (elevQuote == null)
                return RedirectToAction("List");

            await _elevQuoteService.ChangeStatusAsync(elevQuote, EevatorDefaults.StatusWaitingApprovalOwner);
            elevQuote.SubmitDate = DateTime.UtcNow;

            await _elevQuoteService.UpdateElevQuoteAsync(elevQuote);
            await _customerActivityService.InsertActivityAsync("ElevQuote.SendToManageForApprove",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditQuote"), elevQuote.Number), elevQuote);

            await _notificationService.SuccessNotificationAsync("Success to send quotation to manager.");
            return RedirectToAction("List");
        }

        //When we click on export to contract button in list
        //get
        public virtual async Task<IActionResult> ExportToContract(int id)
        {
            if (!await _permissionService.AuthorizeAsync(EevatorPermissionProvider.ManageElevQuotes))
                return AccessDeniedView();

            //try to get elev quote with the specified id
            var elevQuote = await _elevQuoteService.GetElevQuoteByIdAsync(id);
            ArgumentNullException.ThrowIfNull(elevQuote);

            var elevContract = new elev_contract
            { 
                ItemOverview = elevQuote.ItemOverview,
                DateCreated = elevQuote.DateCreated,
                DateModified = DateTime.UtcNow,
                CreatedByCustomerId = elevQuote.CreatedByCustomerId,
                CustomerId = elevQuote.CustomerId,
                Currency = elevQuote.Currency,
                ExchangeRates = elevQuote.ExchangeRates,
                Notice = elevQuote.Notice
            };
            var elevContractArt = await _localizationService.GetResourceAsync("enum.elev_quoteofcontractarcticle.article");

            var elevContractOpening = new elev_art_opening()
            {
                ContentArcticle = elevContractArt,
                ContentArcticleType = "Text"
            };
            await _ElevArtOpeningContractService.InsertElevArtContractAsync(elevContractOpening);

            var elevContractArtContractValue = new elev_art_contract_value()
            {

                ContentArcticle = elevContractArt,
                ContentArcticleType = "Text"
            };
            await _elevArtContractValuesContractService.InsertElevArtContractAsync(elevContractArtContractValue);

            var elevContractArtContractCopy = new elev_art_contract_copy()
            {

                ContentArcticle = elevContractArt,
                ContentArcticleType = "Text"
            };
            await _elevArtContractCopyContractService.InsertElevArtContractAsync(elevContractArtContractCopy);

            var elevContractArtGeneralCondition = new elev_art_generalcondition()
            {

                ContentArcticle = elevContractArt,
                ContentArcticleType = "Text"
            };
            await _elevArtGeneralConditionsContractService.InsertElevArtContractAsync(elevContractArtGeneralCondition);

            var elevContractArtIntro = new elev_art_introduction()
            {

                ContentArcticle = elevContractArt,
                ContentArcticleType = "Text"
            };
            await _ElevArtIntroductionContractService.InsertElevArtContractAsync(elevContractArtIntro);

            var elevContractArtPurposeOfContract = new elev_art_purposeofcontract()
            {

                ContentArcticle = elevContractArt,
                ContentArcticleType = "Text"
            };
            await _ElevArtPurposeOfContractContractService.InsertElevArtContractAsync(elevContractArtPurposeOfContract);

            await _elevContractService.UpdateElevContractAsync(elevContract);

            await _elevContractService.InsertElevContractAsync(elevContract);

            var elevContractExport = new elev_contract_export
            {

                QuoteContract = elevContract.Id,
                Content = elevQuote.ItemOverview
            };
            await _elevContractExportService.InsertElevContractAsync(elevContractExport);

            elevContract.DocumentNumber = elevContractExport.Id.ToString();
            return RedirectToAction("Edit", "ElevContract", new { id = elevContract.Id});
        }

        //For export quote to add link to customer on ExportQuote page
        public virtual async Task<IActionResult> PrintQuote(int id)
        {
            if (!await _permissionService.AuthorizeAsync(EevatorPermissionProvider.ManageElevQuotes))
                return AccessDeniedView();

            //try to get elev quote with the specified id
            var elevQuote = await _elevQuoteService.GetElevQuoteByIdAsync(id);
            if (elevQuote == null)
                return RedirectToAction("List");

            if (elevQuote.Status == EevatorDefaults.StatusPending)
            {
                elevQuote.Status = EevatorDefaults.StatusWaiting_for_signature;
                await _elevQuoteService.UpdateElevQuoteAsync(elevQuote);
            }

            return RedirectToAction("Index","EevatorExport", new {elevQuote.Id});
        }

        public virtual async Task<IActionResult> Edit(int id)
        {
            if (!await _permissionService.AuthorizeAsync(EevatorPermissionProvider.ManageElevQuotes))
                return AccessDeniedView();

            //try to get elev quote with the specified id
            var elevQuote = await _elevQuoteService.GetElevQuoteByIdAsync(id);
            if (elevQuote == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevQuoteModelFactory.PrepareElevQuoteModelAsync(null, elevQuote);

            return View("Areas/Admin/Views/ElevQuote/Create.cshtml", model);
        }

        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Edit(ElevQuoteModel model, bool continueEditing, IFormCollection form)
        {
            if (!await _permissionService.AuthorizeAsync(EevatorPermissionProvider.ManageElevQuotes))
                return AccessDeniedView();

            //try to get elev quote with the specified id
            var elevQuote = await _elevQuoteService.GetElevQuoteByIdAsync(model.Id);
            if (elevQuote == null)
                return RedirectToAction("List");

            automapper.Map(model, elevQuote);
            elevQuote.DateModified = DateTime.UtcNow;
            await _elevQuoteService.UpdateElevQuoteAsync(elevQuote);
            await _customerActivityService.InsertActivityAsync("ElevQuote.EditQuote",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditQuote"), elevQuote.Number), elevQuote);
            
            await _notificationService.SuccessNotificationAsync(await _localizationService.GetResourceAsync("Plugins.FenriNia.Success.Elev.Quote.Update"));

            //prepare model
            model = await _elevQuoteModelFactory.PrepareElevQuoteModelAsync(model, elevQuote);

            //if it has back redirection then it's also navigate to back url after save
            if (!string.IsNullOrEmpty(model.returnUrl))
                return Redirect(model.returnUrl);

            return View("Areas/Admin/Views/ElevQuote/Create.cshtml", model);
        }

        #region For Customer
        //For approve or request change

        public virtual async Task<IActionResult> EditForCustomer(int id)
        {
            if (!await _permissionService.AuthorizeAsync(EevatorPermissionProvider.ManageElevQuotes))
                return AccessDeniedView();

            //try to get elev quote with the specified id
            var elevQuote = await _elevQuoteService.GetElevQuoteByIdAsync(id);
            if (elevQuote == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevQuoteModelFactory.PrepareElevQuoteForCustomerModelAsync(null, elevQuote);

            return View("Areas/Admin/Views/ElevQuote/CustomerSupport.cshtml", model);
        }

        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> EditForCustomer(ElevQuoteModel model, bool continueEditing, IFormCollection form, string ReturnUrl)
        {
            if (!await _permissionService.AuthorizeAsync(EevatorPermissionProvider.ManageElevQuotes))
                return AccessDeniedView();

            //try to get elev quote with the specified id
            var elevQuote = await _elevQuoteService.GetElevQuoteByIdAsync(model.Id);
            if (elevQuote == null)
                return RedirectToAction("List");

            automapper.Map(model, elevQuote);
            elevQuote.SubmitDate = DateTime.UtcNow;
            await _elevQuoteService.UpdateElevQuoteAsync(elevQuote);
            await _customerActivityService.InsertActivityAsync("ElevQuote.EditQuote",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditQuote"), elevQuote.Id), elevQuote);
            await _notificationService.SuccessNotificationAsync(await _localizationService.GetResourceAsync("Plugins.FenriNia.Success.Elev.Quote.Update"));

            //prepare model
            model = await _elevQuoteModelFactory.PrepareElevQuoteForCustomerModelAsync(model, elevQuote);

            //if it has back redirection then it's also navigate to back url after save
            if (!string.IsNullOrEmpty(model.returnUrl))
                return Redirect(model.returnUrl);
            else
                return RedirectToAction("Index","ProductQuote",new {elevQuote.RemoveLink});
        }
        #endregion
        //delete
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(EevatorPermissionProvider.ManageElevQuotes))
                return AccessDeniedView();

            //try to get elev quote with the specified id
            var elevQuote = await _elevQuoteService.GetElevQuoteByIdAsync(id);
            if (elevQuote == null)
                return RedirectToAction("List");

            await _elevQuoteService.DeleteElevQuoteAsync(elevQuote);

            await _customerActivityService.InsertActivityAsync("elev_quote.delete",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteQuote"), elevQuote.Id), elevQuote);

            await _notificationService.SuccessNotificationAsync(await _localizationService.GetResourceAsync("Admin.Common.Quote.Deleted"));

            return RedirectToAction("List");
        }

        public virtual async Task<IActionResult> CreateCustomerPopup(int elevQuoteId)
        {
            //permission validation
            var isAdmin = await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageCustomers);
            if (!isAdmin)
            {
                var model2 = await _ecustomerModelFactory.PrepareCustomerModelAsync(new CustomerModel(), null, isAdmin: false);
                return await _elevDataTablesHelperService.GetDataTablesResultAsync(() => { return Json(model2); });
            }

            //try to get customer user with the specified id
            var customer = await _customerService.GetCustomerByIdAsync(elevQuoteId);
            if (customer == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _ecustomerModelFactory.PrepareCustomerModelAsync(null, customer, isAdmin: true);

            return View("Areas/Admin/Views/ECustomerCompany/Customer_Create.cshtml", model);
        }
        [HttpPost]
        public virtual async Task<IActionResult> CreateCustomerPopup(CustomerMiniModel model)
        {
            var customerByEmail = await _customerService.GetCustomerByEmailAsync(model.Email);
            var customerByUsername = await _customerService.GetCustomerByUsernameAsync(model.Username);
            if ((customerByEmail != null && await _customerService.IsRegisteredAsync(customerByEmail) ||
                    customerByUsername != null && await _customerService.IsRegisteredAsync(customerByUsername)) &&
                    !string.IsNullOrWhiteSpace(model.Email) && !string.IsNullOrWhiteSpace(model.Username))
            {
                return Json(new { Result = "error" });
            }
            var store = await _storeContext.GetCurrentStoreAsync();
            try
            {
                Customer cus = await _customerRegistrationService.CreateCustomerPopup(model);
                var customerRoles = IarrayToIList<CustomerRole>(await _customerService.GetAllCustomerRolesAsync(true));

                foreach (var customerRole in customerRoles)
                {
                    if (customerRole.Name == EevatorDefaults.CustomerRoleName)
                    {
                        customerRoles.Add(customerRole);

                        await _customerService.AddCustomerRoleMappingAsync(new CustomerCustomerRoleMapping { CustomerId = cus.Id, CustomerRoleId = customerRole.Id });

                        await _customerActivityService.InsertActivityAsync("AddNewCustomer", await _localizationService.GetResourceAsync("ActivityLog.AddNewCustomer"), cus);

                        await _ecustomerCompanyService.InsertCustomerCompanyAsync(new customer_company
                        {
                            name = cus.LastName,
                            tel = cus.Phone,
                            email = cus.Email,
                            guid = Guid.NewGuid()
                        });

                        await _notificationService.InsertNotification((await _workContext.GetCurrentCustomerAsync()).WorkingLanguageId, "New CUSTOMER  - Eleveator", $"Dear Manager, {store.Name} has created new customer {cus.LastName} working at {model.company_name}, please approve it!",
                            EevatorDefaults.UnApprovedCustomerPage, Core.Domain.Notifications.NotificationType.New_Customer_Notification, _ecustomerCompanyService);

                        return RedirectToAction("CreateCustomerPopup");
                    }
                }

                return RedirectToAction("CreateCustomerPopup");
            }
            catch
            {
                await _notificationService.ErrorNotificationAsync("There's something wrong with this form!Please check again Email, Password and Contact Name!");
                return View("Areas/Admin/Views/ECustomerCompany/Customer_Create_Popup.cshtml", model);
            }
        }


        #endregion

        #region Element Methods
        public virtual async Task<IActionResult> GetCustomersOnly()
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageCustomers))
                return Challenge();

            var customers = await _customerService.GetAllCustomersAsync(ignoreSubscribers: true);

            var customerList = customers.Where(c => !c.Deleted).OrderBy(c => c.Email).Select(c =>
                new SelectListItem
            {
                Text = c.Email != null ? c.Email : c.LastName,
                Value = c.Id.ToString()
            }).ToList();
            
            return Json(customerList);
        }
        public virtual async Task<IActionResult> GetEmployeesOnly()
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageCustomers))
                return Challenge();

            var customers = await _customerService.GetAllCustomersAsync(ignoreSubscribers: true);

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
