/*
 * Runs the admin pages for general conditions and for the detail rows attached to them. It covers
 * listing, creating, editing and deleting conditions, popup forms and a grid for one condition's
 * details, and a JSON lookup that feeds a dropdown of those details. Each action except the
 * dropdown lookup first checks the ManageStates permission and, on failure, returns an
 * access-denied view or access-denied grid JSON. Page models come from the condition model
 * factory, posted models are mapped to entities and saved through the services, and then
 * per-language values and an activity log entry are written. Inserts must finish before the
 * locales and the log, because both use the generated Id.
 */
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Core.Domain.Localization;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Services.Configuration;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Services.Helpers;
using Nop.Services.Seo;
using Nop.Services.Vendors;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Models.Extensions;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Web.Framework.Validators;
using Nop.Web.Framework;
using System.Linq;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Controllers;
using System.Collections.Generic;
using System;
using System.Threading.Tasks;


namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevArtGeneralConditionController : BaseAdminController
    {
        #region Methods

        /// <summary>
        /// Saves the per-language values of Name, Description and FullDescription for each locale
        /// entry in the model. The entity must already be inserted, because the localized values are keyed
        /// by its Id. An empty Locales list saves nothing.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_art_generalcondition elevArtGeneralCondition, ElevArtGeneralConditionModel model)
        {
            // Each locale entry carries one LanguageId plus its translated texts. Entries are
            // processed in list order, and each one writes its own language's values.
            foreach (var localized in model.Locales)
            {
                // Three separate saves run per locale entry, one for each property. For example, a
                // model with 2 locale entries results in 6 SaveLocalizedValueAsync calls.
                await _localizedEntityService.SaveLocalizedValueAsync(elevArtGeneralCondition,
                                                               x => x.Name,
                                                               localized.Name,
                                                               localized.LanguageId);

                await _localizedEntityService.SaveLocalizedValueAsync(elevArtGeneralCondition,
                                                               x => x.Description,
                                                               localized.Description,
                                                               localized.LanguageId);

                await _localizedEntityService.SaveLocalizedValueAsync(elevArtGeneralCondition, x => x.FullDescription, localized.FullDescription, localized.LanguageId);
            }
        }

        /// <summary>
        /// Saves the per-language value of GeneralCondition for a detail, one per locale entry. The detail must already have its Id, so this runs only after the insert or
        /// update.
        /// </summary>
        protected virtual async Task UpdateLocalesAsync(elev_art_general_condition_detail elevArtGeneralConditionDetail, ElevArtGeneralConditionDetailModel model)
        {
            foreach (var localized in model.Locales)
            {
                // One save runs per locale entry, so 3 languages give 3 stored GeneralCondition
                // values for this detail.
                await _localizedEntityService.SaveLocalizedValueAsync(elevArtGeneralConditionDetail,
                                                               x => x.GeneralCondition,
                                                               localized.GeneralCondition,
                                                               localized.LanguageId);
            }
        }

        #endregion

        #region List

        /// <summary>
        /// Renders the list page shell. The grid rows are not loaded here; they come from the
        /// separate POST action below, which returns JSON.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageStates))
                return AccessDeniedView();
            // The search model starts empty, and the factory fills in whatever the list view needs
            // to render its search form and grid.
            ElevArtGeneralConditionSearchModel model = await _elevArtGeneralConditionModelFactory.PrepareElevArtGeneralConditionSearchModelAsync(new ElevArtGeneralConditionSearchModel());
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtGeneralCondition/List.cshtml", model);
        }

        /// <summary>
        /// Answers the list grid's POST with JSON. A permission failure therefore returns the
        /// grid-style access-denied JSON instead of a view, so the grid can show it.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevArtGeneralConditionList(ElevArtGeneralConditionSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageStates))
                return await AccessDeniedDataTablesJson();

            // The factory uses the posted search model's filters and paging to build the page of
            // rows that is serialized below.
            ElevArtGeneralConditionListModel model = await _elevArtGeneralConditionModelFactory.PrepareElevArtGeneralConditionListModelAsync(searchModel);

            return Json(model);
        }

        #endregion

        #region Create / Edit / Delete

        /// <summary>
        /// Shows an empty create form.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageStates))
                return AccessDeniedView();

            // The null second argument tells the factory there is no existing entity, so it
            // prepares a blank model for a new record.
            ElevArtGeneralConditionModel model = await _elevArtGeneralConditionModelFactory.PrepareElevArtGeneralConditionModelAsync(new ElevArtGeneralConditionModel(), null);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtGeneralCondition/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the form was posted with the
        /// button named save-continue. Otherwise it stays false.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevArtGeneralConditionModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageStates))
                return AccessDeniedView();

            // When validation fails, the code skips the save. The factory re-prepares the posted
            // model with its last argument set to true, and the create view is shown again with
            // the user's input.
            if (ModelState.IsValid)
            {
                // Maps the posted fields onto a new entity. The Id is still unset here and is
                // assigned by the insert below.
                elev_art_generalcondition elevArtGeneralCondition = model.ToEntity<elev_art_generalcondition>();
                // New records start with no deleted reason. Both timestamps use the same local
                // clock.
                elevArtGeneralCondition.Createdat = DateTime.Now;
                elevArtGeneralCondition.Deletedreason = null;
                elevArtGeneralCondition.Updatedat = DateTime.Now;

                // The insert must come before the locales and activity log, because both need the
                // generated Id.
                await _elevArtGeneralConditionService.InsertElevArtGeneralConditionAsync(elevArtGeneralCondition);

                //locales
                await UpdateAttributeLocalesAsync(elevArtGeneralCondition, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewGeneralCondition",
                    await _localizationService.GetResourceAsync("ActivityLog.AddNewGeneralCondition"), elevArtGeneralCondition);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.FenriNia.ElevArt.GeneralCondition.Added"));

                // Save-continue goes to the edit page of the new record, using the Id produced by
                // the insert. A plain save returns to the list.
                return continueEditing ? RedirectToAction("Edit", new { id = elevArtGeneralCondition.Id }) : RedirectToAction("List");
            }

            //If we got this far, something failed, redisplay form
            model = await _elevArtGeneralConditionModelFactory.PrepareElevArtGeneralConditionModelAsync(model, null, true);
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtGeneralCondition/Create.cshtml", model);
        }

        /// <summary>
        /// Loads one condition for editing by Id. An unknown Id sends the user back to the list
        /// instead of showing an error.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageStates))
                return AccessDeniedView();

            elev_art_generalcondition elevArtGeneralCondition = await _elevArtGeneralConditionService.GetElevArtGeneralConditionByIdAsync(id);
            if (elevArtGeneralCondition == null)
                return RedirectToAction("List");

            // A null model with a real entity makes the factory build the model from the stored
            // record.
            ElevArtGeneralConditionModel model = await _elevArtGeneralConditionModelFactory.PrepareElevArtGeneralConditionModelAsync(null, elevArtGeneralCondition);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtGeneralCondition/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired makes this overload handle only posts carrying a save or save-continue
        /// button. ParameterBasedOnFormName then tells the two buttons apart.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevArtGeneralConditionModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageStates))
                return AccessDeniedView();

            if (ModelState.IsValid)
            {
                // Re-reads the stored record so that ToEntity below copies the posted values onto
                // the existing entity rather than onto a new one.
                elev_art_generalcondition elevArtGeneralCondition = await _elevArtGeneralConditionService.GetElevArtGeneralConditionByIdAsync(model.Id);

                elevArtGeneralCondition = model.ToEntity(elevArtGeneralCondition);
                // A Createdat value posted from the form is kept. A missing value is replaced with
                // the current local time.
                elevArtGeneralCondition.Createdat = model.Createdat == null ? DateTime.Now : (DateTime)model.Createdat;
                // The deleted reason is kept only while the Deleted flag is set. For example, if
                // Deleted is false, any posted reason is dropped and null is stored.
                elevArtGeneralCondition.Deletedreason = elevArtGeneralCondition.Deleted ? model.Deletedreason : null;
                // Updatedat follows the same rule as Createdat: the posted value wins, and
                // DateTime.Now is used only when the form sends none.
                elevArtGeneralCondition.Updatedat = model.Updatedat == null ? DateTime.Now : (DateTime)model.Updatedat;

                // The update must be stored before the locales are saved, because the locales are
                // keyed by this entity's Id.
                await _elevArtGeneralConditionService.UpdateElevArtGeneralConditionAsync(elevArtGeneralCondition);

                //locales
                await UpdateAttributeLocalesAsync(elevArtGeneralCondition, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditGeneralCondition",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditGeneralCondition"), elevArtGeneralCondition.Name), elevArtGeneralCondition);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.FenriNia.ElevArt.GeneralCondition.Updated"));

                // After saving, the user stays on this record's edit page or returns to the list,
                // depending on which button was pressed.
                return continueEditing ? RedirectToAction("Edit", new { id = elevArtGeneralCondition.Id }) : RedirectToAction("List");
            }

            //If we got this far, something failed, redisplay form
            model = await _elevArtGeneralConditionModelFactory.PrepareElevArtGeneralConditionModelAsync(model, null, true);
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtGeneralCondition/Edit.cshtml", model);
        }

        /// <summary>
        /// Deletes one condition and its details. An unknown Id redirects to the list without
        /// deleting anything.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageStates))
                return AccessDeniedView();

            elev_art_generalcondition elevArtGeneralCondition = await _elevArtGeneralConditionService.GetElevArtGeneralConditionByIdAsync(id);
            if (elevArtGeneralCondition == null)
                return RedirectToAction("List");

            // All details belonging to this condition are removed first, by the condition's Id,
            // and only then is the condition itself deleted. As a result, no detail rows are left
            // pointing at a removed parent.
            await _elevArtGeneralConditionDetailService.DeleteElevArtGeneralConditionDetailsAsync(elevArtGeneralCondition.Id);
            await _elevArtGeneralConditionService.DeleteElevArtGeneralConditionAsync(elevArtGeneralCondition);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteGeneralCondition",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteGeneralCondition"), elevArtGeneralCondition.Name), elevArtGeneralCondition);

            // The entity has been deleted from the store by this point, but the in-memory object
            // still supplies the Name used in the log message above.
            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.FenriNia.ElevArt.GeneralCondition.Deleted"));

            return RedirectToAction("List");
        }

        #endregion

        #region Elev Art General Condition Details

        /// <summary>
        /// Feeds the details grid on the condition edit page with JSON for one condition.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevArtGeneralConditionDetails(ElevArtGeneralConditionDetailSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageStates))
                return await AccessDeniedDataTablesJson();

            // An unknown parent Id throws ArgumentException instead of redirecting, because this
            // action returns grid JSON rather than a page.
            elev_art_generalcondition elevArtGeneralCondition = await _elevArtGeneralConditionService.GetElevArtGeneralConditionByIdAsync(searchModel.ElevArtGeneralConditionId);
            if (elevArtGeneralCondition == null)
                throw new ArgumentException("No general condition found with the specified id");

            //prepare model
            ElevArtGeneralConditionDetailListModel model = await _elevArtGeneralConditionModelFactory.PrepareElevArtGeneralConditionDetailListModelAsync(searchModel, elevArtGeneralCondition);

            return Json(model);
        }

        /// <summary>
        /// Opens the popup for adding a detail to the condition whose Id is passed in. If that
        /// condition is missing, the user is redirected to the list.
        /// </summary>
        public virtual async Task<IActionResult> ElevArtGeneralConditionDetailCreatePopup(int elevArtGeneralConditionId)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageStates))
                return AccessDeniedView();

            //try to get a general condition with the specified id
            elev_art_generalcondition elevArtGeneralCondition = await _elevArtGeneralConditionService.GetElevArtGeneralConditionByIdAsync(elevArtGeneralConditionId);
            if (elevArtGeneralCondition == null)
                return RedirectToAction("List");

            //prepare model
            ElevArtGeneralConditionDetailModel model = await _elevArtGeneralConditionModelFactory.PrepareElevArtGeneralConditionDetailModelAsync(new ElevArtGeneralConditionDetailModel(), elevArtGeneralCondition, null);

            // Renders the popup view from the plugin's own view folder rather than from the
            // default admin location.
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtGeneralCondition/ElevArtDetailCreatePopup.cshtml", model);
        }

        /// <summary>
        /// The parent condition is checked before validation, so a post for a missing condition
        /// redirects even when the form itself is valid.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevArtGeneralConditionDetailCreatePopup(ElevArtGeneralConditionDetailModel model)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageStates))
                return AccessDeniedView();

            elev_art_generalcondition elevArtGeneralCondition = await _elevArtGeneralConditionService.GetElevArtGeneralConditionByIdAsync(model.ElevArtGeneralConditionId);
            if (elevArtGeneralCondition == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                elev_art_general_condition_detail elevArtGeneralConditionDetail = model.ToEntity<elev_art_general_condition_detail>();
                // The parent link is set explicitly from the posted ElevArtGeneralConditionId
                // after mapping, which ties the new detail to the condition checked above.
                elevArtGeneralConditionDetail.ElevArtGeneralConditionId = model.ElevArtGeneralConditionId;
                elevArtGeneralConditionDetail.Createdat = DateTime.Now;
                elevArtGeneralConditionDetail.Deletedreason = null;
                elevArtGeneralConditionDetail.Updatedat = DateTime.Now;

                // The insert goes through the condition service and fills in the detail's Id. That
                // Id is needed by the locale save and by the log message that follows.
                await _elevArtGeneralConditionService.InsertElevArtGeneralConditionDetailAsync(elevArtGeneralConditionDetail);

                await UpdateLocalesAsync(elevArtGeneralConditionDetail, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewGeneralConditionDetail",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewGeneralConditionDetail"), elevArtGeneralConditionDetail.Id), elevArtGeneralConditionDetail);

                // Sets a RefreshPage flag on the ViewBag before the same popup view is rendered
                // again with the saved model.
                ViewBag.RefreshPage = true;

                return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtGeneralCondition/ElevArtDetailCreatePopup.cshtml", model);
            }

            //If we got this far, something failed, redisplay form
            model = await _elevArtGeneralConditionModelFactory.PrepareElevArtGeneralConditionDetailModelAsync(model, elevArtGeneralCondition, null, true);
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtGeneralCondition/ElevArtDetailCreatePopup.cshtml", model);
        }

        /// <summary>
        /// Loads a detail for the edit popup together with its parent condition. If either one is
        /// missing, the user is redirected to the list.
        /// </summary>
        public virtual async Task<IActionResult> ElevArtGeneralConditionDetailEditPopup(int id)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageStates))
                return AccessDeniedView();

            //try to get a general condition detail with the specified id
            elev_art_general_condition_detail elevArtGeneralConditionDetail = await _elevArtGeneralConditionService.GetElevArtGeneralConditionDetailByIdAsync(id);
            if (elevArtGeneralConditionDetail == null)
                return RedirectToAction("List");

            // The parent is looked up through the detail's own ElevArtGeneralConditionId, not
            // through any request value.
            elev_art_generalcondition elevArtGeneralCondition = await _elevArtGeneralConditionService.GetElevArtGeneralConditionByIdAsync(elevArtGeneralConditionDetail.ElevArtGeneralConditionId);
            if (elevArtGeneralCondition == null)
                return RedirectToAction("List");

            //prepare model
            ElevArtGeneralConditionDetailModel model = await _elevArtGeneralConditionModelFactory.PrepareElevArtGeneralConditionDetailModelAsync(null, elevArtGeneralCondition, elevArtGeneralConditionDetail);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtGeneralCondition/ElevArtDetailEditPopup.cshtml", model);
        }

        /// <summary>
        /// On post, the detail is found by the posted Id and the parent by the posted
        /// ElevArtGeneralConditionId. If either is missing, the user is redirected before
        /// validation runs.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevArtGeneralConditionDetailEditPopup(ElevArtGeneralConditionDetailModel model)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageStates))
                return AccessDeniedView();

            elev_art_general_condition_detail elevArtGeneralConditionDetail = await _elevArtGeneralConditionService.GetElevArtGeneralConditionDetailByIdAsync(model.Id);
            if (elevArtGeneralConditionDetail == null)
                return RedirectToAction("List");

            elev_art_generalcondition elevArtGeneralCondition = await _elevArtGeneralConditionService.GetElevArtGeneralConditionByIdAsync(model.ElevArtGeneralConditionId);
            if (elevArtGeneralCondition == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // Copies the posted values onto the stored detail so that its Id and stored row
                // are reused.
                elevArtGeneralConditionDetail = model.ToEntity(elevArtGeneralConditionDetail);
                // As with conditions, the deleted reason survives only while Deleted is true and
                // is cleared otherwise.
                elevArtGeneralConditionDetail.Deletedreason = elevArtGeneralConditionDetail.Deleted ? model.Deletedreason : null;
                // Only Updatedat is refreshed here. Createdat is not reassigned by this action,
                // which differs from the condition Edit action above.
                elevArtGeneralConditionDetail.Updatedat = DateTime.Now;

                await _elevArtGeneralConditionService.UpdateElevArtGeneralConditionDetailAsync(elevArtGeneralConditionDetail);

                // Locales are saved after the update, one value per language entry, through the
                // shared helper.
                await UpdateLocalesAsync(elevArtGeneralConditionDetail, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditGeneralConditionDetail",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditGeneralConditionDetail"), elevArtGeneralConditionDetail.GeneralCondition), elevArtGeneralConditionDetail);

                // The same RefreshPage flag is set as in the create popup, and then the edit popup
                // is rendered with the saved model.
                ViewBag.RefreshPage = true;

                return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtGeneralCondition/ElevArtDetailEditPopup.cshtml", model);
            }

            //If we got this far, something failed, redisplay form
            model = await _elevArtGeneralConditionModelFactory.PrepareElevArtGeneralConditionDetailModelAsync(model, elevArtGeneralCondition, elevArtGeneralConditionDetail, true);
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtGeneralCondition/ElevArtDetailEditPopup.cshtml", model);
        }

        /// <summary>
        /// Deletes a single detail when called by POST.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevArtGeneralConditionDetailDelete(int id)
            {
            if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.ManageStates))
                return AccessDeniedView();

            elev_art_general_condition_detail elevArtGeneralConditionDetail = await _elevArtGeneralConditionService.GetElevArtGeneralConditionDetailByIdAsync(id);
            if (elevArtGeneralConditionDetail == null)
                return RedirectToAction("List");

            // Only this one detail row is removed; its parent condition is left unchanged.
            await _elevArtGeneralConditionService.DeleteElevArtGeneralConditionDetailAsync(elevArtGeneralConditionDetail);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteGeneralConditionDetail",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteGeneralConditionDetail"), elevArtGeneralConditionDetail.GeneralCondition), elevArtGeneralConditionDetail);

            // Answers with an empty JSON result instead of a view or redirect, so the caller gets
            // a response with no payload.
            return new NullJsonResult();
        }

        #endregion

        #region Partner's Collection Details

        /// <summary>
        /// Returns a condition's details as a JSON list of Id and GeneralCondition pairs for a
        /// dropdown. The condition Id arrives as a string.
        /// </summary>
        public virtual async Task<IActionResult> GetElevArtGeneralConditionDetailsByElevArtGeneralConditionId(string elevArtGeneralConditionId, bool? addSelectStateItem, bool? addAsterisk)
        {
            //this action method gets called via an ajax request
            if (String.IsNullOrEmpty(elevArtGeneralConditionId))
                throw new ArgumentNullException(nameof(elevArtGeneralConditionId));

            // Convert.ToInt32 throws a FormatException for non-numeric text and an
            // OverflowException for values outside the int range, so such input never reaches the
            // service.
            elev_art_generalcondition elevArtGeneralCondition = await _elevArtGeneralConditionService.GetElevArtGeneralConditionByIdAsync(Convert.ToInt32(elevArtGeneralConditionId));

            // A well-formed Id that matches no condition also ends in an exception rather than an
            // empty list.
            if (elevArtGeneralCondition == null)
                throw new ArgumentNullException(nameof(elevArtGeneralCondition));

            // The details are read by the parent's stored Id, so the result holds only rows of
            // this one condition.
            IList<elev_art_general_condition_detail> ElevArtGeneralConditionDetails = await _elevArtGeneralConditionDetailService.GetElevArtGeneralConditionDetailsByElevArtGeneralConditionIdAsync(elevArtGeneralCondition.Id);

            // Each detail is projected to a model with just Id and GeneralCondition set. All other
            // model fields keep their defaults, which keeps the JSON small.
            IList<ElevArtGeneralConditionDetailModel> result = (from sp in ElevArtGeneralConditionDetails
                                                 select new ElevArtGeneralConditionDetailModel
                                                 {
                                                     Id = sp.Id,
                                                     GeneralCondition = sp.GeneralCondition
                                                 }).ToList();

            // Builds the dropdown list with an optional leading placeholder that has Id 0. When
            // addAsterisk is true, "*" is always prepended, whether or not any details exist.
            // Otherwise, when addSelectStateItem is true, "Select general condition" is prepended if the
            // list has entries and "None" if it is empty. For example, 3 details with only
            // addSelectStateItem set give 4 items, the first being "Select general condition". A null flag
            // counts as false.
            if (result.Count > 0 && addAsterisk.HasValue && addAsterisk.Value)
            {
                //asterisk
                result.Insert(0, new ElevArtGeneralConditionDetailModel { Id = 0, GeneralCondition = "*" });
            }
            else
            {
                // Within this else branch, a non-empty list always means the asterisk was not
                // requested, so this test in effect checks only that the list has entries.
                if (result.Count > 0 && (!addAsterisk.HasValue || !addAsterisk.Value))
                {
                    if (addSelectStateItem.HasValue && addSelectStateItem.Value)
                    {
                        //select state
                        result.Insert(0, new ElevArtGeneralConditionDetailModel { Id = 0, GeneralCondition = "Select general condition" });
                    }
                }
                else
                {
                    // This point is reached only for an empty list. With addAsterisk true, the
                    // result is the single item "*" with Id 0.
                    if (addAsterisk.HasValue && addAsterisk.Value)
                    {
                        //asterisk
                        result.Insert(0, new ElevArtGeneralConditionDetailModel { Id = 0, GeneralCondition = "*" });
                    }
                    else
                    {
                        // An empty list with no asterisk and addSelectStateItem true gives exactly
                        // one item, "None" with Id 0. If both flags are null or false, the empty
                        // list is returned unchanged.
                        if (addSelectStateItem.HasValue && addSelectStateItem.Value)
                        {
                            //select state
                            result.Insert(0, new ElevArtGeneralConditionDetailModel { Id = 0, GeneralCondition = "None" });
                        }
                    }
                }
            }
            // Serializes the list, including any placeholder item at index 0, as the JSON
            // response.
            return Json(result);
        }

        #endregion
    }
}
