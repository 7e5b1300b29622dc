/*
 * Runs the admin pages for elev_contract_extension records: a list page with a JSON grid feed,
 * plus create, edit, delete and a print redirect. Every action except the GET list first checks
 * ManageQuotesContracts. The model factory builds the view models and also performs inserts and
 * updates, while the service loads and deletes entities. Successful writes save the localized
 * texts, log an activity, queue a notification and then redirect to Edit or List. When the model
 * state is invalid, the same model is prepared again with the flag set to true, and the form is
 * shown again.
 */
using Nop.Plugin.FenriNia.Eevator.Services;
using System;
using System.Threading.Tasks;
using AutoMapper;
using DevExpress.AspNetCore.Reporting;
using DevExpress.XtraReports.UI;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Nop.Core;
using Nop.Services.Configuration;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Framework.Mvc.Filters;

using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Common;
using Nop.Web.Framework.Models.Extensions;
using Nop.Services.Localization;
using Nop.Web.Framework.Controllers;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.Extensions.Localization;


namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevContractExtensionController : BaseAdminController
    {
        #region Fields

        private readonly ICustomerActivityService _customerActivityService;
        /// <summary>
        /// The factory prepares the search, list and edit models, and it also writes inserts and
        /// updates, so it is more than a read-only builder.
        /// </summary>
        private readonly IElevContractExtensionModelFactory _elevContractExtensionModel;
        private readonly IElevContractExtensionService _elevContractExtensionService;
        private readonly ILocalizationService _localizationService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;

        #endregion

        #region Ctor

        /// <summary>
        /// All six services come from dependency injection and are stored as they are. None of them
        /// is called here.
        /// </summary>
        public ElevContractExtensionController(ICustomerActivityService customerActivityService,
            IElevContractExtensionModelFactory elevContractExtensionModel,
            IElevContractExtensionService elevContractExtensionService,
            ILocalizationService localizationService,
            INotificationService notificationService,
            IPermissionService permissionService)
        {
            _customerActivityService = customerActivityService;
            _elevContractExtensionModel = elevContractExtensionModel;
            _elevContractExtensionService = elevContractExtensionService;
            _localizationService = localizationService;
            _notificationService = notificationService;
            _permissionService = permissionService;
        }

        #endregion

        #region methods

        /// <summary>
        /// Writes the localized Title, Greeting, Opening and Footer for each entry in model.Locales. If
        /// Locales is empty, nothing is saved. Each language is handled on its own through its
        /// LanguageId.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_contract_extension elevContractExtension, ElevContractExtensionModel model)
        {
            foreach (var localized in model.Locales)
            {
                // Each locale entry produces four saves, one for each text property. For example,
                // two languages produce eight SaveLocalizedValueAsync calls, each keyed by the
                // entity, the property and the LanguageId.
                await _localizationService.SaveLocalizedValueAsync(elevContractExtension,
                    x => x.Title,
                    localized.Title,
                    localized.LanguageId);

                await _localizationService.SaveLocalizedValueAsync(elevContractExtension,
                    x => x.Greeting,
                    localized.Greeting,
                    localized.LanguageId);

                await _localizationService.SaveLocalizedValueAsync(elevContractExtension,
                    x => x.Opening,
                    localized.Opening,
                    localized.LanguageId);

                await _localizationService.SaveLocalizedValueAsync(elevContractExtension,
                    x => x.Footer,
                    localized.Footer,
                    localized.LanguageId);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Renders only the page shell around an empty search model. The grid rows are fetched
        /// separately by the POST overload below.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            //prepare model
            var model = await _elevContractExtensionModel.PrepareElevContractExtensionSearchModelAsync(new ElevContractExtensionSearchModel());
            // ViewBag.IframeUrl is set only for users with the AccessProfiler permission. For
            // everyone else it stays unset.
            if (await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessProfiler))
                ViewBag.IframeUrl = "iframe-create-update-showtour";

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevContractExtension/List.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> List(ElevContractExtensionSearchModel searchModel)
        {
            // A grid request expects JSON, so a denied request gets a data-tables JSON response
            // instead of the access-denied view.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevContractExtensionModel.PrepareElevContractExtensionListModelAsync(searchModel);

            return Json(model);
        }

        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //prepare model
            var model = await _elevContractExtensionModel.PrepareElevContractExtensionModelAsync(new ElevContractExtensionModel(), null);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevContractExtension/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName makes continueEditing true when the posted form contains a
        /// field named "save-continue". Otherwise it stays false.
        /// </summary>
        [HttpPost]
        [Nop.Web.Framework.Mvc.Filters.ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevContractExtensionModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            // Invalid input skips every write and falls through to the redisplay at the end of the
            // method.
            if (ModelState.IsValid)
            {
                //insert elev_contract_extension
                var elevContractExtension = await _elevContractExtensionModel.InsertElevContractExtensionModelAsync(model);

                //locales
                await UpdateAttributeLocalesAsync(elevContractExtension, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevContractExtension",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.ElevContractExtension"),
                        elevContractExtension.Id), elevContractExtension);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Catalog.Attributes.ElevContractExtensions.Added"));

                // Both redirects go to GET Edit. Profiler users also get showtour=true, which that
                // action turns into ViewBag.IframeUrl.
                if (continueEditing)
                {
                    if (await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessProfiler))
                        return RedirectToAction("Edit", new { id = elevContractExtension.Id, showtour = true });

                    return RedirectToAction("Edit", new { id = elevContractExtension.Id});
                }

                    // Plain Save returns to the list, so refreshing the browser does not repost
                    // the form.
                    return RedirectToAction("List");
            }

            //if we got this far, something failed, redisplay form
            model = await _elevContractExtensionModel.PrepareElevContractExtensionModelAsync(model, null, true);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevContractExtension/Create.cshtml", model);
        }

        /// <summary>
        /// Loads nothing itself after the permission check. It forwards a fixed report id and the
        /// requested record id to the Report controller's ReportDesigner action.
        /// </summary>
        public virtual async Task<IActionResult> PrintContractExtension(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //simply passing a report's id to the report designer
            return RedirectToAction("ReportDesigner", "Report", new
            {
                reportId = 400,
                entityId = id
            });

        }

        /// <summary>
        /// A missing or unknown id sends the user back to the list rather than showing an error.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //try to get elev_contract_extension with the specified id
            var elevContractExtension = await _elevContractExtensionService.GetElevContractExtensionByIdAsync(id);
            if (elevContractExtension == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevContractExtensionModel.PrepareElevContractExtensionModelAsync(null, elevContractExtension);
            // showtour arrives from the query string, as set by the continue-editing redirects in
            // Create and Edit.
            if (showtour)
                ViewBag.IframeUrl = "iframe-create-update-showtour";

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevContractExtension/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired lets this action handle only posts that include a save or
        /// save-continue button. Other submits from the page do not reach it.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevContractExtensionModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //try to get elev_contract_extension with the specified id
            var elevContractExtension = await _elevContractExtensionService.GetElevContractExtensionByIdAsync(model.Id);
            if (elevContractExtension == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // The factory copies the model's values onto the tracked entity and persists it.
                await _elevContractExtensionModel.UpdateElevContractExtensionModelAsync(elevContractExtension, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevContractExtension",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.ElevContractExtension"),
                        elevContractExtension.Id), elevContractExtension);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Catalog.Attributes.ElevContractExtensions.Updated"));

                // Translated Title, Greeting, Opening and Footer are saved only after the main update succeeds,
                // so they are written against an entity that already holds the edited values. This
                // also runs after the success notification is queued.
                await UpdateAttributeLocalesAsync(elevContractExtension, model);

                if (continueEditing)
                {
                    if (await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessProfiler))
                        return RedirectToAction("Edit", new { id = elevContractExtension.Id, showtour = true });

                    return RedirectToAction("Edit", new { id = elevContractExtension.Id });
                }

                return RedirectToAction("List");
            }

            //if we got this far, something failed, redisplay form
            model = await _elevContractExtensionModel.PrepareElevContractExtensionModelAsync(model, elevContractExtension, true);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevContractExtension/Edit.cshtml", model);
        }

        /// <summary>
        /// Delete accepts POST only, so a plain link or GET cannot remove a record.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //try to get elev_contract_extension with the specified id
            var elevContractExtension = await _elevContractExtensionService.GetElevContractExtensionByIdAsync(id);
            if (elevContractExtension == null)
                return RedirectToAction("List");

            // The entity object stays in memory after deletion, so its Id is still available for
            // the log entry and message below.
            await _elevContractExtensionService.DeleteElevContractExtensionAsync(elevContractExtension);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevContractExtension",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.ElevContractExtension"), elevContractExtension.Id), elevContractExtension);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Catalog.Attributes.ElevContractExtensions.Deleted"));

            // Every outcome that passes the permission check, whether the record is missing or
            // deleted, ends on the list page.
            return RedirectToAction("List");
        }

        #endregion
    }
}
