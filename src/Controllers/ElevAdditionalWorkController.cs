/*
 * Serves the admin pages for additional-work records and the detail rows that belong to each
 * record. It also returns JSON for their grids and for a dropdown of one record's details. Each
 * write action checks the ManageInstallations permission and maps the posted model onto an entity
 * with ToEntity. It then saves the entity through its service, writes the per-language values and
 * logs an activity. Parent pages answer with redirects to List or Edit, while the detail actions
 * run in popups that return their own view. The model factory builds every view model, and when
 * validation fails it receives the posted model back so the same form can be shown again.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Services.Catalog;
using Nop.Services.ExportImport;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Extensions;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Services.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevAdditionalWorkController : BaseAdminController
    {
        #region Fields

        private readonly ICustomerActivityService _customerActivityService;
        private readonly IElevAdditionalWorkDetailService _elevAdditionalWorkDetailService;
        private readonly IElevAdditionalWorkModelFactory _elevAdditionalWorkModelFactory;
        private readonly IElevAdditionalWorkService _elevAdditionalWorkService;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Writes the per-language values of one entity property at a time; the two locale helpers
        /// below are its only users here.
        /// </summary>
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;
        /// <summary>
        /// Checked against SupportRequestsPermissionProvider.ManageInstallations at the start of
        /// the actions that use it, before any data is read.
        /// </summary>
        private readonly IPermissionService _permissionService;

        #endregion

        #region Ctor

        /// <summary>
        /// Stores the injected services unchanged; the dependency injection container supplies them
        /// per request.
        /// </summary>
        public ElevAdditionalWorkController(ICustomerActivityService customerActivityService,
                                            IElevAdditionalWorkDetailService elevAdditionalWorkDetailService,
                                            IElevAdditionalWorkModelFactory elevAdditionalWorkModelFactory,
                                            IElevAdditionalWorkService elevAdditionalWorkService,
                                            ILocalizationService localizationService,
                                            ILocalizedEntityService localizedEntityService,
                                            INotificationService notificationService,
                                            IPermissionService permissionService)
        {
            _customerActivityService = customerActivityService;
            _elevAdditionalWorkDetailService = elevAdditionalWorkDetailService;
            _elevAdditionalWorkModelFactory = elevAdditionalWorkModelFactory;
            _elevAdditionalWorkService = elevAdditionalWorkService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Saves four localized fields for each entry in model.Locales, keyed by that entry's
        /// LanguageId. It is called only after the entity has been inserted or updated, so the
        /// values attach to the stored record. With two languages in Locales it makes eight save
        /// calls. An empty Locales list makes none, and only the base fields on the entity are
        /// stored.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_additional_work elevAdditionalWork, ElevAdditionalWorkModel model)
        {
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevAdditionalWork,
                    x => x.Name,
                    localized.Name,
                    localized.LanguageId);

                await _localizedEntityService.SaveLocalizedValueAsync(elevAdditionalWork,
                    x => x.Description,
                    localized.Description,
                    localized.LanguageId);

                await _localizedEntityService.SaveLocalizedValueAsync(elevAdditionalWork,
                    x => x.FullDescription,
                    localized.FullDescription,
                    localized.LanguageId);

                await _localizedEntityService.SaveLocalizedValueAsync(elevAdditionalWork,
                    x => x.PaymentCondition,
                    localized.PaymentCondition,
                    localized.LanguageId);
            }
        }

        /// <summary>
        /// Does the same work as the parent helper, but a detail has only two localized fields,
        /// Name and Description. For example, three languages give six save calls.
        /// </summary>
        protected virtual async Task UpdateLocalesAsync(elev_additionalwork_detail elevAdditionalWorkDetail, ElevAdditionalWorkDetailModel model)
        {
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevAdditionalWorkDetail,
                    x => x.Name,
                    localized.Name,
                    localized.LanguageId);

                await _localizedEntityService.SaveLocalizedValueAsync(elevAdditionalWorkDetail,
                    x => x.Description,
                    localized.Description,
                    localized.LanguageId);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Default route for the controller; it performs no permission check of its own because
        /// List does that.
        /// </summary>
        public virtual IActionResult Index()
        {

            return RedirectToAction("List");
        }

        public virtual async Task<IActionResult> List()
        {
            // If the check fails, the action returns the access-denied page, and no model is
            // built.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //prepare model
            var model = new ElevAdditionalWorkSearchModel();
            // The factory fills a new, empty search model, which the List view then uses to set up
            // its grid.
            var additionalWorkSearchModel = await _elevAdditionalWorkModelFactory.PrepareElevAdditionalWorkSearchModelAsync(model);

            // The full view path is given because the view lives in the plugin's folder, not in
            // the controller's default view location.
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevAdditionalWorkModel/List.cshtml", additionalWorkSearchModel);
        }

        /// <summary>
        /// Grid data endpoint that the List page posts to. A denied request gets a JSON response
        /// shaped for the data table rather than an HTML page, so the grid can show it.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevAdditionalWorkList(ElevAdditionalWorkSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevAdditionalWorkModelFactory.PrepareElevAdditionalWorkListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// The factory gets a new model and a null entity, which produces a blank create form.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //prepare model
            var model = await _elevAdditionalWorkModelFactory.PrepareElevAdditionalWorkModelAsync(new ElevAdditionalWorkModel(), null);

            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevAdditionalWorkModel/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the posted form holds a field
        /// named "save-continue", meaning the "save and continue" button was pressed.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevAdditionalWorkModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            // On failed validation nothing is stored, and control falls through to rebuild and
            // redisplay the form.
            if (ModelState.IsValid)
            {
                var elevAdditionalWork = model.ToEntity<elev_additional_work>();
                // The insert must come before the locale step so the new entity has its Id when
                // localized values are saved.
                await _elevAdditionalWorkService.InsertElevAdditionalWorkAsync(elevAdditionalWork);

                await UpdateAttributeLocalesAsync(elevAdditionalWork, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevAdditionalWork",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevAdditionalWork"), elevAdditionalWork.Name), elevAdditionalWork);

                // The success message is queued to show on whichever page the redirect leads to.
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Catalog.SelectHotline.SelectHotline.ElevAdditionalWork.Added"));

                // A plain save goes back to the list. Save-and-continue opens the Edit page of the
                // record just created, using the Id set by the insert.
                if (!continueEditing)
                {
                    return RedirectToAction("List");
                }

                return RedirectToAction("Edit", new { id = elevAdditionalWork.Id });
            }

            //prepare model
            model = await _elevAdditionalWorkModelFactory.PrepareElevAdditionalWorkModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevAdditionalWorkModel/Create.cshtml", model);
        }

        /// <summary>
        /// An id that matches no record redirects to List instead of showing an error page.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //try to get an additional work with the specified id
            var elevAdditionalWork = await _elevAdditionalWorkService.GetElevAdditionalWorkByIdAsync(id);
            if (elevAdditionalWork == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevAdditionalWorkModelFactory.PrepareElevAdditionalWorkModelAsync(null, elevAdditionalWork);

            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevAdditionalWorkModel/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired makes this action handle only posts that carry a "save" or
        /// "save-continue" field, so other submit buttons on the form are not routed here.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevAdditionalWorkModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //try to get an additional work with the specified id
            var elevAdditionalWork = await _elevAdditionalWorkService.GetElevAdditionalWorkByIdAsync(model.Id);
            // The stored record is loaded before validation. A missing record ends the request
            // early, and an existing one is needed later to rebuild the form if validation fails.
            if (elevAdditionalWork == null)
                return RedirectToAction("List");
           
            if (ModelState.IsValid)
            {
                // Posted values are mapped onto the loaded entity rather than a new one, so the
                // update targets the existing row with its Id.
                elevAdditionalWork = model.ToEntity(elevAdditionalWork);
                await _elevAdditionalWorkService.UpdateElevAdditionalWorkAsync(elevAdditionalWork);

                await UpdateAttributeLocalesAsync(elevAdditionalWork, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevAdditionalWork",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevAdditionalWork"), elevAdditionalWork.Name), elevAdditionalWork);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Catalog.SelectHotline.SelectHotline.ElevAdditionalWork.Updated"));

                // Same branching as in Create: a plain save returns to the list, and
                // save-and-continue reloads this record's Edit page.
                if (!continueEditing)
                {
                    return RedirectToAction("List");
                }

                return RedirectToAction("Edit", new { id = elevAdditionalWork.Id });
            }

            //prepare model
            model = await _elevAdditionalWorkModelFactory.PrepareElevAdditionalWorkModelAsync(model, elevAdditionalWork, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevAdditionalWorkModel/Edit.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //try to get an additional work with the specified id
            var elevAdditionalWork = await _elevAdditionalWorkService.GetElevAdditionalWorkByIdAsync(id);
            if (elevAdditionalWork == null)
                return RedirectToAction("List");

            // If the delete throws, the exception is shown as an error notification and the user
            // goes back to the record's Edit page. On success the user returns to the list.
            try
            {
                await _elevAdditionalWorkService.DeleteElevAdditionalWorkAsync(elevAdditionalWork);

                //activity log
                await _customerActivityService.InsertActivityAsync("DeleteElevAdditionalWork",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevAdditionalWork"), elevAdditionalWork.Name), elevAdditionalWork);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Catalog.SelectHotline.SelectHotline.ElevAdditionalWork.Deleted"));

                // The success notification and the activity log entry are written only after the
                // delete call returns.
                return RedirectToAction("List");
            }
            catch (Exception exc)
            {
                _notificationService.ErrorNotification(exc);
                return RedirectToAction("Edit", new { id = elevAdditionalWork.Id });
            }
        }

        #region Elevator Additional Work - Details

        [HttpPost]
        public virtual async Task<IActionResult> ElevAdditionalWorkDetails(ElevAdditionalWorkDetailSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return await AccessDeniedDataTablesJson();

            // The parent is looked up from the search model's ElevAdditionalWorkId, and the
            // factory receives both to list that parent's detail rows.
            var elevAdditionalWork = await _elevAdditionalWorkService.GetElevAdditionalWorkByIdAsync(searchModel.ElevAdditionalWorkId);

            //prepare model
            var model = await _elevAdditionalWorkModelFactory.PrepareElevAdditionalWorkDetailListModelAsync(searchModel, elevAdditionalWork);
            
            return Json(model);
        }

        /// <summary>
        /// Opens the create popup for one parent. The parent id is seeded into the new model so
        /// that the posted form carries the link back to its parent.
        /// </summary>
        public virtual async Task<IActionResult> ElevAdditionalWorkDetailCreatePopup(int elevAdditionalWorkId)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            var elevAdditionalWork = await _elevAdditionalWorkService.GetElevAdditionalWorkByIdAsync(elevAdditionalWorkId);

            //prepare model
            var model = await _elevAdditionalWorkModelFactory.PrepareElevAdditionalWorkDetailModelAsync(new ElevAdditionalWorkDetailModel { ElevAdditionalWorkId = elevAdditionalWorkId }, elevAdditionalWork);

            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevAdditionalWorkModel/ElevAdditionalWorkDetailCreate.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> ElevAdditionalWorkDetailCreatePopup(ElevAdditionalWorkDetailModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            // The parent is loaded before validation so the factory can rebuild the popup if the
            // posted values are rejected.
            var elevAdditionalWork = await _elevAdditionalWorkService.GetElevAdditionalWorkByIdAsync(model.ElevAdditionalWorkId);

            if (ModelState.IsValid)
            {
                var elevAdditionalWorkDetail = model.ToEntity<elev_additionalwork_detail>();
                // The detail is inserted first, giving it an Id before its localized Name and
                // Description are saved.
                await _elevAdditionalWorkDetailService.InsertElevAdditionalWorkDetailAsync(elevAdditionalWorkDetail);

                await UpdateLocalesAsync(elevAdditionalWorkDetail, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevAdditionalWorkDetail",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevAdditionalWorkDetail"), elevAdditionalWorkDetail.Name), elevAdditionalWorkDetail);

                // The popup view reads this flag. Both outcomes return the same view, and only
                // success sets the flag, which is how the two cases are told apart.
                ViewBag.RefreshPage = true;

                return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevAdditionalWorkModel/ElevAdditionalWorkDetailCreate.cshtml", model);
            }

            //prepare model
            model = await _elevAdditionalWorkModelFactory.PrepareElevAdditionalWorkDetailModelAsync(model, elevAdditionalWork);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevAdditionalWorkModel/ElevAdditionalWorkDetailCreate.cshtml", model);
        }

        /// <summary>
        /// If either the detail or its parent cannot be found, the user is sent to the admin home
        /// page rather than a list.
        /// </summary>
        public virtual async Task<IActionResult> ElevAdditionalWorkDetailEditPopup(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //try to get a detail with the specified id
            var elevAdditionalWorkDetail = await _elevAdditionalWorkDetailService.GetElevAdditionalWorkDetailByIdAsync(id);
            if (elevAdditionalWorkDetail == null)
                return RedirectToAction("Index", "Home", new { area = AreaNames.Admin });

            // The parent is found through the stored detail's ElevAdditionalWorkId, not through a
            // value taken from the request.
            var elevAdditionalWork = await _elevAdditionalWorkService.GetElevAdditionalWorkByIdAsync(elevAdditionalWorkDetail.ElevAdditionalWorkId);
            if (elevAdditionalWork == null)
                return RedirectToAction("Index", "Home", new { area = AreaNames.Admin });

            //prepare model
            var model = await _elevAdditionalWorkModelFactory.PrepareElevAdditionalWorkDetailModelAsync(null, elevAdditionalWork, elevAdditionalWorkDetail);

            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevAdditionalWorkModel/ElevAdditionalWorkDetailEdit.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> ElevAdditionalWorkDetailEditPopup(ElevAdditionalWorkDetailModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //try to get a detail with the specified id
            var elevAdditionalWorkDetail = await _elevAdditionalWorkDetailService.GetElevAdditionalWorkDetailByIdAsync(model.Id);
            if (elevAdditionalWorkDetail == null)
                return RedirectToAction("Index", "Home", new { area = AreaNames.Admin });

            var elevAdditionalWork = await _elevAdditionalWorkService.GetElevAdditionalWorkByIdAsync(elevAdditionalWorkDetail.ElevAdditionalWorkId);
            if (elevAdditionalWork == null)
                return RedirectToAction("Index", "Home", new { area = AreaNames.Admin });

            // Posted values overwrite the loaded detail. It is updated and its locales saved, in
            // that order, before the activity entry is logged.
            if (ModelState.IsValid)
            {
                //fill entity from model
                elevAdditionalWorkDetail = model.ToEntity(elevAdditionalWorkDetail);                
                await _elevAdditionalWorkDetailService.UpdateElevAdditionalWorkDetailAsync(elevAdditionalWorkDetail);

                await UpdateLocalesAsync(elevAdditionalWorkDetail, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevAdditionalWorkDetail",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevAdditionalWorkDetail"), elevAdditionalWorkDetail.Name), elevAdditionalWorkDetail);

                ViewBag.RefreshPage = true;

                return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevAdditionalWorkModel/ElevAdditionalWorkDetailEdit.cshtml", model);
            }

            //prepare model
            model = await _elevAdditionalWorkModelFactory.PrepareElevAdditionalWorkDetailModelAsync(model, elevAdditionalWork, elevAdditionalWorkDetail, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevAdditionalWorkModel/ElevAdditionalWorkDetailEdit.cshtml", model);
        }

        /// <summary>
        /// Called from the parent's detail grid. Success returns an empty JSON result, and a
        /// missing detail redirects to the admin home page.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevAdditionalWorkDetailDelete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //try to get a detail with the specified id
            var elevAdditionalWorkDetail = await _elevAdditionalWorkDetailService.GetElevAdditionalWorkDetailByIdAsync(id);
            if (elevAdditionalWorkDetail == null)
                return RedirectToAction("Index", "Home", new { area = AreaNames.Admin });

            // The activity entry uses elevAdditionalWorkDetail.Name, which is still held in memory
            // after the row has been deleted.
            await _elevAdditionalWorkDetailService.DeleteElevAdditionalWorkDetailAsync(elevAdditionalWorkDetail);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevAdditionalWorkDetail",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevAdditionalWorkDetail"), elevAdditionalWorkDetail.Name), elevAdditionalWorkDetail);

            return new NullJsonResult();
        }

        #endregion

        #region Elevator Cover

        /// <summary>
        /// Returns id/name pairs for a client-side dropdown. An empty or null id returns a single
        /// entry with id 0 and the "none available" resource text, without touching the database.
        /// </summary>
        public virtual async Task<IActionResult> GetElevAdditionalWorkDetailsByElevAdditionalWorkId(string elevAdditionalWorkId, bool? addSelectStateItem, bool? addAsterisk)
        {
            // this action method gets called via an ajax request
            if (string.IsNullOrEmpty(elevAdditionalWorkId))
                return Json(new[] { new { id = 0, name = await _localizationService.GetResourceAsync("Admin.Common.Options.NoneAvailable") } });
            // The id arrives as a string and is converted with Convert.ToInt32 before the parent
            // is looked up.
            var elevAdditionalWork = await _elevAdditionalWorkService.GetElevAdditionalWorkByIdAsync(Convert.ToInt32(elevAdditionalWorkId));

            // The details are fetched using the Id of the loaded parent.
            var elevAdditionalWorkDetail = await _elevAdditionalWorkDetailService.GetElevAdditionalWorkDetailsByElevAdditionalWorkIdAsync(elevAdditionalWork.Id);

            // Each detail becomes an anonymous object with id and name. When addAsterisk is true,
            // "**" is appended, so a detail named "Door" becomes "Door**". A null or false value
            // leaves the name unchanged.
            var result = elevAdditionalWorkDetail.Select(item => new
            {
                id = item.Id,
                name = item.Name + (addAsterisk == true ? "**" : "")
            }).ToList();
            // A placeholder is added only when addSelectStateItem is explicitly true; null and
            // false both skip it.
            if (addSelectStateItem.HasValue && addSelectStateItem.Value)
            {
                // The parent's Prompt is used when it is not empty, otherwise the "select only
                // one" resource text. For example, a blank Prompt falls back to the resource
                // string.
                var label = !string.IsNullOrEmpty(elevAdditionalWork.Prompt)
                    ? elevAdditionalWork.Prompt
                    : await _localizationService.GetResourceAsync("Admin.Common.Select.only.one");
                // The placeholder is inserted at index 0 with id 0, so it appears first in the
                // list ahead of the real detail ids.
                result.Insert(0, new { id = 0, name = label });
            }

            return Json(result);
        }

        #endregion

        #endregion
    }
}
