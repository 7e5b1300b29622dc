/*
 * Serves the admin pages that list, create, edit and delete manual stage stop entries, with every
 * action gated by the ManageInstallations permission. Pages are built by the stop model factory
 * and rendered from plugin views by full path, and the POST List action answers the grid with
 * JSON. Creating a stop first loads the stage detail named by StageId, marks it not working and
 * sets its end date to the stop date, then inserts the stop, logs the activity and shows a notice.
 * This mirrors the resume controller, whose Create sets the same detail back to working. Missing
 * or deleted stops are redirected to the list in Edit and Delete.
 */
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
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Plugin.FenriNia.Eevator.Factories;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevStageStopController : BaseAdminController
    {
        #region Fields

        /// <summary>
        /// Gets one activity record, with a localized message formatted with the stop's Id, for
        /// each successful create, edit and delete.
        /// </summary>
        private readonly ICustomerActivityService _customerActivityService;
        private readonly IDateTimeHelper _dateTimeHelper;
        /// <summary>
        /// Supplies the stop search model, the JSON grid model and the create/edit model.
        /// </summary>
        private readonly IElevStageStopModelFactory _elevStageStopModelFactory;
        private readonly IElevStageStopService _elevStageStopService;
        /// <summary>
        /// Used only by Create, where the stop's StageId picks the stage detail to mark stopped.
        /// </summary>
        private readonly IElevStageDetailService _elevStageDetailService;
        private readonly ILocalizationService _localizationService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;

        #endregion

        #region Ctor

        /// <summary>
        /// Dependencies are stored exactly as injected, and none is checked for null.
        /// </summary>
        public ElevStageStopController(ICustomerActivityService customerActivityService,
                                       IDateTimeHelper dateTimeHelper,
                                       IElevStageStopModelFactory elevStageStopModelFactory,
                                       IElevStageStopService elevStageStopService,
                                       IElevStageDetailService elevStageDetailService,
                                       ILocalizationService localizationService,
                                       INotificationService notificationService,
                                       IPermissionService permissionService)
        {
            _customerActivityService = customerActivityService;
            _dateTimeHelper = dateTimeHelper;
            _elevStageStopModelFactory = elevStageStopModelFactory;
            _elevStageStopService = elevStageStopService;
            _elevStageDetailService = elevStageDetailService;
            _localizationService = localizationService;
            _notificationService = notificationService;
            _permissionService = permissionService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Admin list page for manual stop entries. The same ManageInstallations permission guards every
        /// action.
        /// </summary>
        public async virtual Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //prepare model
            var model = await _elevStageStopModelFactory.PrepareElevStageStopSearchModelAsync(new ElevStageStopSearchModel());

            // The view is addressed by its full plugin path rather than by the controller's
            // default view lookup.
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStageStop/List.cshtml", model);
        }

        /// <summary>
        /// Serves the grid: the posted search model is passed to the factory unchanged, and its
        /// list model comes back as JSON.
        /// </summary>
        [HttpPost]
        public async virtual Task<IActionResult> List(ElevStageStopSearchModel searchModel)
        {
            // Denial here is JSON from the base controller, matching what the grid request
            // expects, instead of an access-denied view.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevStageStopModelFactory.PrepareElevStageStopListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// The factory receives an empty model and a null entity, since no stored stop exists yet.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //prepare model
            var model = await _elevStageStopModelFactory.PrepareElevStageStopModelAsync(new ElevStageStopModel(), null);

            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStageStop/Create.cshtml", model);
        }

        /// <summary>
        /// continueEditing becomes true through ParameterBasedOnFormName when the form posts a
        /// save-continue field, and it decides where the user lands after saving.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevStageStopModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            // Invalid input reaches none of the writes below: the form is re-prepared from the
            // posted model and shown again.
            if (ModelState.IsValid)
            {
                //fill entity from model
                var elevStageStop = model.ToEntity<elev_stage_stop>();
                // date_time records when the stop was saved, in server UTC, separately from the
                // StopDateUtc chosen in the form.
                elevStageStop.date_time = DateTime.UtcNow;
                // The stage detail is the one the stop names. When no detail exists, the stop
                // is still saved with no update of the detail.
                elev_stage_detail stage_detail = await _elevStageDetailService.GetElevStageDetailByIdAsync(elevStageStop.StageId);
                if (stage_detail != null)
                {
                    // The detail's end date becomes this entry's stop date and the detail is marked
                    // stopped. The detail is updated before the stop insert.
                    stage_detail.IsWorking = false;
                    // Example: a detail ending at 17:00 that receives a stop dated 12:15 now ends
                    // at 12:15 and reads as not working, until a resume entry for the same StageId
                    // sets IsWorking back to true.
                    stage_detail.StageEndDateUtc = elevStageStop.StopDateUtc;
                    await _elevStageDetailService.UpdateElevStageDetailAsync(stage_detail);
                }
                // The Id used in the log message and in the Edit redirect is taken from the stop
                // after this call.
                await _elevStageStopService.InsertElevStageStopAsync(elevStageStop);

                //activity log elevStageStop
                await _customerActivityService.InsertActivityAsync("AddNewElevStageStop",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevStageStop"), elevStageStop.Id), elevStageStop);

                //notifications
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Configuration.ElevStageStop.Added"));

                // Save returns to the list, and Save and continue keeps the current tab and opens
                // the new stop in Edit.
                if (!continueEditing)
                    return RedirectToAction("List");

                //selected tab
                await SaveSelectedTabNameAsync();

                return RedirectToAction("Edit", new { id = elevStageStop.Id });
            }

            //prepare model
            model = await _elevStageStopModelFactory.PrepareElevStageStopModelAsync(model, null);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStageStop/Create.cshtml", model);
        }

        /// <summary>
        /// Stops that are missing or flagged deleted redirect to the list without any notice.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //try to get a elevStageStop with the specified id
            var elevStageStop = await _elevStageStopService.GetElevStageStopByIdAsync(id);
            if (elevStageStop == null || elevStageStop.deleted)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevStageStopModelFactory.PrepareElevStageStopModelAsync(null, elevStageStop);

            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStageStop/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired restricts this action to posts that include a save or save-continue
        /// field.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevStageStopModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //try to get a elevStageStop with the specified id
            var elevStageStop = await _elevStageStopService.GetElevStageStopByIdAsync(model.Id);
            // The stop is loaded by the posted model's Id, and a missing or deleted one leaves for
            // the list before ModelState is consulted.
            if (elevStageStop == null || elevStageStop.deleted)
                return RedirectToAction("List");

            // Edit leaves the stage detail untouched, so changing the stop date here does not
            // alter the detail's end date.
            if (ModelState.IsValid)
            {
                //fill entity from model
                elevStageStop = Nop.Plugin.FenriNia.Eevator.Models.ElevStageStopModelExtensions.ToEntity<elev_stage_stop>(model, elevStageStop);
                // date_time is re-stamped after mapping, so it shows the most recent save, not the
                // creation time.
                elevStageStop.date_time = DateTime.UtcNow;
                await _elevStageStopService.UpdateElevStageStopAsync(elevStageStop);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevStageStop",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevStageStop"), elevStageStop.Id), elevStageStop);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Configuration.ElevStageStop.Updated"));

                if (!continueEditing)
                    return RedirectToAction("List");

                //selected tab
                await SaveSelectedTabNameAsync();

                return RedirectToAction("Edit", new { id = elevStageStop.Id });
            }

            //prepare model
            model = await _elevStageStopModelFactory.PrepareElevStageStopModelAsync(model, elevStageStop, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStageStop/Edit.cshtml", model);
        }

        /// <summary>
        /// Removal requires a POST, so a GET request or plain link cannot trigger it.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //try to get a elevStageStop with the specified id
            var elevStageStop = await _elevStageStopService.GetElevStageStopByIdAsync(id);
            // A stop already flagged deleted skips the delete call, the log and the notice.
            if (elevStageStop == null || elevStageStop.deleted)
                return RedirectToAction("List");

            // The activity log below is written only after this call returns, using the same
            // object for its Id and as the logged entity.
            await _elevStageStopService.DeleteElevStageStopAsync(elevStageStop);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevStageStop",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevStageStop"), elevStageStop.Id), elevStageStop);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Configuration.ElevStageStop.Deleted"));

            return RedirectToAction("List");
        }

        #endregion
    }
}
