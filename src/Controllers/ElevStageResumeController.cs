/*
 * Serves the admin pages that list, create, edit and delete manual stage resume entries, and each
 * action checks the ManageInstallations permission before doing anything else. The GET actions
 * build their view models through the resume model factory and render plugin views by full path,
 * while the POST List action returns the factory's list model as JSON for the grid. Creating an
 * entry first looks up the stage detail named by StageId, marks it working and copies the resume
 * date into its start date, then inserts the entry, logs the activity and shows a notice. The Edit
 * and Delete actions send missing entries, and entries flagged deleted, back to the list.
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
    public partial class ElevStageResumeController : BaseAdminController
    {
        #region Fields

        /// <summary>
        /// Receives one activity-log record after each successful create, edit and delete, carrying
        /// the entry itself and a localized message formatted with its Id.
        /// </summary>
        private readonly ICustomerActivityService _customerActivityService;
        private readonly IDateTimeHelper _dateTimeHelper;
        /// <summary>
        /// Builds the search model, the grid list model and the create/edit model, so the
        /// controller never fills view models itself.
        /// </summary>
        private readonly IElevStageResumeModelFactory _elevStageResumeModelFactory;
        private readonly IElevStageResumeService _elevStageResumeService;
        /// <summary>
        /// Read and written only in Create, where the entry's StageId selects the stage detail to
        /// mark working.
        /// </summary>
        private readonly IElevStageDetailService _elevStageDetailService;
        private readonly ILocalizationService _localizationService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;

        #endregion

        #region Ctor

        /// <summary>
        /// Every service arrives through constructor injection and is stored as given, with no null
        /// checks.
        /// </summary>
        public ElevStageResumeController(ICustomerActivityService customerActivityService,
                                         IDateTimeHelper dateTimeHelper,
                                         IElevStageResumeModelFactory elevStageResumeModelFactory,
                                         IElevStageResumeService elevStageResumeService,
                                         IElevStageDetailService elevStageDetailService,
                                         ILocalizationService localizationService,
                                         INotificationService notificationService,
                                         IPermissionService permissionService)
        {
            _customerActivityService = customerActivityService;
            _dateTimeHelper = dateTimeHelper;
            _elevStageResumeModelFactory = elevStageResumeModelFactory;
            _elevStageResumeService = elevStageResumeService;
            _elevStageDetailService = elevStageDetailService;
            _localizationService = localizationService;
            _notificationService = notificationService;
            _permissionService = permissionService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Admin list page for manual resume entries. Every action first checks the ManageInstallations
        /// permission and stops there if it fails.
        /// </summary>
        public async virtual Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //prepare model
            var model = await _elevStageResumeModelFactory.PrepareElevStageResumeSearchModelAsync(new ElevStageResumeSearchModel());

            // The view is given as an application-relative plugin path, so finding it does not
            // depend on the controller's default view folders.
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStageResume/List.cshtml", model);
        }

        /// <summary>
        /// This is the grid data endpoint: the posted search model goes to the factory unchanged,
        /// and the resulting list model is returned as JSON, not as a view.
        /// </summary>
        [HttpPost]
        public async virtual Task<IActionResult> List(ElevStageResumeSearchModel searchModel)
        {
            // A denied grid request gets the base controller's JSON denial rather than an
            // access-denied view, because the caller here expects JSON.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevStageResumeModelFactory.PrepareElevStageResumeListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// The factory starts from a new, empty model and a null entity, because no stored entry
        /// exists yet to read values from.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //prepare model
            var model = await _elevStageResumeModelFactory.PrepareElevStageResumeModelAsync(new ElevStageResumeModel(), null);

            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStageResume/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the posted form includes a
        /// field named save-continue, and leaves it false otherwise.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevStageResumeModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            // When validation fails nothing is written: there is no detail update, no insert and
            // no log. The posted model is re-prepared and the Create form is shown again.
            if (ModelState.IsValid)
            {
                //fill entity from model
                var elevStageResume = model.ToEntity<elev_stage_resume>();
                // date_time is the server's current UTC time at saving and is kept apart from the
                // ResumeDateUtc the user enters.
                elevStageResume.date_time = DateTime.UtcNow;
                // The stage detail is the one the entry names. If no detail is found, the
                // resume entry is still saved but no stage timing changes.
                elev_stage_detail stage_detail = await _elevStageDetailService.GetElevStageDetailByIdAsync(elevStageResume.StageId);
                if (stage_detail != null)
                {
                    // The detail's start date is replaced by this entry's resume date and the detail
                    // is marked working again. This happens before the resume insert, so a
                    // failed insert still leaves the detail updated.
                    stage_detail.IsWorking = true;
                    // Example: if the detail's StageStartDateUtc was 06:00 and this entry's
                    // ResumeDateUtc is 09:30, the detail now starts at 09:30, and the earlier
                    // start is overwritten rather than kept.
                    stage_detail.StageStartDateUtc = elevStageResume.ResumeDateUtc;
                    await _elevStageDetailService.UpdateElevStageDetailAsync(stage_detail);
                }
                // The Id written into the activity log and used for the Edit redirect is read only
                // after this insert call.
                await _elevStageResumeService.InsertElevStageResumeAsync(elevStageResume);

                //activity log elevStageResume
                await _customerActivityService.InsertActivityAsync("AddNewElevStageResume",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevStageResume"), elevStageResume.Id), elevStageResume);

                //notifications
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Configuration.ElevStageResume.Added"));

                // Plain Save goes back to the list, while Save and continue stores the selected
                // tab name and reopens the new entry in Edit.
                if (!continueEditing)
                    return RedirectToAction("List");

                //selected tab
                await SaveSelectedTabNameAsync();

                return RedirectToAction("Edit", new { id = elevStageResume.Id });
            }

            //prepare model
            model = await _elevStageResumeModelFactory.PrepareElevStageResumeModelAsync(model, null);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStageResume/Create.cshtml", model);
        }

        /// <summary>
        /// An id that matches no entry, or one carrying the deleted flag, sends the user back to
        /// the list with no message.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //try to get a elevStageResume with the specified id
            var elevStageResume = await _elevStageResumeService.GetElevStageResumeByIdAsync(id);
            if (elevStageResume == null || elevStageResume.deleted)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevStageResumeModelFactory.PrepareElevStageResumeModelAsync(null, elevStageResume);

            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStageResume/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired lets this action match only posts that carry a save or save-continue
        /// field, so other buttons on the edit form are not routed here.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevStageResumeModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //try to get a elevStageResume with the specified id
            var elevStageResume = await _elevStageResumeService.GetElevStageResumeByIdAsync(model.Id);
            // The entry is looked up by the Id in the posted model, and a missing or deleted one
            // ends at the list before validation is checked.
            if (elevStageResume == null || elevStageResume.deleted)
                return RedirectToAction("List");

            // Edit only rewrites the entry itself. The stage detail is not updated here, even
            // if the resume date changed.
            if (ModelState.IsValid)
            {
                //fill entity from model
                elevStageResume = Nop.Plugin.FenriNia.Eevator.Models.ElevStageResumeModelExtensions.ToEntity<elev_stage_resume>(model, elevStageResume);
                // date_time is overwritten after mapping, so on an edited entry it holds the time
                // of the latest save, not of creation.
                elevStageResume.date_time = DateTime.UtcNow;

                await _elevStageResumeService.UpdateElevStageResumeAsync(elevStageResume);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevStageResume",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevStageResume"), elevStageResume.Id), elevStageResume);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Configuration.ElevStageResume.Updated"));

                if (!continueEditing)
                    return RedirectToAction("List");

                //selected tab
                await SaveSelectedTabNameAsync();

                return RedirectToAction("Edit", new { id = elevStageResume.Id });
            }

            //prepare model
            model = await _elevStageResumeModelFactory.PrepareElevStageResumeModelAsync(model, elevStageResume, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStageResume/Edit.cshtml", model);
        }

        /// <summary>
        /// Delete answers only to POST, so a plain link or GET request cannot remove an entry.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //try to get a elevStageResume with the specified id
            var elevStageResume = await _elevStageResumeService.GetElevStageResumeByIdAsync(id);
            // An entry already flagged deleted is not passed to the delete call again and produces
            // no log record or notice.
            if (elevStageResume == null || elevStageResume.deleted)
                return RedirectToAction("List");

            // The log message is built from the entry object after the delete call.
            await _elevStageResumeService.DeleteElevStageResumeAsync(elevStageResume);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevStageResume",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevStageResume"), elevStageResume.Id), elevStageResume);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Configuration.ElevStageResume.Deleted"));

            return RedirectToAction("List");
        }

        #endregion
    }
}
