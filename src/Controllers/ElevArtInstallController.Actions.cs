/*
 * Runs the admin pages that list, create, edit and delete elev_art_install records. Every action
 * first checks the general entries permission. Reads and writes go through the record's service,
 * and view models come from the model factory. Translated text is saved by
 * UpdateAttributeLocalesAsync, which runs only once the row has an id. A successful change writes
 * an activity log entry and a success notice, then redirects to the list or back to Edit. A post
 * that fails validation is handed back to the factory and the form is shown again.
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
    public partial class ElevArtInstallController : BaseAdminController
    {
        #region Methods

        /// <summary>
        /// Writes the translated Name, Description and Body for each language row in the model. The
        /// entity must already have its database id, because localized values are keyed to it. An
        /// empty Locales list saves nothing and leaves existing translations as they are.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_art_install elevArtInstall, ElevArtInstallModel model)
        {
            foreach (var locale in model.Locales)
            {
                // Each field is saved on its own for the same LanguageId, so one Locales row with
                // LanguageId 2 stores three values for language 2.
                await _localizedEntityService.SaveLocalizedValueAsync(elevArtInstall,
                    x => x.Name,
                    locale.Name,
                    locale.LanguageId);

                await _localizedEntityService.SaveLocalizedValueAsync(elevArtInstall, x => x.Body, locale.Body, locale.LanguageId);

                await _localizedEntityService.SaveLocalizedValueAsync(elevArtInstall,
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
            // The grid page and every change action below are gated on the general entries
            // permission.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //prepare model
            var model = await _elevArtInstallModelFactory.PrepareElevArtInstallSearchModelAsync(new ElevArtInstallSearchModel());

            // The full view path is given because the views live in the plugin's own folder.
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtInstall/List.cshtml", model);
        }

        /// <summary>
        /// The grid posts its paging and filter values here and gets JSON back rather than a page.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevArtInstallSearchModel searchModel)
        {
            // A denied grid request gets a JSON reply the grid can read, not the access denied
            // page.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevArtInstallModelFactory.PrepareElevArtInstallListModelAsync(searchModel);

            return Json(model);
        }

        //Create
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //prepare model
            var model = await _elevArtInstallModelFactory.PrepareElevArtInstallModelAsync(new ElevArtInstallModel(), null);

            // The factory gets a fresh model and no entity, so the form starts from a new record.
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtInstall/Create.cshtml", model);
        }

        /// <summary>
        /// continueEditing is true when the form came from the save-continue button and false for
        /// the plain save button.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevArtInstallModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();


            // Invalid input skips every write below and falls through to redisplaying the form.
            if (ModelState.IsValid)
            {
                //fill entity from model
                var elevArtInstall = model.ToEntity<elev_art_install>();

                // Both stamps take the current UTC time, so a new row starts with equal
                // created and updated times, give or take the gap between the two calls.
                elevArtInstall.created_date = DateTime.UtcNow;
                elevArtInstall.updated_date = DateTime.UtcNow;

                // The insert gives the entity its Id, which the locale saves, the log text and the
                // Edit redirect all read afterwards.
                await _elevArtInstallService.InsertElevArtInstallAsync(elevArtInstall);

                // After the locales are saved, the log text is built by putting the new Id into
                // the localized resource, so a resource of "Added {0}" and an Id of 15 give "Added
                // 15".
                await UpdateAttributeLocalesAsync(elevArtInstall, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewARtEvaInstall", 
                    string.Format(await _localizationService.GetResourceAsync("Admin.ArtEvaInstall.Activitylog.Created", _workContext.GetWorkingLanguageAsync().Result.Id), elevArtInstall.Id), elevArtInstall);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.ArtEvaInstall.Created"));

                // A plain save returns to the list, while save-continue stays on the new record's
                // Edit page.
                if (!continueEditing)
                    return RedirectToAction("List");

                //selected tab
                await SaveSelectedTabNameAsync();

                return RedirectToAction("Edit", new { id = elevArtInstall.Id });
            }

            //prepare model
            var elevArtIntromodel = await _elevArtInstallModelFactory.PrepareElevArtInstallModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtInstall/Create.cshtml", elevArtIntromodel);
        }

        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a elevArtInstall with the specified id
            var elevArtInstall = await _elevArtInstallService.GetElevArtInstallByIdAsync(id);
            // An unknown id sends the user back to the list instead of showing an error.
            if (elevArtInstall == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevArtInstallModelFactory.PrepareElevArtInstallModelAsync(null, elevArtInstall);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtInstall/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired lets this action handle only posts sent by the save or save-continue
        /// button.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevArtInstallModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a elevArtInstall with the specified id
            var elevArtInstall = await _elevArtInstallService.GetElevArtInstallByIdAsync(model.Id);
            // The record is loaded before validation. An unknown id therefore redirects even when
            // the form is invalid, and the factory has the stored record when it rebuilds the
            // form.
            if (elevArtInstall == null)
                return RedirectToAction("List");

            // When validation fails, both the posted model and the loaded entity go back to the
            // factory for the redisplayed form.
            if (ModelState.IsValid)
            {
                //Update entity from model
                elevArtInstall = model.ToEntity(elevArtInstall);
                // Only the updated stamp is set here, and this action leaves created_date as it
                // was loaded.
                elevArtInstall.updated_date = DateTime.UtcNow;

                await _elevArtInstallService.UpdateElevArtInstallAsync(elevArtInstall);

                // Locales are saved only after the main row update succeeds, using the same id.
                await UpdateAttributeLocalesAsync(elevArtInstall, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevArtInstall",
                string.Format(await _localizationService.GetResourceAsync("Admin.ArtEvaInstall.Activitylog.Created", _workContext.GetWorkingLanguageAsync().Result.Id), elevArtInstall.Id), elevArtInstall);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.ArtEvaInstall.Updated"));

                if (!continueEditing)
                    return RedirectToAction("List");

                //selected tab
                await SaveSelectedTabNameAsync();

                return RedirectToAction("Edit", new { id = elevArtInstall.Id });
            }

            //prepare model
            model = await _elevArtInstallModelFactory.PrepareElevArtInstallModelAsync(model, elevArtInstall, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtInstall/Edit.cshtml", model);
        }

        /// <summary>
        /// Deletion answers POST only, so following a plain link cannot remove a record.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a elevArtInstall with the specified id
            var elevArtInstall = await _elevArtInstallService.GetElevArtInstallByIdAsync(id);
            // A missing record redirects to the list with no log entry and no notice.
            if (elevArtInstall == null)
                return RedirectToAction("List");

            // The entity object is still in memory after the delete, so its Id can still go into
            // the log text.
            await _elevArtInstallService.DeleteElevArtInstallAsync(elevArtInstall);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteARtEvaInstall", string.Format(await _localizationService.GetResourceAsync("Admin.ArtEvaOur.Activitylog.Deleted", _workContext.GetWorkingLanguageAsync().Result.Id), elevArtInstall.Id), elevArtInstall);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.ArtEvaInstall.Deleted"));

            // Deletion always ends on the list, since there is no record left to edit.
            return RedirectToAction("List");
        }
        #endregion
    }
}
