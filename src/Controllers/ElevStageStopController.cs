using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Mvc;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Services.Helpers;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Plugin.FenriNia.Eevator.Models;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevStageStopController : BaseAdminController
    {
        #region Methods

        /// <summary>
        /// Admin list page for manual stop entries. The same ManageMethods permission guards every
        /// action.
        /// </summary>
        public async virtual Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(Permissions.Config.ManageMethods))
                return AccessDeniedView();

            //prepare model
            var model = await _elevationInfoModelFactory.PrepareElevStageStopSearchModelAsync(new ElevStageStopSearchModel());

            return View(model);
        }

        /// <summary>
        /// DataTables grid data. A denied request gets access-denied JSON instead of a view.
        /// </summary>
        [HttpPost]
        public async virtual Task<IActionResult> List(ElevStageStopSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(Permissions.Config.ManageMethods))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevationInfoModelFactory.PrepareElevStageStopListModelAsync(searchModel);

            return Json(model);
        }

        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(Permissions.Config.ManageMethods))
                return AccessDeniedView();

            //prepare model
            var model = await _elevationInfoModelFactory.PrepareElevStageStopModelAsync(new ElevStageStopModel(), null);

            return View(model);
        }

        /// <summary>
        /// "save-continue" sets continueEditing, which makes the action reopen the new entry
        /// instead of returning to the list.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevStageStopModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(Permissions.Config.ManageMethods))
                return AccessDeniedView();

            if (ModelState.IsValid)
            {
                //fill entity from model
                var elevStageStop = model.ToEntity<elev_stage_stop>();
                // The stamp is now in the user's time zone converted to UTC, replacing any posted
                // date_time.
                elevStageStop.date_time = _dateTimeHelper.ConvertToUtcTime(DateTime.Now, await _dateTimeHelper.GetCurrentTimeZoneAsync());
                // The stage detail is matched by rider name only. When no detail exists, the stop
                // is still saved with no timing update.
                elev_stage_detail stage_detail = await _elevationInfoService.GetElevStageDetailByRiderNameAsync(elevStageStop.rider_name);
                if (stage_detail != null)
                {
                    // The rider's end time becomes this entry's exit_time, marked as set manually
                    // from the web. Stop entries compute no one-hour mark. The detail is updated
                    // before the stop insert.
                    stage_detail.end_time_source = "Web Manual";
                    stage_detail.end_time_result = elevStageStop.exit_time;
                    await _elevationInfoService.UpdateElevStageDetailAsync(stage_detail);
                }
                await _elevationInfoService.InsertElevStageStopAsync(elevStageStop);

                //activity log elevStageStop
                await _customerActivityService.InsertActivityAsync("AddNewElevStageStop",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevStageStop"), elevStageStop.num_no + " - " + elevStageStop.rider_name), elevStageStop);

                //notifications
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.ConfigurationPlugins.FenriNia.Eevator.UserAgents.Added"));

                // Save returns to the list. Save-and-continue keeps the selected tab and opens the
                // new entry.
                if (!continueEditing)
                    return RedirectToAction("List");

                //selected tab
                await SaveSelectedTabNameAsync();

                return RedirectToAction("Edit", new { id = elevStageStop.id });
            }

            //prepare model
            model = await _elevationInfoModelFactory.PrepareElevStageStopModelAsync(model, null);

            //if we got this far, something failed, redisplay form
            return View(model);
        }

        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(Permissions.Config.ManageMethods))
                return AccessDeniedView();

            //try to get a elevStageStop with the specified id
            var elevStageStop = await _elevationInfoService.GetElevStageStopByIdAsync(id);
            // Missing or soft-deleted entries redirect to the list.
            if (elevStageStop == null || elevStageStop.deleted)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevationInfoModelFactory.PrepareElevStageStopModelAsync(null, elevStageStop);

            return View(model);
        }

        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevStageStopModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(Permissions.Config.ManageMethods))
                return AccessDeniedView();

            //try to get a elevStageStop with the specified id
            var elevStageStop = await _elevationInfoService.GetElevStageStopByIdAsync(model.Id);
            if (elevStageStop == null || elevStageStop.deleted)
                return RedirectToAction("List");

            // Edit leaves the rider's stage detail untouched, so changing exit_time here does not
            // alter end_time_result.
            if (ModelState.IsValid)
            {
                //fill entity from model
                elevStageStop = Nop.Plugin.FenriNia.Eevator.Models.ElevStageStopModelExtensions.ToEntity<elev_stage_stop>(model, elevStageStop);
                // date_time is reset to the current UTC time on every save.
                elevStageStop.date_time = _dateTimeHelper.ConvertToUtcTime(DateTime.Now, await _dateTimeHelper.GetCurrentTimeZoneAsync());
                await _elevationInfoService.UpdateElevStageStopAsync(elevStageStop);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevStageStop",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevStageStop"), elevStageStop.num_no+" - "+elevStageStop.rider_name), elevStageStop);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Configuration.ElevStageStop.Updated"));

                if (!continueEditing)
                    return RedirectToAction("List");

                //selected tab
                await SaveSelectedTabNameAsync();

                return RedirectToAction("Edit", new { id = elevStageStop.id });
            }

            //prepare model
            model = await _elevationInfoModelFactory.PrepareElevStageStopModelAsync(model, elevStageStop, true);

            //if we got this far, something failed, redisplay form
            return View(model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(Permissions.Config.ManageMethods))
                return AccessDeniedView();

            //try to get a elevStageStop with the specified id
            var elevStageStop = await _elevationInfoService.GetElevStageStopByIdAsync(id);
            // Missing or already deleted entries are skipped.
            if (elevStageStop == null || elevStageStop.deleted)
                return RedirectToAction("List");

            await _elevationInfoService.DeleteElevStageStopAsync(elevStageStop);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevStageStop",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevStageStop"), elevStageStop.race_name), elevStageStop);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Configuration.ElevStageStop.Deleted"));

            return RedirectToAction("List");
        }

        #endregion
    }
}
