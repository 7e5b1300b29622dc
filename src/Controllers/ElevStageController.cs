/*
 * Admin pages for elevation stages and the details that belong to each stage: stages are listed,
 * created, edited and deleted on full pages, and details through popup dialogs fed by a JSON grid.
 * Each action first checks the ManageInstallations permission and then loads its target through
 * IElevStageService; when the target is missing, most actions redirect to the List page. On a
 * valid post the model is mapped to an entity with ToEntity and saved, then its localized values
 * are written and an activity-log entry is recorded. IElevStageModelFactory builds every view
 * model, both for GET requests and for forms shown again after a failed post.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Core.Domain.Logging;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;


namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevStageController : BaseAdminController
    {
        #region Fields

        /// <summary>
        /// Records one activity-log entry after each successful insert, update or delete of a stage
        /// or a detail, with the entity Id put into a localized message.
        /// </summary>
        private readonly ICustomerActivityService _customerActivityService;
        /// <summary>
        /// Builds every view model and JSON grid model this controller returns; no action fills a
        /// model itself.
        /// </summary>
        private readonly IElevStageModelFactory _elevStageModelFactory;
        /// <summary>
        /// Reads, inserts, updates and deletes both stages and details, so every action depends on
        /// this one service.
        /// </summary>
        private readonly IElevStageService _elevStageService;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Used only by the two locale helpers below to write per-language values for an already
        /// saved entity.
        /// </summary>
        private readonly ILocalizedEntityService _localizedEntityService;
        /// <summary>
        /// Queues success messages, and only the stage actions use it.
        /// </summary>
        private readonly INotificationService _notificationService;
        /// <summary>
        /// Used as the first step of every action.
        /// </summary>
        private readonly IPermissionService _permissionService;

        #endregion

        #region Ctor

        /// <summary>
        /// All seven services come from the framework's dependency container and are stored
        /// unchanged; none is checked for null here.
        /// </summary>
        public ElevStageController(ICustomerActivityService customerActivityService,
                                   IElevStageModelFactory elevStageModelFactory,
                                   IElevStageService elevStageService,
                                   ILocalizationService localizationService,
                                   ILocalizedEntityService localizedEntityService,
                                   INotificationService notificationService,
                                   IPermissionService permissionService)
        {
            _customerActivityService = customerActivityService;
            _elevStageModelFactory = elevStageModelFactory;
            _elevStageService = elevStageService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
            _permissionService = permissionService;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Only Name is localized; one value is saved per language in model.Locales, and an
        /// empty Locales list saves nothing.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_stage elevStage, ElevStageModel model)
        {
            // One SaveLocalizedValueAsync call runs per entry, in list order, so an entry repeated
            // for the same LanguageId is saved twice and the later call runs last.
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevStage,
                    x => x.Name,
                    localized.Name,
                    localized.LanguageId);

            }
        }

        #endregion

        #region Methods ElevStageDetail
        /// <summary>
        /// Only the note is localized for details; other fields are saved through the entity
        /// update.
        /// </summary>
        protected virtual async Task UpdateLocalesAsync(elev_stage_detail elevStageDetail, ElevStageDetailModel model)
        {
            // Runs only after the detail has been inserted or updated, so the entity passed in
            // already exists when its localized notes are attached.
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevStageDetail,
                    x => x.StageNote,
                    localized.StageNote,
                    localized.LanguageId);
            }
        }

        #endregion
        #region Ellevation Stage
        // GET: ElevStageController
             public virtual IActionResult Index()
        {
            // Index does no permission check of its own; the List action it redirects to does the
            // check.
            return RedirectToAction("List");
        }


        // GET: ElevStageController/List
        public virtual async Task<IActionResult> List()
        {
            // Every action checks the same ManageInstallations permission, covering details as well
            // as stages.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //prepare model
            var model = await _elevStageModelFactory.PrepareElevStageSearchModelAsync(new ElevStageSearchModel());

            // Views are addressed by their full path under the plugin folder, the same pattern
            // every view in this controller uses.
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStage/List.cshtml", model);
        }

        /// <summary>
        /// Data source for the grid on the List page: it receives paging and filter values as a
        /// search model and returns JSON, not a view.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevStageList(ElevStageSearchModel searchModel)
        {
            // A denied request gets a JSON error shaped for the grid instead of the access-denied
            // page, because the grid's ajax call is the caller.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return await AccessDeniedDataTablesJson();

            ElevStageListModel model = await _elevStageModelFactory.PrepareElevStageListModelAsync(searchModel);
            return Json(model);

        }


        // GET: ElevStageController/Create
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //prepare model
            var model = await _elevStageModelFactory.PrepareElevStageModelAsync(new ElevStageModel(), null);
            // Passing null as the entity makes the factory prepare the form for a new stage, not
            // one loaded from the store.
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStage/Create.cshtml", model);
        }

        // POST: ElevStageController/Create
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevStageModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            // An invalid model skips every write and drops through to the form redisplay at the
            // end.
            if (ModelState.IsValid)
            {
                //fill entity from model
                var elevStage = model.ToEntity<elev_stage>();

                // The stage is inserted before its locales and the activity entry are written,
                // because both refer to elevStage.Id, which is only set once the row exists.
                await _elevStageService.InsertElevStageAsync(elevStage);
                //locales
                await UpdateAttributeLocalesAsync(elevStage, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevStage",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevStage"), elevStage.Id), elevStage);



                // The message is queued before either redirect below, so it applies whichever
                // button was pressed.
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Catalog.ElevStage.Added"));

                // continueEditing is true only when the form was posted with the "save-continue"
                // button, which ParameterBasedOnFormName maps to this parameter; plain "save"
                // returns to the list.
                if (!continueEditing)
                    return RedirectToAction("List");

                // elevStage.Id here is the value assigned by the insert above, so the editor opens
                // the row just created.
                return RedirectToAction("Edit", new { id = elevStage.Id });
            }

            //prepare model
            model = await _elevStageModelFactory.PrepareElevStageModelAsync(model, null);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStage/Create.cshtml", model);
        }

        // GET: ElevStageController/Edit/5
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            // The same ManageInstallations check used everywhere; an unauthorised user sees the
            // access-denied page.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //try to get a elevStage with the specified id
            var elevStage = await _elevStageService.GetElevStageByIdAsync(id);
            // An unknown id returns to the list without any message.
            if (elevStage == null)
               return RedirectToAction("List");

            //prepare model
            var model = await _elevStageModelFactory.PrepareElevStageModelAsync(null, elevStage);

            // The model was built from the entity alone, because the factory was given a null
            // model.
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStage/Edit.cshtml", model);
        }

        // POST: ElevStageController/Edit/5
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevStageModel model, bool continueEditing)
        {
            // The permission check runs before any lookup, so an unauthorised post never reaches
            // the service.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //try to get a elevStage with the specified id
            var elevStage = await _elevStageService.GetElevStageByIdAsync(model.Id);
            // The stage is loaded before validation, so a post for a stage that no longer exists
            // goes back to the list even when the form is invalid.
            if (elevStage == null)
                return RedirectToAction("List");


            if (ModelState.IsValid)
            {
                // ToEntity is given the loaded instance, so the posted values are copied onto it
                // and the update targets that same row.
                elevStage = model.ToEntity(elevStage);
                await _elevStageService.UpdateElevStageAsync(elevStage);

                //locales
                await UpdateAttributeLocalesAsync(elevStage, model);



                // Here the message is queued before the activity entry, the reverse of Create;
                // neither order changes the response.
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Catalog.ElevStage.Updated"));



                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevStage",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevStage"), elevStage.Id), elevStage);


                // The same save / save-continue choice as in Create: the list, or the editor again
                // for the same id.
                if (!continueEditing)
                    return RedirectToAction("List");

                return RedirectToAction("Edit", new { id = elevStage.Id });

            }
            //prepare model
            model = await _elevStageModelFactory.PrepareElevStageModelAsync(model, elevStage);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStage/Edit.cshtml", model);
        }



        // POST: ElevStageController/Delete/5
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            // A failed check returns the access-denied view even though this action only accepts
            // POST.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //try to get a elevStage with the specified id
            var elevStage = await _elevStageService.GetElevStageByIdAsync(id);
             if (elevStage == null)
                return RedirectToAction("List");

            // The activity entry is written after deletion and still uses the in-memory elevStage,
            // so its Id is available for the message.
            await _elevStageService.DeleteElevStageAsync(elevStage);
            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevStage",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevStage"), elevStage.Id), elevStage);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Catalog.ElevStage.Deleted"));

            // Deletion always ends on the list, whether or not the stage was found.
            return RedirectToAction("List");

        }
        #endregion
        #region ElevStageDetails

       

        /// <summary>
        /// Grid data for the details of one stage, chosen by searchModel.ElevStageId.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevStageDetails(ElevStageDetailSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return await AccessDeniedDataTablesJson();

            var elevStage = await _elevStageService.GetElevStageByIdAsync(searchModel.ElevStageId);
            // Unlike the other actions, a missing parent stage throws ArgumentException here
            // instead of redirecting, so the grid request fails rather than receiving an empty
            // list.
            if (elevStage == null)
                throw new ArgumentException("No elevStage found with the specified id", nameof(searchModel.ElevStageId));

            //prepare model
            ElevStageDetailListModel model = await _elevStageModelFactory.PrepareElevStageDetailListModelAsync(searchModel, elevStage);
            return Json(model);
        }

        /// <summary>
        /// Opens the popup for adding a detail to the stage given by elevStageId.
        /// </summary>
        public virtual async Task<IActionResult> ElevStageDetailCreatePopup(int elevStageId)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //try to get a elevStage with the specified id
            var elevStage = await _elevStageService.GetElevStageByIdAsync(elevStageId);
            if (elevStage == null)
                return RedirectToAction("List");

            // A new model, the parent stage and a null detail make the factory prepare an empty
            // detail form tied to this stage.
            ElevStageDetailModel model = await _elevStageModelFactory.PrepareElevStageDetailModelAsync(new ElevStageDetailModel(), elevStage, null);
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStage/ElevStageDetailCreatePopup.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> ElevStageDetailCreatePopup(ElevStageDetailModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //try to get a elevStage with the specified id
            var elevStage = await _elevStageService.GetElevStageByIdAsync(model.ElevStageId);
            // The parent is looked up from the posted ElevStageId before anything is saved; a
            // missing parent returns the list page inside the popup.
            if (elevStage == null)
                return RedirectToAction("List");


            // On an invalid model nothing is written and the popup is shown again after the
            // factory refills it.
            if (ModelState.IsValid)
            {
                //fill entity from model
                var elevStageDetail = model.ToEntity<elev_stage_detail>();

                // The insert comes first so the detail has its Id when the locales and the
                // activity message use it.
                await _elevStageService.InsertElevStageDetailAsync(elevStageDetail);
                //locales
                await UpdateLocalesAsync(elevStageDetail, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevStageDetail",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevStageDetail"), elevStageDetail.Id), elevStageDetail);

               // Unlike stages, detail changes show no success notification; the popup tells its
               // opener to refresh.
               ViewBag.RefreshPage = true;
               // The popup view is rendered again with RefreshPage set; the model is not prepared
               // again on this success path.
               return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStage/ElevStageDetailCreatePopup.cshtml", model);
            }

            //prepare model          
            model = await _elevStageModelFactory.PrepareElevStageDetailModelAsync(model, elevStage, null);
            // Passing the posted model keeps what the user typed while the factory fills the rest.
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStage/ElevStageDetailCreatePopup.cshtml", model);
        }

        // GET: ElevStageDetailController/Edit/5
        public virtual async Task<IActionResult> ElevStageDetailEditPopup(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //try to get a elevStageDetail with the specified id
            var elevStageDetail = await _elevStageService.GetElevStageDetailByIdAsync(id);
            // A missing detail sends the popup to the List page, the same as the stage actions.
            if (elevStageDetail == null)
                return RedirectToAction("List");

            // The parent stage comes from the stored detail's ElevStageId, not from the request.
            var elevStage = await _elevStageService.GetElevStageByIdAsync(elevStageDetail.ElevStageId);
            if (elevStage == null)
                return RedirectToAction("List");

            // With a null model, the factory builds the form from the stored detail and its parent
            // stage.
            ElevStageDetailModel model = await _elevStageModelFactory.PrepareElevStageDetailModelAsync(null, elevStage, elevStageDetail);
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStage/ElevStageDetailEditPopup.cshtml", model);
        }

        // POST: ElevStageDetailController/Edit/5
        [HttpPost]
        public virtual async Task<IActionResult> ElevStageDetailEditPopup(ElevStageDetailModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //try to get a elevStageDetail with the specified id
            var elevStageDetail = await _elevStageService.GetElevStageDetailByIdAsync(model.Id);
            // The detail is loaded by the posted Id before validation, as in the stage Edit.
            if (elevStageDetail == null)
                return RedirectToAction("List");

            // The parent comes from the stored detail, so an ElevStageId changed in the form does
            // not decide which stage is used to prepare the model again.
            var elevStage = await _elevStageService.GetElevStageByIdAsync(elevStageDetail.ElevStageId);
            if (elevStage == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // Posted values are copied onto the loaded detail so the update targets that row.
                elevStageDetail = model.ToEntity(elevStageDetail);
                await _elevStageService.UpdateElevStageDetailAsync(elevStageDetail);

                //locales
                await UpdateLocalesAsync(elevStageDetail, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevStageDetail",
                   string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevStageDetail"), elevStageDetail.Id), elevStageDetail);

                // As in create, success re-renders the popup with a refresh flag and queues no
                // notification.
                ViewBag.RefreshPage = true;
                return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStage/ElevStageDetailEditPopup.cshtml", model);
      }

            //prepare model
            model = await _elevStageModelFactory.PrepareElevStageDetailModelAsync(model, elevStage, elevStageDetail);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevStage/ElevStageDetailEditPopup.cshtml", model);
        }

        // POST: ElevStageDetailController/Delete/5
        [HttpPost]
        public virtual async Task<IActionResult> ElevStageDetailDelete(int id)
        {
            // The same permission gate; a denied POST returns the access-denied view.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageInstallations))
                return AccessDeniedView();

            //try to get a elevStageDetail with the specified id
            var elevStageDetail = await _elevStageService.GetElevStageDetailByIdAsync(id);
            // A missing detail is skipped silently: nothing is deleted, nothing is logged and no
            // error is returned.
            if (elevStageDetail != null)
            {

                // The activity entry follows the delete and uses the detail still held in memory
                // for its Id.
                await _elevStageService.DeleteElevStageDetailAsync(elevStageDetail);

                //activity log
                await _customerActivityService.InsertActivityAsync("DeleteElevStageDetail",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevStageDetail"), elevStageDetail.Id), elevStageDetail);

            }

            // Found and not-found cases both end with this same redirect to the stage list.
            return  RedirectToAction("List");
        }

        #endregion

    }
}
