/*
 * Admin MVC controller that lets back-office users list, create, edit and delete elev_finishing
 * records. GET actions ask the model factory for a prepared model and render the plugin's Razor
 * views, while the List POST returns a JSON page of results for the grid. The Create and Edit
 * POSTs map the model onto an entity and persist it through the finishing service. They then save
 * per-language Name and FullDescription values, write a customer activity log entry and show a
 * success notification before redirecting. Invalid posts are rebuilt by the factory and the form
 * is shown again.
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
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;
using Microsoft.AspNetCore.Authorization;
using Nop.Plugin.FenriNia.Eevator.Services.Admin;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevFinishingController : BaseAdminController
    {
        #region Fields

        private readonly ICustomerActivityService _customerActivityService;
        private readonly IElevFinishingModelFactory _ElevFinishingModelFactory;
        private readonly IElevFinishingService _elevfinishingservice;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly INotificationService _notificationService;

        #endregion

        #region Ctor

        /// <summary>
        /// All collaborators arrive through constructor injection and are only stored. The
        /// controller keeps no other state between requests.
        /// </summary>
        public ElevFinishingController(ICustomerActivityService customerActivityService,
                                       IElevFinishingModelFactory elevFinishingModelFactory,
                                       IElevFinishingService elevfinishingservice,
                                       ILocalizationService localizationService,
                                       ILocalizedEntityService localizedEntityService,
                                       INotificationService notificationService)
        {
            _customerActivityService = customerActivityService;
            _ElevFinishingModelFactory = elevFinishingModelFactory;
            _elevfinishingservice = elevfinishingservice;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Update attribute locales
        /// </summary>
        /// <param name="elevFinishing">Elev finishing</param>
        /// <param name="model">Elev finishing model</param>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_finishing elevFinishing, ElevFinishingModel model)
        {
            // Each Locales entry holds one language's values, so every entry causes two saves, one
            // per localized property, keyed by its LanguageId.
            foreach (var localized in model.Locales)
            {
                await _localizedEntityService.SaveLocalizedValueAsync(elevFinishing,
                    x => x.Name,
                    localized.Name,
                    localized.LanguageId);
                // FullDescription is stored the same way as Name, for the same entity and
                // language.
                await _localizedEntityService.SaveLocalizedValueAsync(elevFinishing,
                    x => x.FullDescription,
                    localized.FullDescription,
                    localized.LanguageId);
            }
        }



        #endregion

        #region Methods

        /// <summary>
        /// Starts from an empty search model. The rendered page's grid then loads its rows by
        /// posting to the List POST overload below.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            //prepare model
            var model = await _ElevFinishingModelFactory.PrepareElevFinishingSearchModelAsync(new ElevFinishingSearchModel());
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevFinishing/List.cshtml", model);
        }

 

        /// <summary>
        /// The search model posted by the grid carries its paging and filter values. The factory
        /// turns them into a list model that is serialized as JSON instead of rendering a view.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevFinishingSearchModel searchModel)
        {
            //prepare model
            var model = await _ElevFinishingModelFactory.PrepareElevFinishingListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// A fresh model and a null entity tell the factory to prepare a blank form for a new
        /// record.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            //prepare model
            var model = await _ElevFinishingModelFactory.PrepareElevFinishingModelAsync(new ElevFinishingModel(), null);

            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevFinishing/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the form was submitted with
        /// the "save-continue" button, and false otherwise.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevFinishingModel model, bool continueEditing)
        {
            // When validation fails, nothing is saved. Control falls through to the factory call
            // with its third argument set to true, and the Create view is returned with the posted
            // values and errors.
            if (ModelState.IsValid)
            {
                var elevFinishing = model.ToEntity<elev_finishing>();
                await _elevfinishingservice.InsertElevFinishingAsync(elevFinishing);
                // Runs after the insert so the localized values are saved against the record that
                // now exists in storage.
                await UpdateAttributeLocalesAsync(elevFinishing, model);

                // The localized resource is used as a format string, with elevFinishing.Name
                // filling its placeholder. The entity is passed so the log entry is linked to it.
                await _customerActivityService.InsertActivityAsync("Create.NewElevFinishCategory",
                   string.Format(await _localizationService.GetResourceAsync("ActivityLog.Create.ElevFinishCategory"), elevFinishing.Name), elevFinishing);

                //notify
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Elevfinishing.Added.Successfully"));

                // A plain "save" returns to the list. "save-continue" reopens the new record in
                // Edit, using the Id it now has.
                if (!continueEditing)
                    return RedirectToAction("List");

                return RedirectToAction("Edit", new { id = elevFinishing.Id });


            }
            //prepare model
            model = await _ElevFinishingModelFactory.PrepareElevFinishingModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevFinishing/Create.cshtml", model);
        }

        /// <summary>
        /// A null model and the loaded entity tell the factory to fill the form from the stored
        /// record. An unknown id silently redirects to the list instead of returning an error.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {

            //try to get a elev finishing with the specified id
            var elevFinishing = await _elevfinishingservice.GetElevFinishingByIdAsync(id);
            if (elevFinishing == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _ElevFinishingModelFactory.PrepareElevFinishingModelAsync(null, elevFinishing);

            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevFinishing/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired makes this action handle only posts submitted with the "save" or
        /// "save-continue" buttons.
        /// </summary>
        [HttpPost]
        [FormValueRequired("save", "save-continue")]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Edit(ElevFinishingModel model, bool continueEditing)
        {

            if (ModelState.IsValid)
            {
                //try to get a elev finishing with the specified id
                var elevFinishing = await _elevfinishingservice.GetElevFinishingByIdAsync(model.Id);
                // The record may have been deleted since the form was opened. In that case the
                // post is dropped and the user returns to the list.
                if (elevFinishing == null)
                    return RedirectToAction("List");
                // This ToEntity overload copies the posted values onto the loaded instance, so the
                // service updates the existing record rather than a new one.
                elevFinishing = model.ToEntity(elevFinishing);

                await _elevfinishingservice.UpdateElevFinishingAsync(elevFinishing);
                await UpdateAttributeLocalesAsync(elevFinishing, model);
                await _customerActivityService.InsertActivityAsync("Edit.NewElevFinishCategory",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.Edit.ElevFinishCategory"), elevFinishing.Name), elevFinishing);
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("ElevFinish.updated.successfully"));

                if (!continueEditing)
                    return RedirectToAction("List");

                return RedirectToAction("Edit", new { id = elevFinishing.Id });
            }

            //prepare model
            model = await _ElevFinishingModelFactory.PrepareElevFinishingModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevFinishing/Edit.cshtml", model);
        }

        /// <summary>
        /// Reachable only by POST. A missing id redirects to the list with no notification.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {

            //try to get a elev finishing with the specified id
            var elevFinishing = await _elevfinishingservice.GetElevFinishingByIdAsync(id);
            if (elevFinishing == null)
                return RedirectToAction("List");

            await _elevfinishingservice.DeleteElevFinishingAsync(elevFinishing);
            // The log text reads Name from the in-memory object that was passed to the delete
            // call.
            await _customerActivityService.InsertActivityAsync("DeleteNewElevFinishCategory",
                 string.Format(await _localizationService.GetResourceAsync("ActivityLog.Delete.ElevFinishCategory"), elevFinishing.Name), elevFinishing);
            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("ElevFinish.Delete.Successfully"));

            return RedirectToAction("List");
        }

        #endregion
    }
}
