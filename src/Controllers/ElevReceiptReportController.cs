using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Nop.Core.Domain.Customers;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Extensions;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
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

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevReceiptReportController : BaseAdminController
    {
        #region Utilities
        protected virtual async Task NotifyOwnerGroupThatCustomerSignReceiptReport(elev_receipt_report elevReceiptReport)
        {
            var locales = await _localizationService.GetResourceStringAsync("eevator.elev.receipt.report.notifyownergroupabout");
            locales = locales.Replace("«customernumber»", elevReceiptReport.customer_id.ToString());
            locales = locales.Replace("«receiptreportid»", elevReceiptReport.ServiceRequestNumber.ToString());


            var ownRoleid = await _customerRoleService.GetCustomerRoleBySystemNameAsync(SystemCustomerRoleNames.Owner);
            var ownoleid = ownRoleid.Id;
            var CustomerRoleMapping = _customerService.GetAllCustomersAsync().Result;

            Customer ownrole = new Customer();
            foreach (var OwnerTypeItem in CustomerRoleMapping)
            {
                var customers = await _customerService.GetCustomerRolesAsync(OwnerTypeItem);
                var ownroleids = customers.Select(role => role.Id).ToList();

                if (ownroleids.Contains(ownoleid))
                {
                    ownrole = OwnerTypeItem;
                    await _notificationService.SendNotificationAsync(ownrole, $"{locales} ", $" {locales}  ", "util", $"/Admin/Customer/Edit/{Convert.ToInt32(elevReceiptReport.customer_id)}");



                }

            }
        }

        protected virtual async Task NotifyMaintenanceGroupThatCustomerSignReceiptReport(elev_receipt_report elevReceiptReport)
        {

            var locales = "تم اعتماد  بانود التسليم(الخدمة) لهذا الزبون(ورقمه) ويمكنك عمل مراجعة " + elevReceiptReport.ServiceRequestNumber + elevReceiptReport.customer_id; ;


            var mainRole = await _customerRoleService.GetCustomerRoleBySystemNameAsync(SystemCustomerRoleNames.MaintenanceSalesMan);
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

                    await _notificationService.SendNotificationAsync(maintenancerole, $"{locales} ", $" {locales}  ", "util", $"/Admin/Customer/Edit/{Convert.ToInt32(elevReceiptReport.customer_id)}");

                }

            }
        }


        protected virtual async Task NotifyCustomerThatOwnerSignReceiptReport(elev_receipt_report elevReceiptReport)
        {
            var customer = await _customerService.GetCustomerByIdAsync(elevReceiptReport.customer_id);

            await _notificationService.SendNotificationAsync(customer, $"تم اعتماد  بون التسليم(الخدمة) رقم {elevReceiptReport.ServiceRequestNumber}", $"تم اعتماد  بون التسليم(الخدمة) رقم {elevReceiptReport.ServiceRequestNumber}", "/ElevReceiptReport/EditForCustomer/" + elevReceiptReport.Id);


        }

        protected virtual async Task UpdateAttributeLocalesAsync(elev_receipt_report elevReceiptReport, ElevReceiptReportModel model)
        {
            foreach (var otherReportModel in model.Problems)
            {
            }
        }


        protected virtual async Task UpdateLocalesAsync(elev_receipt_report_pledge elevReceiptReportPledge, ElevReceiptReportPledgeModel model)
        {
            foreach (var localized in model.Problems)
            {
            }
        }



        #endregion


        #region Methods

        public virtual IActionResult Index()
        {
            return RedirectToAction("List");
        }




        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(elevPermissionProvider.ManageOnProducts))
                return AccessDeniedView();

            var model = new ElevReceiptReportSearchModel();

            model = await _elevReceiptReportModelFactory.PrepareElevReceiptReportSearchModelAsync(model);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/Elevreceiptreport/List.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> ElevReceiptReportList(ElevReceiptReportSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(elevPermissionProvider.ManageOnProducts))
                return await AccessDeniedDataTablesJson();

            var model = await _elevReceiptReportModelFactory.PrepareElevReceiptReportListModelAsync(searchModel);


            return Json(model);
        }

        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(elevPermissionProvider.ManageOnProducts))
                return AccessDeniedView();

            var model = await _elevReceiptReportModelFactory.PrepareElevReceiptReportModelAsync(new ElevReceiptReportModel(), null);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevReceiptReport/Create.cshtml", model);
        }

        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevReceiptReportModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(elevPermissionProvider.ManageOnProducts))
                return AccessDeniedView();

            var elevReceiptReport = model.ToEntity<elev_receipt_report>();

            elevReceiptReport.StateProvinceId = 1;

            elevReceiptReport.CustomerRoleId = 1;


            elevReceiptReport.Workingduration = await _localizationService.GetResourceStringAsync("FenriNia.client.workingduration");
            elevReceiptReport.Customer = await _customerService.GetCustomerByIdAsync(elevReceiptReport.customer_id);
            await _elevReceiptReportService.InsertElevReceiptReportAsync(elevReceiptReport);

            //activity log
            await _customerActivityService.InsertActivityAsync("AddNewElevReceiptReport", await _localizationService.GetResourceStringAsync("ActivityLog.AddNewElevReceiptReport"), elevReceiptReport);

            _notificationService.SuccessNotification(await _localizationService.GetResourceStringAsync("Admin.Eevator.ElevReceiptReports.Added"));

            if (!continueEditing)
                return RedirectToAction("List");

            model = await _elevReceiptReportModelFactory.PrepareElevReceiptReportModelAsync(model, elevReceiptReport, true);

            return RedirectToAction("Edit", new { id = elevReceiptReport.Id, showtour = true });
        }

        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(elevPermissionProvider.ManageOnProducts))
                return AccessDeniedView();

            //try to get a receipt report with the specified id
            var elevReceiptReport = await _elevReceiptReportService.GetElevReceiptReportByIdAsync(id);
            if (elevReceiptReport == null || elevReceiptReport.Deleted)
                return RedirectToAction("List");

            var model = await _elevReceiptReportModelFactory.PrepareElevReceiptReportModelAsync(null, elevReceiptReport);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevReceiptReport/Edit.cshtml", model);
        }

        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevReceiptReportModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(elevPermissionProvider.ManageOnProducts))
                return AccessDeniedView();

            //try to get a receipt report with the specified id
            var elevReceiptReport = await _elevReceiptReportService.GetElevReceiptReportByIdAsync(model.Id);
            if (elevReceiptReport == null || elevReceiptReport.Deleted)
                return RedirectToAction("List");

            elevReceiptReport = model.ToEntity(elevReceiptReport);

            elevReceiptReport.Customer = await _customerService.GetCustomerByIdAsync(elevReceiptReport.customer_id);

            await _elevReceiptReportService.UpdateElevReceiptReportAsync(elevReceiptReport);

            //activity log
            await _customerActivityService.InsertActivityAsync("AddNewElevReceiptReport", await _localizationService.GetResourceStringAsync("ActivityLog.AddNewElevReceiptReport"), elevReceiptReport);

            _notificationService.SuccessNotification(await _localizationService.GetResourceStringAsync("Admin.Eevator.ElevReceiptReports.Added"));

            if (!continueEditing)
                return RedirectToAction("List");

            model = await _elevReceiptReportModelFactory.PrepareElevReceiptReportModelAsync(model, elevReceiptReport, true);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevReceiptReport/Edit.cshtml", model);
        }


        public virtual async Task<IActionResult> EditForCustomer(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(elevPermissionProvider.ManageOnProducts))
                return AccessDeniedView();

            //try to get a receipt report with the specified id
            var elevReceiptReport = await _elevReceiptReportService.GetElevReceiptReportByIdAsync(id);
            if (elevReceiptReport == null || elevReceiptReport.Deleted)
                return RedirectToAction("List");

            var model = await _elevReceiptReportModelFactory.PrepareElevReceiptReportModelAsync(null, elevReceiptReport);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevReceiptReport/EditForCustomer.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> EditForCustomer(ElevReceiptReportModel model, IFormCollection form, string ReturnUrl)
        {
            if (!await _permissionService.AuthorizeAsync(elevPermissionProvider.ManageOnProducts))
                return AccessDeniedView();

            //try to get a receipt report with the specified id
            var elevReceiptReport = await _elevReceiptReportService.GetElevReceiptReportByIdAsync(model.Id);
            if (elevReceiptReport == null || elevReceiptReport.Deleted)
                return RedirectToAction("List");

            elevReceiptReport = model.ToEntity(elevReceiptReport);

            await _elevReceiptReportService.UpdateElevReceiptReportAsync(elevReceiptReport);

            //activity log
            await _customerActivityService.InsertActivityAsync("AddNewElevReceiptReport", await _localizationService.GetResourceStringAsync("ActivityLog.AddNewElevReceiptReport"), elevReceiptReport);

            await NotifyOwnerGroupThatCustomerSignReceiptReport(elevReceiptReport);
            await NotifyMaintenanceGroupThatCustomerSignReceiptReport(elevReceiptReport);

            return RedirectToAction("Index", "Home", new { area = AreaNames.Admin });
        }

        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(elevPermissionProvider.ManageOnProducts))
                return AccessDeniedView();

            //try to get a receipt report with the specified id
            var elevReceiptReport = await _elevReceiptReportService.GetElevReceiptReportByIdAsync(id);
            if (elevReceiptReport == null)
                return RedirectToAction("List");

            await _elevReceiptReportService.DeleteElevReceiptReportAsync(elevReceiptReport);
            await NotifyCustomerThatOwnerSignReceiptReport(elevReceiptReport);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevReceiptReport", await _localizationService.GetResourceStringAsync("ActivityLog.DeleteElevReceiptReport"), elevReceiptReport);

            _notificationService.SuccessNotification(await _localizationService.GetResourceStringAsync("Admin.Eevator.ElevReceiptReports.Deleted"));

            return RedirectToAction("Index", "Home", new { area = AreaNames.Admin });
        }

        #endregion

        #region  الاضرار الموجودة في القرار

        #region Other Reports

        [HttpPost]
        public virtual async Task<IActionResult> ElevReceiptReportPledges(ElevReceiptReportPledgeSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(elevPermissionProvider.ManageOnProducts))
                return await AccessDeniedDataTablesJson();

            var model = await _elevReceiptReportModelFactory.PrepareElevReceiptReportPledgeListModelAsync(searchModel);

            return Json(model);
        }

        public virtual async Task<IActionResult> ElevReceiptReportPledgeCreatePopup(int elevReceiptReportId)
        {
            if (!await _permissionService.AuthorizeAsync(elevPermissionProvider.ManageOnProducts))
                return AccessDeniedView();

            //try to get a receipt report with the specified id
            var elevReceiptReport = await _elevReceiptReportService.GetElevReceiptReportByIdAsync(elevReceiptReportId)
                       ?? throw new ArgumentException("No elevReceiptReport  found with the specified id");

            //prepare model
            var model = await _elevReceiptReportModelFactory.PrepareElevReceiptReportPledgeModelAsync(new ElevReceiptReportPledgeModel(), elevReceiptReport);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevReceiptReport/ElevReceiptReportPledgeCreate.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> ElevReceiptReportPledgeCreatePopup(ElevReceiptReportPledgeModel model)
        {
            if (!await _permissionService.AuthorizeAsync(elevPermissionProvider.ManageOnProducts))
                return AccessDeniedView();

            //try to get a receipt report with the specified id
            var elevReceiptReport = await _elevReceiptReportService.GetElevReceiptReportByIdAsync(model.ElevReceiptReportId)
                       ?? throw new ArgumentException("No elevReceiptReport found with the specified id");

            if (ModelState.IsValid)
            {
                var elevReceiptReportPledge = model.ToEntity<elev_receipt_report_pledge>();

                await UpdateLocalesAsync(elevReceiptReportPledge, model);

                await _elevReceiptReportService.InsertElevReceiptReportPledgeAsync(elevReceiptReportPledge);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewelevReceiptReportPledge", await _localizationService.GetResourceStringAsync("ActivityLog.AddNewelevReceiptReportPledge"), elevReceiptReportPledge);

                _notificationService.SuccessNotification(await _localizationService.GetResourceStringAsync("Admin.Eevator.elevReceiptReportPledges.Added"));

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
            if (!await _permissionService.AuthorizeAsync(elevPermissionProvider.ManageOnProducts))
                return AccessDeniedView();

            //try to get a pledge with the specified id
            var elevReceiptReportPledge = await _elevReceiptReportService.GetElevReceiptReportPledgeByIdAsync(id)
                       ?? throw new ArgumentException("No attribute mapping found with the specified id");

            //try to get the receipt report of the pledge
            var elevReceiptReport = await _elevReceiptReportService.GetElevReceiptReportByIdAsync(elevReceiptReportPledge.elev_receipt_report_id)
                       ?? throw new ArgumentException("No elevator company attribute found with the specified id");

            //prepare model
            var model = await _elevReceiptReportModelFactory.PrepareElevReceiptReportPledgeModelAsync(null, elevReceiptReport, false, elevReceiptReportPledge);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevReceiptReport/ElevReceiptReportPledgeEdit.cshtml", model);
        }

        //edit
        [HttpPost]
        public virtual async Task<IActionResult> ElevReceiptReportPledgeEditPopup(ElevReceiptReportPledgeModel model)
        {
            if (!await _permissionService.AuthorizeAsync(elevPermissionProvider.ManageOnProducts))
                return AccessDeniedView();

            //try to get a pledge with the specified id
            var elevReceiptReportPledge = await _elevReceiptReportService.GetElevReceiptReportPledgeByIdAsync(model.Id)
                       ?? throw new ArgumentException("No attribute mapping found with the specified id");

            //try to get the receipt report of the pledge
            var elevReceiptReport = await _elevReceiptReportService.GetElevReceiptReportByIdAsync(elevReceiptReportPledge.elev_receipt_report_id)
                       ?? throw new ArgumentException("No elevator company attribute found with the specified id");

            if (ModelState.IsValid)
            {
                elevReceiptReportPledge = model.ToEntity(elevReceiptReportPledge);

                await UpdateLocalesAsync(elevReceiptReportPledge, model);

                await _elevReceiptReportService.UpdateElevReceiptReportPledgeAsync(elevReceiptReportPledge);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditelevReceiptReportPledge", await _localizationService.GetResourceStringAsync("ActivityLog.EditelevReceiptReportPledge"), elevReceiptReportPledge);

                _notificationService.SuccessNotification(await _localizationService.GetResourceStringAsync("Admin.Eevator.elevReceiptReportPledges.Added"));

                ViewBag.RefreshPage = true;

                return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevReceiptReport/ElevReceiptReportPledgeEdit.cshtml", model);
            }

            //prepare model
            model = await _elevReceiptReportModelFactory.PrepareElevReceiptReportPledgeModelAsync(model, elevReceiptReport, true);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevReceiptReport/ElevReceiptReportPledgeEdit.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> ElevReceiptReportPledgeDelete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(elevPermissionProvider.ManageOnProducts))
                return AccessDeniedView();

            //try to get a pledge with the specified id
            var elevReceiptReportPledge = await _elevReceiptReportService.GetElevReceiptReportPledgeByIdAsync(id)
                       ?? throw new ArgumentException("No attribute mapping found with the specified id");

            await _elevReceiptReportService.DeleteElevReceiptReportPledgeAsync(elevReceiptReportPledge);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteelevReceiptReportPledge", await _localizationService.GetResourceStringAsync("ActivityLog.DeleteelevReceiptReportPledge"), elevReceiptReportPledge);

            return new NullJsonResult();
        }

        public virtual async Task<IActionResult> GetElevReceiptReportPledgesByElevReceiptReportId(string elevReceiptReportId, bool? addSelectStateItem, bool? addAsterisk)
        {
            //this action method gets called via an ajax request
            if (string.IsNullOrEmpty(elevReceiptReportId))
                return Content(string.Empty);

            var elevReceiptReport = await _elevReceiptReportService.GetElevReceiptReportByIdAsync(Convert.ToInt32(elevReceiptReportId));

            if (elevReceiptReport == null)
                return Content(string.Empty);

            var elevReceiptReportPledges = await _elevReceiptReportService.GetElevReceiptReportPledgesAsync(Convert.ToInt32(elevReceiptReport.Id));

            //prepare model
            var result = (from elevReceiptReportPledge in elevReceiptReportPledges
                          select new { id = elevReceiptReportPledge.Id, name = elevReceiptReportPledge.elev_receipt_report_pledge_name }).ToList()
                          .Select(elevReceiptReportPledge => new
                          {
                              id = elevReceiptReportPledge.id.ToString(),
                              name = elevReceiptReportPledge.name
                          }).ToList();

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

            return Json(result);
        }
        #endregion
        #endregion

    }
}
