/*
 * Serves the admin pages that list, create, edit and delete elevator build type records. Each
 * action first checks one permission and then puts "elev_build_type" into
 * ViewData["DefaultFilters"]. Page and grid models are built by the model factory, while writes go
 * through the build type service and then save per-language Name and FullDescription values
 * through the localized entity service. A successful write logs a customer activity, shows a
 * localized success notice and redirects. An invalid form is rebuilt by the factory and shown
 * again in the same view, and Edit and Delete send the user back to the list when the id finds no
 * record.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Core.Domain.Common;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Extensions;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Services.Customers;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Extensions;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Plugin.FenriNia.Eevator.Factories;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevBuildTypeController : BaseAdminController
    {
        #region Fields

        /// <summary>
        /// These services are supplied once through the constructor and only read afterwards; the
        /// controller keeps no other state between requests.
        /// </summary>
        private readonly ICustomerActivityService _customerActivityService;
        private readonly IElevBuildTypeModelFactory _elevBuildTypeModelFactory;
        private readonly IElevBuildTypeService _elevBuildTypeService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;

        #endregion

        #region Ctor

        public ElevBuildTypeController(ICustomerActivityService customerActivityService,
                                       IElevBuildTypeModelFactory elevBuildTypeModelFactory,
                                       IElevBuildTypeService elevBuildTypeService,
                                       ILocalizationService localizationService,
                                       ILocalizedEntityService localizedEntityService,
                                       INotificationService notificationService,
                                       IPermissionService permissionService)
        {
            _customerActivityService = customerActivityService;
            _elevBuildTypeModelFactory = elevBuildTypeModelFactory;
            _elevBuildTypeService = elevBuildTypeService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
        }

        #endregion


        /// <summary>
        /// Update locales
        /// </summary>
        /// <param name="elevBuildType">Build type</param>
        /// <param name="model">Model</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_build_type elevBuildType, ElevBuildTypeModel model)
        {
            // Each Locales entry carries one language id, and both Name and FullDescription are
            // saved for that language, so an empty Locales list saves no localized values at all.
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevBuildType,
                    x => x.Name,
                    localized.Name,
                    localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevBuildType,
                    x => x.FullDescription,
                    localized.FullDescription,
                    localized.LanguageId);
            }
        }

        /// <summary>
        /// Keeps the name of the table whose default filters the page shares, for the views to read
        /// </summary>
        /// <param name="tableName">Table name</param>
        protected virtual void SetDefaultFilters(string tableName)
        {
            // Views read this key, not the controller; every action sets it right after its
            // permission check, before any lookup or save.
            ViewData["DefaultFilters"] = tableName;
        }

        public virtual async Task<IActionResult> List()
        {
            // A denied GET gets the full access-denied page, while the POST overload below answers
            // with JSON instead.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();
            SetDefaultFilters("elev_build_type");

            //prepare model
            var model = await _elevBuildTypeModelFactory.PrepareElevBuildTypeSearchModelAsync(new ElevBuildTypeSearchModel());

            // The view is named by its full path under the plugin folder rather than by action
            // name.
            return View("~/Plugins/FenriNia.Eevator/Views/ElevBuildType/List.cshtml", model);
        }

        /// <summary>
        /// This overload feeds the grid: it receives the paging and filter values and answers with
        /// the list model serialized as JSON.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevBuildTypeSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return await AccessDeniedDataTablesJson();
            SetDefaultFilters("elev_build_type");
            //prepare model
            var model = await _elevBuildTypeModelFactory.PrepareElevBuildTypeListModelAsync(searchModel);

            return Json(model);
        }

        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();
            SetDefaultFilters("elev_build_type");
            //prepare model
            var model = await _elevBuildTypeModelFactory.PrepareElevBuildTypeModelAsync(new ElevBuildTypeModel(), null);

            return View("~/Plugins/FenriNia.Eevator/Views/ElevBuildType/Create.cshtml", model);
        }

        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevBuildTypeModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();
            SetDefaultFilters("elev_build_type");
            // When validation fails nothing is inserted and the form is redisplayed with the
            // posted values.
            if (ModelState.IsValid)
            {
                //prepare entity
                var elevationType = model.ToEntity<elev_build_type>();

                //save entity
                // Insert runs before the locales are saved because SaveLocalizedValueAsync keys
                // each value by the entity's id, which is assigned only by the insert.
                await _elevBuildTypeService.InsertElevBuildTypeAsync(elevationType);

                await UpdateAttributeLocalesAsync(elevationType, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevationType",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevationType"), elevationType.Name), elevationType);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Eevator.ElevBuildType.Added"));

                // continueEditing false returns to the list; true opens the new record, so an
                // insert that assigns Id 7 redirects to Edit with id 7.
                if (!continueEditing)
                    return RedirectToAction("List", "ElevBuildType", new { area = "Admin" });

                return RedirectToAction("Edit", new { id = elevationType.Id });
            }
            //prepare model
            model = await _elevBuildTypeModelFactory.PrepareElevBuildTypeModelAsync(model, null);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/ElevBuildType/Create.cshtml", model);
        }

        /// <summary>
        /// A GET with the record id opens the edit form for that record.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();
            SetDefaultFilters("elev_build_type");
            //try to get a elevation type with the specified id
            var elevBuildType = await _elevBuildTypeService.GetElevBuildTypeByIdAsync(id);
            // An Id of 0 is handled as not found as well, the same as a null result.
            if (elevBuildType == null || elevBuildType.Id == 0)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevBuildTypeModelFactory.PrepareElevBuildTypeModelAsync(null, elevBuildType);

            return View("~/Plugins/FenriNia.Eevator/Views/ElevBuildType/Edit.cshtml", model);
        }

        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevBuildTypeModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();
            SetDefaultFilters("elev_build_type");
            //try to get a elevation type with the specified id
            var elevBuildType = await _elevBuildTypeService.GetElevBuildTypeByIdAsync(model.Id);
            if (elevBuildType == null || elevBuildType.Id == 0)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // The posted values are mapped onto the loaded entity instead of a new one, so the
                // update keeps the stored record's id.
                elevBuildType = model.ToEntity(elevBuildType);
                await _elevBuildTypeService.UpdateElevBuildTypeAsync(elevBuildType);

                await UpdateAttributeLocalesAsync(elevBuildType, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevationType",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevationType"), elevBuildType.Name), elevBuildType);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Eevator.ElevBuildType.Updated"));

                // continueEditing is not read here; a successful save always returns to the list.
                return RedirectToAction("List", "ElevBuildType", new { area = "Admin" });
            }
            //prepare model
            model = await _elevBuildTypeModelFactory.PrepareElevBuildTypeModelAsync(model, elevBuildType);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/ElevBuildType/Edit.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();
            SetDefaultFilters("elev_build_type");
            //try to get a elevation type with the specified id
            var elevBuildType = await _elevBuildTypeService.GetElevBuildTypeByIdAsync(id);
            // An unknown id redirects to the list without deleting, logging or notifying.
            if (elevBuildType == null || elevBuildType.Id == 0)
                return RedirectToAction("List");

            // Deleting removes the row; its localized names stay in storage.
            await _elevBuildTypeService.DeleteElevBuildTypeAsync(elevBuildType);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevationType",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevationType"), elevBuildType.Name), elevBuildType);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Eevator.ElevBuildType.Deleted"));

            // Both the missing-record branch and the success path end on the same list page.
            return RedirectToAction("List");
        }

    }
}
