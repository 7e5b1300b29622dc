/*
 * Serves the admin pages that list, create, edit and delete bank records. Each action checks the
 * ManageAcl permission before any read or write, returning an access-denied view, or grid JSON for
 * the list POST. The GET actions build their models through the bank model factory. The POST
 * actions map the posted model onto an entity, store it through the bank service, write an
 * activity log entry and show a notification. They then redirect to the list or to the edit page,
 * depending on whether save-continue was pressed. Posts that fail validation rebuild the model
 * through the factory and redisplay the same form.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Logging;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;

using Nop.Services.Catalog;
using Nop.Services.Customers;
using Nop.Services.Directory;
using Nop.Services.ExportImport;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Services.Stores;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Framework;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Extensions;
using Nop.Web.Framework.Mvc.Filters;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevBankController : BaseAdminController
    {
        #region Fields

        /// <summary>
        /// Records an activity log entry after each insert, update and delete.
        /// </summary>
        private readonly ICustomerActivityService _customerActivityService;
        private readonly IElevBankModelFactory _elevBankModelFactory;
        private readonly IElevBankService _elevBankService;
        private readonly ILocalizationService _localizationService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;

        #endregion

        #region Ctor

        /// <summary>
        /// Only stores the injected services; all work happens in the actions.
        /// </summary>
        public ElevBankController(ICustomerActivityService customerActivityService,
            IElevBankModelFactory elevBankModelFactory,
            IElevBankService elevBankService,
            ILocalizationService localizationService,
            INotificationService notificationService,
            IPermissionService permissionService)
        {
            _customerActivityService = customerActivityService;
            _elevBankModelFactory = elevBankModelFactory;
            _elevBankService = elevBankService;
            _localizationService = localizationService;
            _notificationService = notificationService;
            _permissionService = permissionService;
        }

        #endregion

        protected virtual async Task UpdateAttributeLocalesAsync(elev_bank elevBank, ElevBankModel model)
        {
            foreach (var localized in model.Locales)
            {
                
            }
        }

        /// <summary>
        /// Builds an empty search model for the page; the grid loads its rows through the POST List
        /// action.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            // Checked first so a denied user gets no data from the factory.
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAcl))
                return AccessDeniedView();

            var model = await _elevBankModelFactory.PrepareElevBankSearchModelAsync(new ElevBankSearchModel());

            // The full plugin path is needed because the view lives in the plugin's own folder.
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevBank/List.cshtml", model);
        }

        /// <summary>
        /// Called by the page's grid, which expects JSON, so a denied user gets grid-shaped JSON
        /// rather than an HTML page.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevBankSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAcl))
                return await AccessDeniedDataTablesJson();

            var model = await _elevBankModelFactory.PrepareElevBankListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// A null entity tells the factory there is no stored record to read values from.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAcl))
                return AccessDeniedView();

            var model = await _elevBankModelFactory.PrepareElevBankModelAsync(new ElevBankModel(), null);

            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevBank/Create.cshtml", model);
        }

        /// <summary>
        /// continueEditing becomes true when the form was posted with the field named
        /// save-continue.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevBankModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAcl))
                return AccessDeniedView();
            // An invalid model stores nothing and falls through to show the form again with its
            // errors.
            if (ModelState.IsValid)
            {
                // Every bank value comes from the mapper; nothing is converted or set by hand
                // before storing.
                var elevBank = model.ToEntity<elev_bank>();

                // The insert must come before the log entry and the redirect, because they use the
                // Id it sets.
                await _elevBankService.InsertElevBankAsync(elevBank);
                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevBank", await _localizationService.GetResourceAsync("Service.AddNewService"), elevBank);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.ElevBank.Services.Added"));

                // The plain save button returns to the list, and save-continue opens the new
                // record for editing.
                if (!continueEditing)
                    return RedirectToAction("List");

                return RedirectToAction("Edit", new { id = elevBank.Id });
            }

            //prepare model
            model = await _elevBankModelFactory.PrepareElevBankModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevBank/Create.cshtml", model);
        }

        /// <summary>
        /// An unknown id returns the user to the list instead of showing an error page.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAcl))
                return AccessDeniedView();

            //try to get a bank by id
            var elevBank = await _elevBankService.GetElevBankByIdAsync(id);
            if (elevBank == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevBankModelFactory.PrepareElevBankModelAsync(null, elevBank);

            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevBank/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired makes this action match only posts carrying a save or save-continue
        /// field.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevBankModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAcl))
                return AccessDeniedView();

            //try to get a bank with the specified id
            var elevBank = await _elevBankService.GetElevBankByIdAsync(model.Id);
            // If the record no longer exists, the posted changes are dropped and the user returns
            // to the list.
            if (elevBank == null)
                return RedirectToAction("List");

            // On a failed validation the loaded record is not changed and is handed with the
            // posted model to the factory.
            if (ModelState.IsValid)
            {
                // Copies the posted values onto the loaded entity, keeping the same instance and
                // Id for the update.
                elevBank = model.ToEntity(elevBank);

                await _elevBankService.UpdateElevBankAsync(elevBank);
                //activity log
                await _customerActivityService.InsertActivityAsync("EditService", await _localizationService.GetResourceAsync("Service.EditService"), elevBank);

                // Only shown after the update has been stored.
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.ElevBank.Services.Updated"));

                if (!continueEditing)
                    return RedirectToAction("List");

                return RedirectToAction("Edit", new { id = elevBank.Id });
            }

            //prepare model
            model = await _elevBankModelFactory.PrepareElevBankModelAsync(model, elevBank, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevBank/Edit.cshtml", model);
        }

        /// <summary>
        /// Only accepts POST, so a plain link or GET request cannot delete a bank.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageAcl))
                return AccessDeniedView();

            //try to get a bank with the specified id
            var elevBank = await _elevBankService.GetElevBankByIdAsync(id);
            // A missing record is treated as already deleted: the user returns to the list with no
            // message.
            if (elevBank == null)
                return RedirectToAction("List");

            // The log entry below is written from the entity still held in memory after it has
            // been deleted.
            await _elevBankService.DeleteElevBankAsync(elevBank);
            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteService", await _localizationService.GetResourceAsync("Service.DeleteService"), elevBank);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.ElevBank.Services.Deleted"));

            // Delete always ends on the list, since the removed record cannot be opened for
            // editing.
            return RedirectToAction("List");
        }
    }
}
