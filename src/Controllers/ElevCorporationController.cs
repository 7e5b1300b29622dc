/*
 * Serves the admin pages for elevator corporation records: a list grid, create, edit and delete.
 * Every action first checks the ManageGeneralEnteries permission through _permissionService and
 * stops with an access-denied result when that check fails. Page actions build their view models
 * through _elevCorporationModelFactory and render views under the plugin's Admin/ElevCorporation
 * folder. Records are stored through _elevCorporationService, and per-language Name and
 * FullDecription values through _localizedEntityService. Each successful write is followed by an
 * activity-log entry and a success notification, both built from localized resource strings.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Web.Framework.Controllers;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Services.Common;
using Nop.Core;
using Nop.Services.Media;
using Nop.Core.Domain.Messages;
using Nop.Web.Framework;
using Nop.Services.Stores;
using Newtonsoft.Json;
using Nop.Services.Security;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    /// <summary>
    /// Controller for managing elevator corporations
    /// </summary>
    public partial class ElevCorporationController : BaseAdminController
    {
        #region Fields

        private readonly ICustomerActivityService _customerActivityService;
        private readonly IElevCorporationModelFactory _elevCorporationModelFactory;
        private readonly IElevCorporationService _elevCorporationService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;

        #endregion

        #region Ctor

        /// <summary>
        /// The seven dependencies arrive by constructor injection and are stored unchanged in the
        /// readonly fields above; the constructor does nothing else.
        /// </summary>
        public ElevCorporationController(ICustomerActivityService customerActivityService,
                                         IElevCorporationModelFactory elevCorporationModelFactory,
                                         IElevCorporationService elevCorporationService,
                                         ILocalizationService localizationService,
                                         ILocalizedEntityService localizedEntityService,
                                         INotificationService notificationService,
                                         IPermissionService permissionService)
        {
            _customerActivityService = customerActivityService;
            _elevCorporationModelFactory = elevCorporationModelFactory;
            _elevCorporationService = elevCorporationService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
        }

        #endregion

        #region Utilities 

        /// <summary>
        /// Update locales
        /// </summary>
        /// <param name="elevCorporation">elevCorporation</param>
        /// <param name="model">Model</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_corporation elevCorporation, ElevCorporationModel model)
        {

            // For each entry in model.Locales, two localized values are saved against the entity
            // under that entry's LanguageId: Name and FullDecription. An empty Locales list saves
            // nothing, so existing translations are left as they were.
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevCorporation, x => x.Name, localized.Name, localized.LanguageId);

                await _localizedEntityService.SaveLocalizedValueAsync(elevCorporation, x => x.FullDecription, localized.FullDecription, localized.LanguageId);

            }

        }

        #endregion 

        #region Methods

        /// <summary>
        /// Display elevator corporations
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            // Only the search model is prepared here, from a fresh ElevCorporationSearchModel. The
            // row data is produced by the POST List overload below.
            var model = await _elevCorporationModelFactory.PrepareElevCorporationSearchModelAsync(new ElevCorporationSearchModel());
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevCorporation/List.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> List(ElevCorporationSearchModel searchModel)
        {
            // This overload answers data-grid requests with JSON, so a failed permission check
            // returns AccessDeniedDataTablesJson instead of an HTML view.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return await AccessDeniedDataTablesJson();

            // The factory builds the list model from the posted search criteria, and Json
            // serializes it as the response body.
            var model = await _elevCorporationModelFactory.PrepareElevCorporationListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// Create View - Get
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //prepare model
            var model = await _elevCorporationModelFactory.PrepareElevCorporationModelAsync(new ElevCorporationModel(), null);

            // For a new record the factory receives an empty model and no entity. Edit passes the
            // loaded entity instead, and the failed Create POST passes back the posted model.
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevCorporation/Create.cshtml", model);
        }

        /// <summary>
        /// Post Create View
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevCorporationModel model, bool continueEditing)
        {
            // ParameterBasedOnFormName sets continueEditing to true when the form was submitted
            // with the save-continue button.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            // When validation fails, nothing is inserted or logged. Control falls through to
            // re-render the Create view with the posted values.
            if (ModelState.IsValid)
            {
                //fill entity from model
                var elevCorporation = model.ToEntity<elev_corporation>();

                // The insert runs before the locale loop, the log entry and the redirect, and each
                // of those reads elevCorporation.Id after this call.
                await _elevCorporationService.InsertElevCorporationAsync(elevCorporation);

                // These are the same two per-language saves as in UpdateAttributeLocalesAsync,
                // written inline: each locale adds Name and FullDecription for its LanguageId, and
                // an empty list adds none.
                foreach (var locale in model.Locales)
                {
                    await _localizedEntityService.SaveLocalizedValueAsync(elevCorporation,
                              x => x.Name,
                              locale.Name,
                              locale.LanguageId);

                    await _localizedEntityService.SaveLocalizedValueAsync(elevCorporation,
                              x => x.FullDecription,
                              locale.FullDecription,
                              locale.LanguageId);

                }

                //activity log
                await _customerActivityService.InsertActivityAsync("EnvCenter.AddNewElevCorporations", string.Format(await _localizationService.GetResourceAsync("EnvCenter.AddNewElevCorporations"), elevCorporation.Name, elevCorporation.Id), elevCorporation);

                // The activity-log comment above fills {0} with Name and {1} with Id. For example,
                // a resource "Added {0} ({1})" with Name "Acme" and Id 7 would log "Added Acme
                // (7)". The notification here shows the resource text as stored, without that
                // substitution.
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("EnvCenter.AddNewElevCorporations"));

                // Redirects by Id, the same key Edit(int) looks up by, so the new
                // record opens straight in its edit form. The continueEditing flag is not
                // consulted here, so both save buttons land on the edit page.
                return RedirectToAction("Edit", new { id = elevCorporation.Id });
            }

            //prepare model
            model = await _elevCorporationModelFactory.PrepareElevCorporationModelAsync(model, null);

            // The posted model goes back through the factory with no entity, so the form is
            // rebuilt around the user's input for correction.
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevCorporation/Create.cshtml", model);
        }

        /// <summary>
        /// Display elevator corporation information - Get
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a elevCorporation with the specified id
            var elevCorporation = await _elevCorporationService.GetElevCorporationByIdAsync(id);
            // An id that matches no record shows the generic error view rather than
            // a not-found result.
            if (elevCorporation == null)
                return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevCorporation/Error.cshtml");

            //prepare model
            var model = await _elevCorporationModelFactory.PrepareElevCorporationModelAsync(null, elevCorporation);

            // Here the factory gets no model and the loaded entity, the reverse of the call made
            // by Create GET.
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevCorporation/Edit.cshtml", model);
        }

        /// <summary>
        /// Edit View POST
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevCorporationModel model, bool continueEditing)
        {
            // FormValueRequired limits this action to posts that include a save or save-continue
            // form value. ParameterBasedOnFormName sets continueEditing from the save-continue
            // button.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            //try to get a elevCorporation with the specified id
            var elevCorporation = await _elevCorporationService.GetElevCorporationByIdAsync(model.Id);
            // The record is looked up by the posted Id before validation, so a
            // missing record shows the error view even when the form is otherwise invalid.
            if (elevCorporation == null)
                return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevCorporation/Error.cshtml");

            // An invalid form skips the update, the locale saves, the log entry and the
            // notification. It still falls through to re-render the Edit view with the posted
            // model.
            if (ModelState.IsValid)
            {
                // PopulateModelAsync receives the loaded entity and the posted model. The entity
                // it returns replaces the local reference, and that returned entity is what gets
                // updated, localized and logged.
                elevCorporation = await _elevCorporationModelFactory.PopulateModelAsync(elevCorporation, model);
                // The update runs before the locale saves, so the entity record is written even if
                // a later localized save throws.
                await _elevCorporationService.UpdateElevCorporationAsync(elevCorporation);

                //update locale information 
                await UpdateAttributeLocalesAsync(elevCorporation, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("EnvCenter.EditElevators", string.Format(await _localizationService.GetResourceAsync("EnvCenter.EditElevators"), elevCorporation.Name, elevCorporation.Id), elevCorporation);

                // As in Create, the notification uses the unformatted resource text, while the log
                // entry above has Name and Id substituted.
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("EnvCenter.EditElevators"));
            }

            //prepare model
            model = await _elevCorporationModelFactory.PrepareElevCorporationModelAsync(model, elevCorporation);

            // Unlike Create, a successful edit does not redirect. It re-renders Edit with a model
            // prepared from both the posted model and the stored entity, and continueEditing is
            // not read on either path.
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevCorporation/Edit.cshtml", model);
        }

        /// <summary>
        /// Delete Action
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            // The action is POST-only, so a plain link or GET request cannot trigger a deletion.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();
            // Deletion is by id; an unknown id shows the error view and writes
            // no activity entry.
            var elevCorporation = await _elevCorporationService.GetElevCorporationByIdAsync(id);
            if (elevCorporation == null)
                return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevCorporation/Error.cshtml");

            // The entity stays in memory after deletion, so its name and id can still be
            // written into the log message below.
            await _elevCorporationService.DeleteElevCorporationAsync(elevCorporation);

            //activity log
            await _customerActivityService.InsertActivityAsync("EnvCenter.DeleteElevators", string.Format(await _localizationService.GetResourceAsync("EnvCenter.DeleteElevators"), elevCorporation.Name, elevCorporation.Id), elevCorporation);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("EnvCenter.DeleteElevators"));

            // Success ends with a redirect to the GET List action instead of a view, so refreshing
            // the resulting page does not resend the delete post.
            return RedirectToAction("List");
        }

        #endregion




    }
}
