/*
 * Serves the admin pages for purpose-of-contract records: listing, creating, editing and deleting
 * them. Page actions ask the model factory for a view model and return a plugin view by full path,
 * while the POST List returns the factory's list model as JSON. Each successful write goes through
 * the service, then saves per-language Name, Description and Body through
 * UpdateAttributeLocalesAsync, then logs an activity entry and sets a success notification before
 * redirecting. A missing record sends each id-based action back to List, and an invalid form
 * redisplays the Create or Edit view with the posted model.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using LinqToDB;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Blogs;
using Nop.Core.Domain.Directory;
using Nop.Core.Domain.News;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Directory;
using Nop.Services.Events;
using Nop.Services.ExportImport;
using Nop.Services.Helpers;
using Nop.Plugin.FenriNia.Eevator;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevArtPurposeOfContractController : BaseAdminController
    {
        #region Fields

        /// <summary>
        /// Receives the add, edit and delete entries written after each successful change.
        /// </summary>
        private readonly ICustomerActivityService _customerActivityService;
        /// <summary>
        /// Builds the search, list and edit models that the views and the JSON list response
        /// receive.
        /// </summary>
        private readonly IElevArtPurposeOfContractModelFactory _elevArtPurposeOfContractModelFactory;
        /// <summary>
        /// Reads and writes the stored records; each id-based action begins with a lookup through
        /// it.
        /// </summary>
        private readonly IElevArtPurposeOfContractService _elevArtPurposeOfContractService;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Stores the per-language values written by UpdateAttributeLocalesAsync.
        /// </summary>
        private readonly ILocalizedEntityService _localizedEntityService;
        /// <summary>
        /// Holds the success message set after add, update and delete, just before the redirect.
        /// </summary>
        private readonly INotificationService _notificationService;

        #endregion

        #region Ctor

        /// <summary>
        /// All dependencies arrive through the constructor and are kept in readonly fields, so
        /// every action shares the same set of services.
        /// </summary>
        public ElevArtPurposeOfContractController(ICustomerActivityService customerActivityService,
                                                  IElevArtPurposeOfContractModelFactory elevArtPurposeOfContractModelFactory,
                                                  IElevArtPurposeOfContractService elevArtPurposeOfContractService,
                                                  ILocalizationService localizationService,
                                                  ILocalizedEntityService localizedEntityService,
                                                  INotificationService notificationService)
        {
            _customerActivityService = customerActivityService;
            _elevArtPurposeOfContractModelFactory = elevArtPurposeOfContractModelFactory;
            _elevArtPurposeOfContractService = elevArtPurposeOfContractService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _notificationService = notificationService;
        }

        #endregion


        #region Methods

        /// <summary>
        /// Stores the localized Name, Description and Body values of each entry in model.Locales,
        /// keyed by that entry's LanguageId. An empty Locales list saves nothing.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_art_purposeofcontract elevArtPurposeOfContract, ElevArtPurposeOfContractModel model)
        {
            // A null Locales is replaced by an empty list, so the loop runs zero times instead of
            // throwing.
            foreach (var localized in model.Locales ?? new List<ElevArtPurposeOfContractLocalizedModel>())
            {
                // The three properties are saved in three separate calls that share one
                // LanguageId, so a model with two language entries makes six service calls.
                await _localizedEntityService.SaveLocalizedValueAsync(elevArtPurposeOfContract,
                    x => x.Name,
                    localized.Name,
                    localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevArtPurposeOfContract, x => x.Description, localized.Description, localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevArtPurposeOfContract, x => x.Body, localized.Body, localized.LanguageId);
            }
        }

        #endregion
        #region Purpose Of Contract

        /// <summary>
        /// Starts from an empty search model, so the page opens with whatever defaults the factory
        /// prepares.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            //prepare model
            var model = await _elevArtPurposeOfContractModelFactory.PrepareElevArtPurposeOfContractSearchModelAsync(new ElevArtPurposeOfContractSearchModel());

            // The view is addressed by its full path because it lives in the plugin's folder, not
            // where the admin area looks for views by default.
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtPurposeOfContract/List.cshtml", model);
        }

        
        /// <summary>
        /// This overload answers the list page's data requests and returns JSON rather than a view.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevArtPurposeOfContractSearchModel searchModel)
        {
            //prepare model
            var model = await _elevArtPurposeOfContractModelFactory.PrepareElevArtPurposeOfContractListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// Passing a new model and no entity asks the factory for an empty form for a new record.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            //prepare model
            var model = await _elevArtPurposeOfContractModelFactory.PrepareElevArtPurposeOfContractModelAsync(new ElevArtPurposeOfContractModel(), null);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtPurposeOfContract/Create.cshtml", model);
        }

        /// <summary>
        /// continueEditing is set to true when the posted form contains the save-continue button,
        /// and false otherwise.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevArtPurposeOfContractModel model, bool continueEditing)
        {
            // When validation fails nothing is written, and control falls through to the redisplay
            // at the end.
            if (ModelState.IsValid)
            {
                //fill entity from model
                var elevArtPurposeOfContract = model.ToEntity<elev_art_purposeofcontract>();

                // The insert comes first because the locale saves and the activity-log text below
                // both use the Id it gives the entity.
                await _elevArtPurposeOfContractService.InsertElevArtPurposeOfContractAsync(elevArtPurposeOfContract);
                await UpdateAttributeLocalesAsync(elevArtPurposeOfContract, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevArtPurposeOfContract",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevArtPurposeOfContract"), elevArtPurposeOfContract.Id), elevArtPurposeOfContract);

                // The notification is set before the redirect so that it appears on whichever page
                // follows.
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.ElevArtPurposeOfContract.Added"));

                // Save-and-continue goes back to the new record's edit page; a plain save returns
                // to the list.
                if (continueEditing)
                {
                    //selected tab
                    await SaveSelectedTabNameAsync();

                    // Uses the Id assigned by the insert above.
                    return RedirectToAction(nameof(Edit), new { id = elevArtPurposeOfContract.Id });
                }

                return RedirectToAction(nameof(List));
            }

            //prepare model
            model = await _elevArtPurposeOfContractModelFactory.PrepareElevArtPurposeOfContractModelAsync(model, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtPurposeOfContract/Create.cshtml", model);
        }

        /// <summary>
        /// showtour only adds a flag for the view; the record lookup and model preparation are the
        /// same either way.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            //try to get ElevArtPurposeOfContract with the specified id
            var elevArtPurposeOfContract = await _elevArtPurposeOfContractService.GetElevArtPurposeOfContractByIdAsync(id);
            // An unknown id sends the user back to the list with no error message.
            if (elevArtPurposeOfContract == null)
                return RedirectToAction(nameof(List));

            //prepare model
            var model = await _elevArtPurposeOfContractModelFactory.PrepareElevArtPurposeOfContractModelAsync(null, elevArtPurposeOfContract);

            // ViewBag.ShowTour is set only when requested, so otherwise the view sees no value for
            // it.
            if (showtour)
            {
                ViewBag.ShowTour = true;
            }
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtPurposeOfContract/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired picks this action only when the form posts a save or save-continue
        /// value.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing"), FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevArtPurposeOfContractModel model, bool continueEditing)
        {
            //try to get ElevArtPurposeOfContract with the specified id
            var elevArtPurposeOfContract = await _elevArtPurposeOfContractService.GetElevArtPurposeOfContractByIdAsync(model.Id);
            // The lookup happens before validation, so a missing record redirects even when the
            // form is invalid.
            if (elevArtPurposeOfContract == null)
                return RedirectToAction(nameof(List));

            if (ModelState.IsValid)
            {
                // The posted values are mapped onto the loaded entity instead of a new one, so the
                // update targets the existing row.
                elevArtPurposeOfContract = model.ToEntity(elevArtPurposeOfContract);
                await _elevArtPurposeOfContractService.UpdateElevArtPurposeOfContractAsync(elevArtPurposeOfContract);
                await UpdateAttributeLocalesAsync(elevArtPurposeOfContract, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevArtPurposeOfContract",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevArtPurposeOfContract"), elevArtPurposeOfContract.Id), elevArtPurposeOfContract);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.ElevArtPurposeOfContract.Updated"));

                if (continueEditing)
                {
                    //selected tab
                    await SaveSelectedTabNameAsync();

                    return RedirectToAction(nameof(Edit), new { id = elevArtPurposeOfContract.Id });
                }

                return RedirectToAction(nameof(List));
            }

            //prepare model
            model = await _elevArtPurposeOfContractModelFactory.PrepareElevArtPurposeOfContractModelAsync(model, elevArtPurposeOfContract, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtPurposeOfContract/Edit.cshtml", model);
        }

        /// <summary>
        /// Deleting is only reachable by POST; a missing id redirects silently like the other
        /// actions.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            //try to get ElevArtPurposeOfContract with the specified id
            var elevArtPurposeOfContract = await _elevArtPurposeOfContractService.GetElevArtPurposeOfContractByIdAsync(id);
            if (elevArtPurposeOfContract == null)
                return RedirectToAction(nameof(List));

            // The entity object stays in memory after deletion, so its Id is still available for
            // the activity-log text below.
            await _elevArtPurposeOfContractService.DeleteElevArtPurposeOfContractAsync(elevArtPurposeOfContract);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevArtPurposeOfContract",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevArtPurposeOfContract"), elevArtPurposeOfContract.Id), elevArtPurposeOfContract);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.ElevArtPurposeOfContract.Deleted"));

            return RedirectToAction(nameof(List));
        }

        #endregion
    }
}
