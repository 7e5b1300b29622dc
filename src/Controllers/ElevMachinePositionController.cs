/*
 * Serves the admin pages for machine position records: a list page whose grid is filled by a JSON
 * post, create and edit forms, and deletion. Each action checks the ManageGeneralEnteries
 * permission before calling any service and answers with an access-denied view, or access-denied
 * grid JSON for the data call. The model factory prepares models and performs insert and update,
 * while the position service loads records by id and deletes them. After a successful insert or
 * update, UpdateAttributeLocalesAsync stores per-language Name and FullDescription, and then an
 * activity log entry and a localized success notice come before the redirect.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;

using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Framework;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Web.Framework.Models.Extensions;
using Nop.Services.Catalog;
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Web.Framework.Mvc.Routing;
using static Nop.Data.DataProviderManager;
using Nop.Plugin.FenriNia.Eevator.Extensions;
using Nop.Core.Domain.Tax;
using System.Reflection.Emit;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevMachinePositionController : BaseAdminController

    {
        #region Fields

        private readonly ICustomerActivityService _customerActivityService;
        /// <summary>
        /// Prepares the search, list and form models and also carries out insert and update.
        /// </summary>
        private readonly IElevMachinePositionModelFactory _elevMachinePositionModelFactory;
        /// <summary>
        /// Loads positions by id for Edit and Delete and performs the deletion.
        /// </summary>
        private readonly IElevMachinePositionService _elevMachinePositionService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;

        #endregion

        #region Ctor

        /// <summary>
        /// The container injects all seven dependencies, and the constructor only stores them.
        /// </summary>
        public ElevMachinePositionController(ICustomerActivityService customerActivityService,
                                             IElevMachinePositionModelFactory elevMachinePositionModelFactory,
                                             IElevMachinePositionService elevMachinePositionService,
                                             ILocalizationService localizationService,
                                             ILocalizedEntityService localizedEntityService,
                                             INotificationService notificationService,
                                             IPermissionService permissionService)
        {
            _customerActivityService = customerActivityService;
            _elevMachinePositionModelFactory = elevMachinePositionModelFactory;
            _elevMachinePositionService = elevMachinePositionService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Copies the per-language Name and FullDescription values from the posted model onto the
        /// machine position. A LanguageId that appears twice ends with its last value.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_machine_position elevMachinePosition, ElevMachinePositionModel model)
        {
            if (model.Locales != null)
            {
                foreach (var localized in model.Locales)
                {
                    // One Name and one FullDescription value are stored per posted LanguageId. A null
                    // Locales collection leaves the existing translations as they are.
                    await _localizedEntityService.SaveLocalizedValueAsync(elevMachinePosition,
                        x => x.Name,
                        localized.Name,
                        localized.LanguageId);
                    // For example, Locales with LanguageId 1 and 2 lead to four saves: Name and
                    // then FullDescription for language 1, then the same pair for language 2.
                    await _localizedEntityService.SaveLocalizedValueAsync(elevMachinePosition,
                        x => x.FullDescription,
                        localized.FullDescription,
                        localized.LanguageId);
                }
            }
        }
        #endregion


        #region List
        /// <summary>
        /// GET entry for the list page, which returns only the search model; the grid then loads
        /// its rows through the POST overload.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            var searchModel = await _elevMachinePositionModelFactory.PrepareElevMachinePositionSearchModelAsync(new ElevMachinePositionSearchModel());
           
            return View("~/Plugins/FenriNia.Eevator/Views/ElevMachinePosition/List.cshtml", searchModel);
        }


        /// <summary>
        /// Answers the grid's paging and filter request with JSON. A denied check also returns
        /// grid-shaped JSON rather than an HTML page.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevMachinePositionSearchModel searchModel)
        {

            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return await AccessDeniedDataTablesJson();

            var model = await _elevMachinePositionModelFactory.PrepareElevMachinePositionListModelAsync(searchModel);
            return Json(model);

        }
        #endregion
        #region Create / Edit / Delete
        /// <summary>
        /// Builds an empty form model and passes null where a stored record would go.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await  _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            var model = await _elevMachinePositionModelFactory.PrepareElevMachinePositionModelAsync(new ElevMachinePositionModel(), null);

            return View("~/Plugins/FenriNia.Eevator/Views/ElevMachinePosition/Create.cshtml", model);
        }

        /// <summary>
        /// continueEditing is set to true by ParameterBasedOnFormName when the "save-continue"
        /// button sent the form.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevMachinePositionModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            if (ModelState.IsValid)
            {
                // The returned entity is the stored record, so the locale save and the redirect
                // below use its Id.
                var elevMachinePosition = await _elevMachinePositionModelFactory.InsertElevMachinePositionModelAsync(model);
                await UpdateAttributeLocalesAsync(elevMachinePosition, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevMachinePosition", "Added a new Elev Machine Position", elevMachinePosition);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.EVT.ElevMachinePosition.Added"));

                // For example, a position stored with Id 8 and continueEditing true opens Edit
                // with id 8; otherwise the list is shown.
                return continueEditing ? RedirectToAction("Edit", new { id = elevMachinePosition.Id }) : RedirectToAction("List");
            }
            // When validation fails nothing is inserted, and the posted values are shown again in
            // the create view.
            return View("~/Plugins/FenriNia.Eevator/Views/ElevMachinePosition/Create.cshtml", model);
        }

        /// <summary>
        /// An id with no record from GetByElevMachinePositionIdAsync leads back to the list.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            var elevMachinePosition = await _elevMachinePositionService.GetByElevMachinePositionIdAsync(id);
            if (elevMachinePosition == null)
                return RedirectToAction("List");

            // Passes no model and the loaded record, which is the opposite argument pattern to
            // Create.
            var model = await _elevMachinePositionModelFactory.PrepareElevMachinePositionModelAsync(null, elevMachinePosition);

            return View("~/Plugins/FenriNia.Eevator/Views/ElevMachinePosition/Edit.cshtml", model);


        }
        /// <summary>
        /// Only posts containing "save" or "save-continue" reach this overload. The record is
        /// looked up by model.Id with GetElevMachinePositionByIdAsync, so a stale id redirects
        /// before validation.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing"), FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevMachinePositionModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            var elevMachinePosition = await _elevMachinePositionService.GetElevMachinePositionByIdAsync(model.Id);
            if (elevMachinePosition == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // The updated entity returned by the factory replaces the local reference, and the
                // locales and the log then use it.
                elevMachinePosition = await _elevMachinePositionModelFactory.UpdateElevMachinePositionAsync(elevMachinePosition, model);
                await UpdateAttributeLocalesAsync(elevMachinePosition, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevMachinePosition", $"Edited Elev Machine Position '{elevMachinePosition.Id}'", elevMachinePosition);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.EVT.ElevMachinePosition.Updated"));

                return continueEditing ? RedirectToAction("Edit", new { id = elevMachinePosition.Id }) : RedirectToAction("List");
            }
            // An invalid post renders the edit view with the submitted model, keeping what the
            // user typed.
            return View("~/Plugins/FenriNia.Eevator/Views/ElevMachinePosition/Edit.cshtml", model);
        }

        /// <summary>
        /// Deletion is POST-only; an unknown id redirects to the list without any notice.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            var elevMachinePosition = await _elevMachinePositionService.GetByElevMachinePositionIdAsync(id);
            if (elevMachinePosition == null)
                return RedirectToAction("List");

            // The entity object stays in hand after this call, which lets the log message below
            // include its Id.
            await _elevMachinePositionService.DeleteElevMachinePositionAsync(elevMachinePosition);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevMachinePosition", $"Deleted Elev Machine Position '{elevMachinePosition.Id}'", elevMachinePosition);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.EVT.ElevMachinePosition.Deleted"));

            return RedirectToAction("List");

        }
        #endregion

    }
}
