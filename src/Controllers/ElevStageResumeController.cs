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
    public partial class ElevStageResumeController : BaseAdminController
    {
        #region Methods

        /// <summary>
        /// Admin list page for manual resume entries. Every action first checks the ManageMethods
        /// permission and stops there if it fails.
        /// </summary>
        public async virtual Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(Permissions.Config.ManageMethods))
                return AccessDeniedView();

            //prepare model
            var model = await _elevationInfoModelFactory.PrepareElevStageResumeSearchModelAsync(new ElevStageResumeSearchModel());

            return View(model);
        }

        /// <summary>
        /// DataTables posts here for the grid rows. A denied request gets an access-denied JSON
        /// response rather than a view, because the caller expects JSON.
        /// </summary>
        [HttpPost]
        public async virtual Task<IActionResult> List(ElevStageResumeSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(Permissions.Config.ManageMethods))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevationInfoModelFactory.PrepareElevStageResumeListModelAsync(searchModel);

            return Json(model);
        }

        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(Permissions.Config.ManageMethods))
                return AccessDeniedView();

            //prepare model
            var model = await _elevationInfoModelFactory.PrepareElevStageResumeModelAsync(new ElevStageResumeModel(), null);

            return View(model);
        }

        /// <summary>
        /// The "save-continue" button sets continueEditing, which makes the action return to the
        /// new entry's Edit page instead of the list.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevStageResumeModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(Permissions.Config.ManageMethods))
                return AccessDeniedView();

            if (ModelState.IsValid)
            {
                //fill entity from model
                var elevStageResume = model.ToEntity<elev_stage_resume>();
                // The stamp is the server's current clock, read in the current user's time zone
                // and converted to UTC. Any date_time value posted with the form is overwritten.
                elevStageResume.date_time = _dateTimeHelper.ConvertToUtcTime(DateTime.Now, await _dateTimeHelper.GetCurrentTimeZoneAsync());
                // The stage detail is matched by rider name alone. If no detail is found, the
                // resume entry is still saved but no stage timing changes.
                elev_stage_detail stage_detail = await _elevationInfoService.GetElevStageDetailByRiderNameAsync(elevStageResume.rider_name);
                if (stage_detail != null)
                {
                    // The detail's start time is replaced by this entry's enter_time and marked as
                    // set manually from the web. This happens before the resume insert, so a
                    // failed insert still leaves the detail updated.
                    stage_detail.start_time_source = "Web Manual";
                    stage_detail.start_time_result = elevStageResume.enter_time;
                    await _elevationInfoService.UpdateElevStageDetailAsync(stage_detail);
                }
                // The stage is looked up by the entry's race_name.
                elev_stage elev_stage = await _elevationInfoService.GetElevStageByStageNameAsync(elevStageResume.race_name);

                // The one-hour mark applies only when the stage's time_type matches "DISTANCE
                // RUN", ignoring case. time_type must not be null, and enter_time must have a
                // value, or these lines throw. Example: enter_time 09:15:00 gives
                // calculated_hour_time 10:15:00.
                if (elev_stage != null)
                    if (elev_stage.time_type.ToUpper() == "DISTANCE RUN")
                    {
                        elevStageResume.calculated_hour_time_source = "Web Manual";
                        elevStageResume.calculated_hour_time = elevStageResume.enter_time.Value.Add(new TimeSpan(0, 1, 0, 0));
                    }

                await _elevationInfoService.InsertElevStageResumeAsync(elevStageResume);

                //activity log elevStageResume
                await _customerActivityService.InsertActivityAsync("AddNewElevStageResume",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevStageResume"), elevStageResume.num_no + " - " + elevStageResume.rider_name), elevStageResume);

                //notifications
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.ConfigurationPlugins.FenriNia.Eevator.UserAgents.Added"));

                // A plain Save returns to the list. Save-and-continue remembers the selected tab
                // and reopens the new entry by its id.
                if (!continueEditing)
                    return RedirectToAction("List");

                //selected tab
                await SaveSelectedTabNameAsync();

                return RedirectToAction("Edit", new { id = elevStageResume.id });
            }

            //prepare model
            model = await _elevationInfoModelFactory.PrepareElevStageResumeModelAsync(model, null);

            //if we got this far, something failed, redisplay form
            return View(model);
        }

        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(Permissions.Config.ManageMethods))
                return AccessDeniedView();

            //try to get a elevStageResume with the specified id
            var elevStageResume = await _elevationInfoService.GetElevStageResumeByIdAsync(id);
            // Missing or soft-deleted entries are sent back to the list instead of being shown.
            if (elevStageResume == null || elevStageResume.deleted)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevationInfoModelFactory.PrepareElevStageResumeModelAsync(null, elevStageResume);

            return View(model);
        }

        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevStageResumeModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(Permissions.Config.ManageMethods))
                return AccessDeniedView();

            //try to get a elevStageResume with the specified id
            var elevStageResume = await _elevationInfoService.GetElevStageResumeByIdAsync(model.Id);
            if (elevStageResume == null || elevStageResume.deleted)
                return RedirectToAction("List");

            // Edit only rewrites the entry itself. The rider's stage detail and the calculated
            // one-hour mark are not recomputed here, even if enter_time or race_name changed.
            if (ModelState.IsValid)
            {
                //fill entity from model
                elevStageResume = Nop.Plugin.FenriNia.Eevator.Models.ElevStageResumeModelExtensions.ToEntity<elev_stage_resume>(model, elevStageResume);
                // Saving refreshes date_time to the current UTC time, so it records the last
                // change, not the original entry.
                elevStageResume.date_time = _dateTimeHelper.ConvertToUtcTime(DateTime.Now, await _dateTimeHelper.GetCurrentTimeZoneAsync());

                await _elevationInfoService.UpdateElevStageResumeAsync(elevStageResume);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevStageResume",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevStageResume"), elevStageResume.num_no+" - "+elevStageResume.rider_name), elevStageResume);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Configuration.ElevStageResume.Updated"));

                if (!continueEditing)
                    return RedirectToAction("List");

                //selected tab
                await SaveSelectedTabNameAsync();

                return RedirectToAction("Edit", new { id = elevStageResume.id });
            }

            //prepare model
            model = await _elevationInfoModelFactory.PrepareElevStageResumeModelAsync(model, elevStageResume, true);

            //if we got this far, something failed, redisplay form
            return View(model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(Permissions.Config.ManageMethods))
                return AccessDeniedView();

            //try to get a elevStageResume with the specified id
            var elevStageResume = await _elevationInfoService.GetElevStageResumeByIdAsync(id);
            // An entry that is already deleted or missing is treated as nothing to do.
            if (elevStageResume == null || elevStageResume.deleted)
                return RedirectToAction("List");

            // The log message is built from the entry object after the delete call, so it names
            // race_name rather than rider.
            await _elevationInfoService.DeleteElevStageResumeAsync(elevStageResume);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevStageResume",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevStageResume"), elevStageResume.race_name), elevStageResume);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Configuration.ElevStageResume.Deleted"));

            return RedirectToAction("List");
        }

        #endregion
    }
}
