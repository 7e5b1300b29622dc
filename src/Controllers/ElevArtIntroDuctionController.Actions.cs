/*
 * Runs the admin pages that list, create, edit and delete elev_art_introduction records. Each
 * action begins with the same permission check. The record's service stores and loads rows, and
 * the model factory builds the search, list and edit models. UpdateAttributeLocalesAsync writes
 * per-language Name, Description and Body once the row exists. Successful creates, edits and
 * deletes log an activity, show a notice and redirect. A post that fails validation is rebuilt by
 * the factory and returned to its form view.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Services;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevArtIntroDuctionController : BaseAdminController
    {
        #region Methods

        /// <summary>
        /// Same contract as the install controller: one Name, Description and Body save per
        /// language row, keyed to the entity's existing id. An empty Locales list changes nothing.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_art_introduction elevArtIntroDuction, ElevArtIntroDuctionModel model)
        {
            foreach (var locale in model.Locales)
            {
                // Three separate saves per Locales row, so two language rows result in six saved
                // values.
                await _localizedEntityService.SaveLocalizedValueAsync(elevArtIntroDuction,
                    x => x.Name,
                    locale.Name,
                    locale.LanguageId);

                await _localizedEntityService.SaveLocalizedValueAsync(elevArtIntroDuction, x => x.Body, locale.Body, locale.LanguageId);

                await _localizedEntityService.SaveLocalizedValueAsync(elevArtIntroDuction,
                    x => x.Description,
                    locale.Description,
                    locale.LanguageId);
            }
        }

        #endregion

        #region Methods

        //List
        public virtual async Task<IActionResult> List()
        {
            // All list and change actions require the general entries permission.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //prepare model
            var model = await _elevArtIntroDuctionModelFactory.PrepareElevArtIntroDuctionSearchModelAsync(new ElevArtIntroDuctionSearchModel());

            // The view is named by full path because it sits under the plugin's Areas folder.
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtIntroDuction/List.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> List(ElevArtIntroDuctionSearchModel searchModel)
        {
            // This action is called by the grid, so a denied request gets JSON rather than a view.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevArtIntroDuctionModelFactory.PrepareElevArtIntroDuctionListModelAsync(searchModel);

            // The list model holds the page of rows the grid asked for through searchModel.
            return Json(model);
        }

        //Create
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //prepare model
            var model = await _elevArtIntroDuctionModelFactory.PrepareElevArtIntroDuctionModelAsync(new ElevArtIntroDuctionModel(), null);

            // The form opens on a model built from a new, empty record, with no entity passed to
            // the factory.
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtIntroDuction/Create.cshtml", model);
        }
        /// <summary>
        /// The save-continue form button sets continueEditing to true; any other submit leaves it
        /// false.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevArtIntroDuctionModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();


            // If validation fails, nothing is written and the form is rebuilt below.
            if (ModelState.IsValid)
            {
                //fill entity from model
                var elevArtIntroDuction = model.ToEntity<elev_art_introduction>();

                // Both stamps take the current UTC time, so a new row begins with created_dt and
                // updated_dt nearly equal.
                elevArtIntroDuction.created_dt = DateTime.UtcNow;
                elevArtIntroDuction.updated_dt = DateTime.UtcNow;

                // The row has to be inserted first so that Id exists for
                // translations, the log entry and the redirect.
                await _elevArtIntroDuctionService.InsertElevArtIntroDuctionAsync(elevArtIntroDuction);

                // Translations go in after the insert because they are stored against the new Id.
                await UpdateAttributeLocalesAsync(elevArtIntroDuction, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewARtEvaIntro", 
                    string.Format(await _localizationService.GetResourceAsync("Admin.ArtEvaIntroduction.Activitylog.Created", _workContext.GetWorkingLanguageAsync().Result.Id), elevArtIntroDuction.Id), 
                    elevArtIntroDuction);

                // The log text places the Id into the localized resource, so "Added {0}" with Id 8
                // becomes "Added 8".
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.ArtEvaIntroduction.Created"));

                // A plain save ends on the list, and save-continue opens Edit for the record just
                // made.
                if (!continueEditing)
                    return RedirectToAction("List");

                //selected tab
                await SaveSelectedTabNameAsync();

                return RedirectToAction("Edit", new { id = elevArtIntroDuction.Id });
            }

            //prepare model
            var elevArtIntromodel = await _elevArtIntroDuctionModelFactory.PrepareElevArtIntroDuctionModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtIntroDuction/Create.cshtml", elevArtIntromodel);
        }

        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a ElevArtIntroDuction with the specified id
            var elevArtIntroDuction = await _elevArtIntroDuctionService.GetElevArtIntroDuctionByIdAsync(id);
            // An id with no record sends the user to the list rather than to an error page.
            if (elevArtIntroDuction == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevArtIntroDuctionModelFactory.PrepareElevArtIntroDuctionModelAsync(null, elevArtIntroDuction);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtIntroDuction/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired limits this action to posts from the save or save-continue button.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevArtIntroDuctionModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a ElevArtIntroDuction with the specified id
            var elevArtIntroDuction = await _elevArtIntroDuctionService.GetElevArtIntroDuctionByIdAsync(model.Id);
            // The stored record is fetched before validation, so an unknown id always redirects
            // and the factory has the record when it rebuilds the form.
            if (elevArtIntroDuction == null)
                return RedirectToAction("List");

            // On invalid input, no write happens and both the model and the loaded record go back
            // to the factory.
            if (ModelState.IsValid)
            {
                //Update entity from model
                elevArtIntroDuction = model.ToEntity(elevArtIntroDuction);
                // Each successful edit moves updated_dt to the current UTC time; created_dt is not
                // set in this action.
                elevArtIntroDuction.updated_dt = DateTime.UtcNow;

                await _elevArtIntroDuctionService.UpdateElevArtIntroDuctionAsync(elevArtIntroDuction);

                // Translations are written after the main update and use the unchanged Id.
                await UpdateAttributeLocalesAsync(elevArtIntroDuction, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevArtIntro",
                string.Format(await _localizationService.GetResourceAsync("Admin.ArtEvaIntroduction.Activitylog.Created", _workContext.GetWorkingLanguageAsync().Result.Id), elevArtIntroDuction.Id), elevArtIntroDuction);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.ArtEvaIntroduction.Updated"));

                // The exits match Create: a plain save goes to the list, and save-continue comes
                // back to this record's Edit page.
                if (!continueEditing)
                    return RedirectToAction("List");

                //selected tab
                await SaveSelectedTabNameAsync();

                return RedirectToAction("Edit", new { id = elevArtIntroDuction.Id });
            }

            //prepare model
            model = await _elevArtIntroDuctionModelFactory.PrepareElevArtIntroDuctionModelAsync(model, elevArtIntroDuction, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtIntroDuction/Edit.cshtml", model);
        }

        /// <summary>
        /// Removal answers POST only, so opening a link cannot delete a record.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a ElevArtIntroDuction with the specified id
            var elevArtIntroDuction = await _elevArtIntroDuctionService.GetElevArtIntroDuctionByIdAsync(id);
            // A record that does not exist redirects with no log entry and no notice.
            if (elevArtIntroDuction == null)
                return RedirectToAction("List");

            // The deleted entity stays in memory, so its Id is still available for the log text
            // that follows.
            await _elevArtIntroDuctionService.DeleteElevArtIntroDuctionAsync(elevArtIntroDuction);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteARtEvaIntro", string.Format(await _localizationService.GetResourceAsync("Admin.ArtEvaOur.Activitylog.Deleted", _workContext.GetWorkingLanguageAsync().Result.Id), elevArtIntroDuction.Id), elevArtIntroDuction);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.ArtEvaIntroduction.Deleted"));

            // After a delete the user always lands on the list.
            return RedirectToAction("List");
        }
        #endregion
    }
}
