/*
 * Serves the admin pages that list, create, edit and delete maintenance records of type
 * elev_art_maintenance. Each action first checks the ManageGeneralEnteries permission. It then
 * uses the model factory for view models, the maintenance service for storage, and the localized
 * entity service for the per-language Name, Description and Body. Before saving, Create and Edit
 * stamp the record with the current customer's Id, the current store's Id and a sent date, which
 * is the current time in that customer's time zone. Locales are written only after the insert or
 * update. Every successful write adds an activity log entry and a success notification, then
 * redirects to the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Core.Domain.Logging;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Configuration;
using Nop.Services.Customers;
using Nop.Services.Directory;
using Nop.Services.ExportImport;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Plugins;
using Nop.Services.Security;
using Nop.Web.Framework;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Extensions;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Web.Framework.Models.Extensions;
using Nop.Web.Framework.Validators;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Core.Domain.Customers;
using Nop.Services.Catalog;
using AutoMapper;
using Nop.Plugin.FenriNia.Eevator.Models;
using Nop.Web.Areas.Admin.Factories;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevArtMaintenanceController : BaseAdminController
    {
        #region Fields

        private readonly ICustomerActivityService _customerActivityService;
        /// <summary>
        /// Used only to turn the current UTC time into the acting customer's local time for
        /// sent_date.
        /// </summary>
        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly IElevArtMaintenanceModelFactory _elevArtMaintenanceModelFactory;
        private readonly IElevArtMaintenanceService _elevArtMaintenanceService;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Writes the per-language Name, Description and Body values in UpdateLocalesAsync.
        /// </summary>
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        /// <summary>
        /// Supplies the current store, whose Id is written to nop_store_id on both create and edit.
        /// </summary>
        private readonly IStoreContext _storeContext;
        /// <summary>
        /// Supplies the current customer, whose Id becomes nop_user_id and whose time zone decides
        /// sent_date.
        /// </summary>
        private readonly IWorkContext _workContext;

        #endregion

        #region Ctor

        /// <summary>
        /// Only stores each injected service; no other work happens at construction.
        /// </summary>
        public ElevArtMaintenanceController(ICustomerActivityService customerActivityService,
            IDateTimeHelper dateTimeHelper,
            IElevArtMaintenanceModelFactory elevArtMaintenanceModelFactory,
            IElevArtMaintenanceService elevArtMaintenanceService,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            INotificationService notificationService,
            IPermissionService permissionService,
            IStoreContext storeContext,
            IWorkContext workContext)
        {
            _customerActivityService = customerActivityService;
            _dateTimeHelper = dateTimeHelper;
            _elevArtMaintenanceModelFactory = elevArtMaintenanceModelFactory;
            _elevArtMaintenanceService = elevArtMaintenanceService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _storeContext = storeContext;
            _workContext = workContext;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Saves the per-language Name, Description and Body of each locale entry; the entity must
        /// already have its Id.
        /// </summary>
        protected virtual async Task UpdateLocalesAsync(elev_art_maintenance elevArtMaintenance, ElevArtMaintenanceModel model)
        {
            // A null Locales collection is treated as empty, so nothing is saved and no error is
            // raised. Each entry causes three saves keyed by its LanguageId, so entries for
            // languages 1 and 2 give six saves in all.
            foreach (var localized in model.Locales ?? new List<ElevArtMaintenanceLocalizedModel>())
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevArtMaintenance, x => x.Name, localized.Name, localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevArtMaintenance, x => x.Description, localized.Description, localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevArtMaintenance, x => x.Body, localized.Body, localized.LanguageId);
            }
        }

        #endregion

        #region Methods
        
        /// <summary>
        /// Admin list page for maintenance records. Every action in this controller first checks
        /// the general entries permission and stops with an access-denied result when it is missing.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //prepare model
            var model = await _elevArtMaintenanceModelFactory.PrepareElevArtMaintenanceSearchModelAsync(new ElevArtMaintenanceSearchModel());
            // The view is named by its full path inside the plugin folder, so it does not depend
            // on the controller's default view lookup.
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtMaintenance/List.cshtml", model);
        }

        /// <summary>
        /// Data-table endpoint: the search model carries the paging and filter values, and the
        /// factory's list model goes back as JSON.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevArtMaintenanceSearchModel searchModel)
        {
            // A denied caller gets the data-table access-denied JSON instead of a view, matching
            // the JSON this endpoint normally returns.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevArtMaintenanceModelFactory.PrepareElevArtMaintenanceListModelAsync(searchModel);
            
            return Json(model);
        }
                
        /// <summary>
        /// Shows an empty create form; the factory receives a fresh model and no entity.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();
                        
            //prepare model
            var model = await _elevArtMaintenanceModelFactory.PrepareElevArtMaintenanceModelAsync(new ElevArtMaintenanceModel(), null);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtMaintenance/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the posted form contains a
        /// field named save-continue.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevArtMaintenanceModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            // When validation fails, nothing is saved and the form is rebuilt from the posted
            // model and shown again.
            if (ModelState.IsValid)
            {
                // The current customer is read here for nop_user_id and read again below to find
                // the time zone for sent_date.
                var user = _workContext.GetCurrentCustomerAsync().Result;
                
                // Maps the posted model onto a new entity. The three fields assigned next replace
                // whatever the mapping put in them.
                var elevArtMaintenance = model.ToEntity<elev_art_maintenance>();
                
                elevArtMaintenance.nop_user_id = user.Id;
                elevArtMaintenance.nop_store_id = _storeContext.GetCurrentStoreAsync().Result.Id;
                // sent_date holds the current time converted into the customer's time zone, not
                // UTC. For example, 12:00 UTC for a customer at UTC+3:30 is stored as 15:30.
                elevArtMaintenance.sent_date = _dateTimeHelper.ConvertToUserTimeAsync(DateTime.UtcNow, 
                                     await _dateTimeHelper.GetUTCToUserTimeZoneInfoAsync(_workContext.GetCurrentCustomerAsync().Result)).Result;

                // The insert comes before the locales because that is where the new record gets
                // the Id they attach to. If the insert throws, no locales, log entry or
                // notification are written.
                await _elevArtMaintenanceService.InsertElevArtMaintenanceAsync(elevArtMaintenance);
                await UpdateLocalesAsync(elevArtMaintenance, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevArtMaintenance",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevArtMaintenance"), elevArtMaintenance.Name), elevArtMaintenance);

                // The activity text above is the ActivityLog.AddNewElevArtMaintenance resource
                // used as a format string, with the record's Name as its first argument.
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Common.ElementAddedSuccessfully"));

                // Redirecting after the post returns the user to the list, so refreshing the page
                // does not resubmit the form.
                return RedirectToAction("List");
            }

            //prepare model
            model = await _elevArtMaintenanceModelFactory.PrepareElevArtMaintenanceModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtMaintenance/Create.cshtml", model);
        }
        
        /// <summary>
        /// An unknown id sends the user back to the list instead of an error page. showtour comes
        /// from the request and is copied onto the model.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();
 
            var elevArtMaintenance = await _elevArtMaintenanceService.GetElevArtMaintenanceByIdAsync(id);
            if (elevArtMaintenance == null)
                return RedirectToAction("List");
                                    
            //prepare model
            var model = await _elevArtMaintenanceModelFactory.PrepareElevArtMaintenanceModelAsync(null, elevArtMaintenance);
            model.ShowTour = showtour;
                        
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtMaintenance/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired lets this action handle only posts that contain a save or
        /// save-continue field.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevArtMaintenanceModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a elevArtMaintenance with the specified id
            var elevArtMaintenance = await _elevArtMaintenanceService.GetElevArtMaintenanceByIdAsync(model.Id);
                        
            // If the record was deleted after the form was opened, the user returns to the list
            // and nothing is saved.
            if (elevArtMaintenance == null)
                return RedirectToAction("List");

            // Validation is checked after the lookup, so a missing record redirects even when the
            // input is invalid.
            if (ModelState.IsValid)
            {
                var user = _workContext.GetCurrentCustomerAsync().Result;

                // Posted values are mapped onto the loaded entity, so the update applies to the
                // same record and keeps its Id.
                elevArtMaintenance = model.ToEntity(elevArtMaintenance);
                // nop_user_id, nop_store_id and sent_date are restamped on every edit, so after
                // saving they show the last editor, store and edit time, not the creator.
                elevArtMaintenance.nop_user_id = user.Id;
                elevArtMaintenance.nop_store_id = _storeContext.GetCurrentStoreAsync().Result.Id;
                elevArtMaintenance.sent_date = _dateTimeHelper.ConvertToUserTimeAsync(DateTime.UtcNow, 
                                     await _dateTimeHelper.GetUTCToUserTimeZoneInfoAsync(_workContext.GetCurrentCustomerAsync().Result)).Result;

                // Every column of the entity is written.
                await _elevArtMaintenanceService.UpdateElevArtMaintenanceAsync(elevArtMaintenance);
                // Only the languages listed in Locales are written; a language absent from the
                // posted list keeps its earlier localized values.
                await UpdateLocalesAsync(elevArtMaintenance, model);
                
                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevArtMaintenance",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevArtMaintenance"), elevArtMaintenance.Name), elevArtMaintenance);

                // The confirmation text comes from the Admin.SupplierManagement.Suppliers.Updated
                // resource.
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.SupplierManagement.Suppliers.Updated"));

                return RedirectToAction("List");
            }

            //prepare model
            model = await _elevArtMaintenanceModelFactory.PrepareElevArtMaintenanceModelAsync(model, elevArtMaintenance, true);
            
            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtMaintenance/Edit.cshtml", model);
        }
        
        /// <summary>
        /// Accepts only POST, so following a plain link cannot remove a record.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            // A denied caller gets the access-denied view here, not JSON.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a elevArtMaintenance with the specified id
            var elevArtMaintenance = await _elevArtMaintenanceService.GetElevArtMaintenanceByIdAsync(id);
 
            // An unknown id returns to the list without deleting or logging anything.
            if (elevArtMaintenance == null)
                return RedirectToAction("List");

            // The record is removed permanently. The deleted entity stays in memory, so its Name
            // can still be used in the log entry below.
            await _elevArtMaintenanceService.DeleteElevArtMaintenanceAsync(elevArtMaintenance);
            
            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevArtMaintenance",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevArtMaintenance"), elevArtMaintenance.Name), elevArtMaintenance);

            // The confirmation text comes from the Admin.SupplierManagement.Suppliers.Deleted
            // resource.
            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.SupplierManagement.Suppliers.Deleted"));

            return RedirectToAction("List");
        }
        #endregion
    }
}
