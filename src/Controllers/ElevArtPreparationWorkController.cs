/*
 * Serves the admin pages for preparation-work records and their lines: a searchable list, create
 * and edit forms, soft delete, popup forms for the lines, and a JSON source for line dropdowns.
 * GET actions build view models through the model factory and render plugin views by their full
 * path. POST actions map the posted model onto an entity with ToEntity, save it through the
 * service, store the per-language values, write an activity-log entry and redirect. Deleting a
 * record or a line never removes the row; it sets IsActive to false, and the record's edit actions
 * then treat an inactive record as missing. Each line points to its parent through
 * ElevArtPreparationWorkId, and after a line is created or edited the browser returns to the
 * parent's Edit page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Configuration;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Microsoft.AspNetCore.Mvc;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Web.Framework.Controllers;
using Nop.Plugin.FenriNia.Eevator.Controllers;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Services;

namespace Nop.Plugin.FenriNia.Eevator.Controllers

{
    public partial class ElevArtPreparationWorkController : BaseAdminController
    {
        #region Fields

        /// <summary>
        /// Writes one activity-log entry for every successful create, edit and delete of a record
        /// or a line.
        /// </summary>
        private readonly ICustomerActivityService _customerActivityService;
        /// <summary>
        /// Builds every view model and grid model used here, for both records and lines.
        /// </summary>
        private readonly IElevArtPreparationWorkModelFactory _elevArtPreparationWorkModelFactory;
        /// <summary>
        /// Loads, inserts and updates both records and lines, including the line operations of the
        /// popups and the line delete.
        /// </summary>
        private readonly IElevArtPreparationWorkService _elevArtPreparationWorkService;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Used only by the two locale helpers below, to store per-language values against an
        /// entity.
        /// </summary>
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        /// <summary>
        /// Used only by the dropdown endpoint at the end of the controller to fetch the lines of
        /// one record.
        /// </summary>
        private readonly IElevArtPreparationWorkDetailService _elevArtPreparationWorkDetailService;

        #endregion

        #region Ctor

        /// <summary>
        /// All dependencies come from the container and are stored as they are, with no checks or
        /// extra setup.
        /// </summary>
        public ElevArtPreparationWorkController(ICustomerActivityService customerActivityService,
                                                IElevArtPreparationWorkModelFactory elevArtPreparationWorkModelFactory,
                                                IElevArtPreparationWorkService elevArtPreparationWorkService,
                                                ILocalizationService localizationService,
                                                ILocalizedEntityService localizedEntityService,
                                                INotificationService notificationService,
                                                IPermissionService permissionService,
                                                IElevArtPreparationWorkDetailService elevArtPreparationWorkDetailService)
        {
            _customerActivityService = customerActivityService;
            _elevArtPreparationWorkModelFactory = elevArtPreparationWorkModelFactory;
            _elevArtPreparationWorkService = elevArtPreparationWorkService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _elevArtPreparationWorkDetailService = elevArtPreparationWorkDetailService;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Saves the Name, Description and Body of the record once per language entry in the model.
        /// An empty Locales list saves nothing.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_art_preparationwork elevArtPreparationWork, ElevArtPreparationWorkModel model)
        {
            // A null Locales list is treated like an empty one, so nothing is saved and no
            // exception is thrown. Each entry makes three separate saves, so a model with two
            // language entries makes six calls.
            foreach (var localized in model.Locales ?? new List<ElevArtPreparationWorkLocalizedModel>())
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevArtPreparationWork,
                                                                           x => x.Name,
                                                                           localized.Name,
                                                                           localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevArtPreparationWork, x => x.Description, localized.Description, localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevArtPreparationWork, x => x.Body, localized.Body, localized.LanguageId);
            }
        }
        /// <summary>
        /// Saves the PreprationWork text of a line once per language entry in the model.
        /// </summary>
        protected virtual async Task UpdateLocalesAsync(elev_art_preparationwork_detail elevArtPreparationWorkDetail, ElevArtPreparationWorkDetailModel model)
        {
            // As with records, a null Locales list saves nothing; each language entry makes
            // exactly one save, for the PreprationWork text.
            foreach (var localized in model.Locales ?? new List<ElevArtPreparationWorkDetailLocalizedModel>())
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevArtPreparationWorkDetail,
                                                                           x => x.PreprationWork,
                                                                           localized.PreprationWork,
                                                                           localized.LanguageId);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Has no permission check of its own; List, its target, performs the check.
        /// </summary>
        public virtual IActionResult Index()
        {
            return RedirectToAction("List");
        }
        /// <summary>
        /// Shows an access-denied page without permission; otherwise the factory fills an empty
        /// search model for the page.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //prepare model
            var model = await _elevArtPreparationWorkModelFactory.PrepareElevArtPreparationWorkSearchModelAsync(new ElevArtPreparationWorkSearchModel());
            // Plugin views sit outside the default admin view folders, so each view is named by
            // its full path.
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtPreparationWork/List.cshtml", model);
        }
        /// <summary>
        /// Serves the grid's data requests; without permission it answers with the access-denied
        /// JSON that the data table expects, not with a page.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevArtPreparationWorkList(ElevArtPreparationWorkSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return await AccessDeniedDataTablesJson();
            //prepare model
            var model = await _elevArtPreparationWorkModelFactory.PrepareElevArtPreparationWorkListModelAsync(searchModel);
            // The factory's list model is sent as it is; the grid reads paging and rows from it.
            return Json(model);
        }

        /// <summary>
        /// The factory receives a new empty model and no entity (null), which marks this as a
        /// create form.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //prepare model
            var model = await _elevArtPreparationWorkModelFactory.PrepareElevArtPreparationWorkModelAsync(new ElevArtPreparationWorkModel(), null);
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtPreparationWork/Create.cshtml", model);
        }

        /// <summary>
        /// The ParameterBasedOnFormName filter sets continueEditing to true when the form was sent
        /// with the "save-continue" button.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevArtPreparationWorkModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            // On invalid input nothing is saved and the form is shown again below.
            if (ModelState.IsValid)
            {
                // A new entity is built from the posted values; it has no Id until the insert.
                var elevArtPreparationWork = model.ToEntity<elev_art_preparationwork>();
                await _elevArtPreparationWorkService.InsertElevArtPreparationWorkAsync(elevArtPreparationWork);
                // Locales are saved only after the insert, because localized values are stored
                // against the entity's Id, which the insert provides.
                await UpdateAttributeLocalesAsync(elevArtPreparationWork, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevArtPreparationWork",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevArtPreparationWork"), elevArtPreparationWork.Id), elevArtPreparationWork);

                // The same Id is passed to string.Format just above, so the activity text can show
                // it through a {0} placeholder.
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("ElevArtPreparationWork.ElevArtPreparationWork.Added"));

                // A plain "save" returns to the list; "save-continue" opens the new record in
                // Edit.
                if (!continueEditing)
                    return RedirectToAction("List");

                // The Id read here is the one the insert gave to the entity.
                return RedirectToAction("Edit", new { id = elevArtPreparationWork.Id, showtour = false });
            }

            //prepare model
            model = await _elevArtPreparationWorkModelFactory.PrepareElevArtPreparationWorkModelAsync(model, null, true);

            // The factory gets the posted model back with the extra true argument, and the same
            // Create view is shown so the user sees the validation errors with their input.
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtPreparationWork/Create.cshtml", model);
        }
        /// <summary>
        /// Loads one record for editing; any id that does not lead to a live record ends on the
        /// list page.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a elevArtPreparationWork with the specified id
            var elevArtPreparationWork = await _elevArtPreparationWorkService.GetElevArtPreparationWorkByIdAsync(id);
            // Records soft-deleted by Delete (IsActive false) are handled like missing ones, so
            // they cannot be opened for editing.
            if (elevArtPreparationWork == null || (elevArtPreparationWork.IsActive == false))
                return RedirectToAction("List");

            //prepare model
            var model = await _elevArtPreparationWorkModelFactory.PrepareElevArtPreparationWorkModelAsync(null, elevArtPreparationWork);
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtPreparationWork/Edit.cshtml", model);
        }
        /// <summary>
        /// FormValueRequired picks this action only when the form contains a "save" or
        /// "save-continue" field; ParameterBasedOnFormName sets continueEditing for the latter.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevArtPreparationWorkModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a elevArtPreparationWork with the specified id
            var elevArtPreparationWork = await _elevArtPreparationWorkService.GetElevArtPreparationWorkByIdAsync(model.Id);
            // The id comes from the posted form (model.Id); a missing or soft-deleted record sends
            // the user back to the list without saving.
            if (elevArtPreparationWork == null || elevArtPreparationWork.IsActive == false)
                return RedirectToAction("List");

            // The existence check comes before validation, so an invalid post for a missing record
            // also ends on the list page.
            if (ModelState.IsValid)
            {
                // The posted values are mapped onto the already loaded entity instead of a new
                // one, so the update targets the stored row with model.Id.
                elevArtPreparationWork = model.ToEntity(elevArtPreparationWork);
                await _elevArtPreparationWorkService.UpdateElevArtPreparationWorkAsync(elevArtPreparationWork);

                // Locales are saved after the main update, with the same rules as in Create.
                await UpdateAttributeLocalesAsync(elevArtPreparationWork, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevArtPreparationWork",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevArtPreparationWork"), elevArtPreparationWork.Id), elevArtPreparationWork);

                // The "Updated" resource is shown; the flow then matches Create: list on "save",
                // back to Edit on "save-continue".
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("ElevArtPreparationWork.ElevArtPreparationWork.Updated"));

                if (!continueEditing)
                    return RedirectToAction("List");

                return RedirectToAction("Edit", new { id = elevArtPreparationWork.Id, showtour = false });
            }

            //prepare model
            model = await _elevArtPreparationWorkModelFactory.PrepareElevArtPreparationWorkModelAsync(model, elevArtPreparationWork, true);

            // The factory gets both the posted model and the loaded entity, and the Edit view is
            // shown again with the user's input.
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtPreparationWork/Edit.cshtml", model);
        }
        /// <summary>
        /// Soft delete: the row stays stored and only IsActive changes, which the Edit actions then
        /// treat as missing.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a elevArtPreparationWork with the specified id
            var elevArtPreparationWork = await _elevArtPreparationWorkService.GetElevArtPreparationWorkByIdAsync(id);
            // Unlike Edit, this lookup does not check IsActive, so deleting an already inactive
            // record runs the same steps again.
            if (elevArtPreparationWork == null)
                return RedirectToAction("List", "ElevArtPreparationWork");

            // Only the bound id is in ModelState here; on an invalid state nothing changes, an
            // error notification is shown and the user returns to Edit.
            if (ModelState.IsValid)
            {
                // Only the flag changes; the record's lines and localized values are not touched
                // here.
                elevArtPreparationWork.IsActive = false;

                await _elevArtPreparationWorkService.UpdateElevArtPreparationWorkAsync(elevArtPreparationWork);

                //activity log
                await _customerActivityService.InsertActivityAsync("DeleteElevArtPreparationWork",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevArtPreparationWork"), elevArtPreparationWork.Id), elevArtPreparationWork);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("ElevArtPreparationWork.ElevArtPreparationWork.Deleted"));

                // After a successful delete the user goes to the list, since Edit would now reject
                // this inactive record.
                return RedirectToAction("List");
            }

            _notificationService.ErrorNotification(await _localizationService.GetResourceAsync("ElevArtPreparationWork.ElevArtPreparationWork.Deleted"));

            return RedirectToAction("Edit", new { id = elevArtPreparationWork.Id });
        }
        #endregion

        #region ElevArtPreparationWorkDetails
        /// <summary>
        /// Grid data for the lines of one record; the parent must exist, or an ArgumentException is
        /// thrown instead of a JSON error.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevArtPreparationWorkDetails(ElevArtPreparationWorkDetailSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return await AccessDeniedDataTablesJson();

            //try to get a elevArtPreparationWork with the specified id
            var elevArtPreparationWork = await _elevArtPreparationWorkService.GetElevArtPreparationWorkByIdAsync(searchModel.ElevArtPreparationWorkId);
            // The parent entity is passed to the factory together with the search model, so the
            // grid is built for that record.
            if (elevArtPreparationWork == null)
                throw new ArgumentException("No elevArtPreparationWork found with the specified id");

            //prepare model
            var model = await _elevArtPreparationWorkModelFactory.PrepareElevArtPreparationWorkDetailListModelAsync(searchModel, elevArtPreparationWork);

            return Json(model);
        }

        /// <summary>
        /// Opens the create popup for a new line of the given record.
        /// </summary>
        public virtual async Task<IActionResult> ElevArtPreparationWorkDetailCreatePopup(int elevArtPreparationWorkId)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a elevArtPreparationWork with the specified id
            var elevArtPreparationWork = await _elevArtPreparationWorkService.GetElevArtPreparationWorkByIdAsync(elevArtPreparationWorkId);

            //prepare model
            var model = await _elevArtPreparationWorkModelFactory.PrepareElevArtPreparationWorkDetailModelAsync(new ElevArtPreparationWorkDetailModel(), elevArtPreparationWork, null);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtPreparationWork/ElevArtPreparationWorkDetailCreatePopup.cshtml", model);
        }

        /// <summary>
        /// Saves a new line; the parent is looked up first and a missing parent throws an
        /// ArgumentException.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevArtPreparationWorkDetailCreatePopup(ElevArtPreparationWorkDetailModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a elevArtPreparationWork with the specified id
            var elevArtPreparationWork = await _elevArtPreparationWorkService.GetElevArtPreparationWorkByIdAsync(model.ElevArtPreparationWorkId)
                ?? throw new ArgumentException("No elevArtPreparationWork found with the specified id");

            // On invalid input nothing is saved and the create popup is shown again.
            if (ModelState.IsValid)
            {
                // The parent link ElevArtPreparationWorkId is taken from the posted model, the
                // same value checked just above.
                var elevArtPreparationWorkDetail = model.ToEntity<elev_art_preparationwork_detail>();
                // Lines are inserted through the record service, not the detail service; the Id is
                // set here, before the locales are saved.
                await _elevArtPreparationWorkService.InsertElevArtPreparationWorkDetailAsync(elevArtPreparationWorkDetail);
                await UpdateLocalesAsync(elevArtPreparationWorkDetail, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevArtPreparationWorkDetail",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevArtPreparationWorkDetail"), elevArtPreparationWorkDetail.Id), elevArtPreparationWorkDetail);

                // The browser goes to the parent's Edit page, using the parent id stored on the
                // saved line.
                return RedirectToAction("Edit", new { id = elevArtPreparationWorkDetail.ElevArtPreparationWorkId });
            }

            //prepare model
            model = await _elevArtPreparationWorkModelFactory.PrepareElevArtPreparationWorkDetailModelAsync(model, elevArtPreparationWork, null, true);

            // The factory refills the posted model with the parent and no line entity, and the
            // create popup is shown again.
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtPreparationWork/ElevArtPreparationWorkDetailCreatePopup.cshtml", model);
        }

        /// <summary>
        /// Needs the line and its parent: a missing line goes to the list; a missing parent goes to
        /// Edit with that parent id, where the failed lookup then redirects to the list.
        /// </summary>
        public virtual async Task<IActionResult> ElevArtPreparationWorkDetailEditPopup(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();


            //try to get a elevArtPreparationWorkDetail with the specified id
            var elevArtPreparationWorkDetail = await _elevArtPreparationWorkService.GetElevArtPreparationWorkDetailByIdAsync(id);
            if (elevArtPreparationWorkDetail == null)
                return RedirectToAction("List");

            //try to get a elevArtPreparationWork with the specified id
            var elevArtPreparationWork = await _elevArtPreparationWorkService.GetElevArtPreparationWorkByIdAsync(elevArtPreparationWorkDetail.ElevArtPreparationWorkId);
            if (elevArtPreparationWork == null)
                return RedirectToAction("Edit", new { id = elevArtPreparationWorkDetail.ElevArtPreparationWorkId });

            //prepare model
            var model = await _elevArtPreparationWorkModelFactory.PrepareElevArtPreparationWorkDetailModelAsync(null, elevArtPreparationWork, elevArtPreparationWorkDetail);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtPreparationWork/ElevArtPreparationWorkDetailEditPopup.cshtml", model);
        }

        /// <summary>
        /// Both lookups throw an ArgumentException on a miss instead of redirecting as the GET
        /// version does; the parent is taken from the stored line, not from the posted model.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevArtPreparationWorkDetailEditPopup(ElevArtPreparationWorkDetailModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a elevArtPreparationWorkDetail with the specified id
            var elevArtPreparationWorkDetail = await _elevArtPreparationWorkService.GetElevArtPreparationWorkDetailByIdAsync(model.Id)
                ?? throw new ArgumentException("No elevArtPreparationWorkDetail found with the specified id");

            //try to get a elevArtPreparationWork with the specified id
            var elevArtPreparationWork = await _elevArtPreparationWorkService.GetElevArtPreparationWorkByIdAsync(elevArtPreparationWorkDetail.ElevArtPreparationWorkId)
                ?? throw new ArgumentException("No elevArtPreparationWork found with the specified id");

            // On invalid input nothing is saved and the edit popup is shown again.
            if (ModelState.IsValid)
            {
                // The posted values are mapped onto the loaded line, so the update targets the row
                // with model.Id.
                elevArtPreparationWorkDetail = model.ToEntity(elevArtPreparationWorkDetail);
                await _elevArtPreparationWorkService.UpdateElevArtPreparationWorkDetailAsync(elevArtPreparationWorkDetail);
                // Locales are saved only after the update has stored the line itself.
                await UpdateLocalesAsync(elevArtPreparationWorkDetail, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevArtPreparationWorkDetail",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevArtPreparationWorkDetail"), elevArtPreparationWorkDetail.Id), elevArtPreparationWorkDetail);

                // After saving, the browser goes back to the parent's Edit page.
                return RedirectToAction("Edit", new { id = elevArtPreparationWorkDetail.ElevArtPreparationWorkId });
            }

            //prepare model
            model = await _elevArtPreparationWorkModelFactory.PrepareElevArtPreparationWorkDetailModelAsync(model, elevArtPreparationWork, elevArtPreparationWorkDetail, true);

            // The factory gets the posted model, the parent and the stored line, and the edit
            // popup is shown again.
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtPreparationWork/ElevArtPreparationWorkDetailEditPopup.cshtml", model);
        }

        /// <summary>
        /// Soft-deletes one line and answers with JSON on success, for a grid request.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevArtPreparationWorkDetailDelete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a elevArtPreparationWorkDetail with the specified id
            var elevArtPreparationWorkDetail = await _elevArtPreparationWorkService.GetElevArtPreparationWorkDetailByIdAsync(id);

            // The not-found check runs only inside the valid branch, so an unknown id answers with
            // success false and the message "Record Not Found".
            if (ModelState.IsValid)
            {
                if (elevArtPreparationWorkDetail == null)
                    return Json(new { success = false, message = "Record Not Found" });

                // Only the flag changes; the line's localized values stay stored.
                elevArtPreparationWorkDetail.IsActive = false;

                await _elevArtPreparationWorkService.UpdateElevArtPreparationWorkDetailAsync(elevArtPreparationWorkDetail);

                //activity log
                await _customerActivityService.InsertActivityAsync("DeleteElevArtPreparationWorkDetail",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevArtPreparationWorkDetail"), elevArtPreparationWorkDetail.Id), elevArtPreparationWorkDetail);

                // An empty JSON result marks success, unlike the explicit success-false object
                // returned for a missing line.
                return new NullJsonResult();
            }

            return RedirectToAction("Edit", new { id = elevArtPreparationWorkDetail.ElevArtPreparationWorkId });
        }

        /// <summary>
        /// Builds an id/text list of one record's lines for a dropdown. Convert.ToInt32 turns a
        /// null id into 0 and throws FormatException for text that is not a number.
        /// </summary>
        public virtual async Task<IActionResult> GetElevArtPreparationWorkDetailsByElevArtPreparationWorkId(string elevArtPreparationWorkId, bool? addSelectStateItem, bool? addAsterisk)
        {
            // Holds anonymous objects, so placeholder entries and line entries can share one list.
            var result = new List<object>();

            //try to get a elevArtPreparationWork with the specified id
            var elevArtPreparationWork = await _elevArtPreparationWorkService.GetElevArtPreparationWorkByIdAsync(Convert.ToInt32(elevArtPreparationWorkId));

            // An unknown parent gives an empty line list, but the placeholder entries below are
            // still added.
            var items = elevArtPreparationWork != null
                ? await _elevArtPreparationWorkDetailService.GetElevArtPreparationWorkDetailsByElevArtPreparationWorkIdAsync(elevArtPreparationWork.Id)
                : new List<elev_art_preparationwork_detail>();

            // The label resource is read even when addSelectStateItem is not true and the label is
            // not used.
            var labelText = await _localizationService.GetResourceAsync("ElevArtPreparationWork.ElevArtPreparationWorkDetail.ElevArtPreparationWorkLabel");

            // Only an explicit true adds the entry; null and false do not.
            if (addSelectStateItem == true)
            {
                //whether to insert the first item with empty value
                result.Add(new { id = 0, text = labelText });
            }

            // Every line's text is the line's own PreprationWork text.
            // isActive is sent along so the client can tell retired lines apart from live ones.
            result.AddRange(items.Select(x => new { id = x.Id, text = x.PreprationWork, isActive = x.IsActive }));

            // Insert(0) runs after the label and the lines are added, so with both flags the order
            // is: "*", the label entry, then the lines. Example with two lines: [0:"*", 0:label,
            // line1, line2].
            if (addAsterisk == true)
            {
                //asterisk to inform that the field is required
                result.Insert(0, new { id = 0, text = "*" });
            }

            // The list is serialized as a JSON array of id/text objects; the line entries also
            // carry isActive.
            return Json(result);
        }
        #endregion


    }
}
