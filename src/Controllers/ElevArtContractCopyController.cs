/*
 * Serves the admin pages for elev_art_contract_copy records: a list page whose grid rows come from
 * a separate POST, create and edit forms, and a delete action. Every action first checks the same
 * general entries permission and returns an access-denied result when that check fails. Each
 * change goes through IElevArtContractCopyService. Create and edit then save per-language Name,
 * Description and Body values through UpdateAttributeLocalesAsync. Every change adds an activity
 * log entry and a success notification, and the model factory builds every form and grid model
 * that a view or the grid receives.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Services;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevArtContractCopyController : BaseAdminController
    {
        #region Fields

        /// <summary>
        /// Services come in through the constructor and are only read afterwards; the controller
        /// keeps no other state between requests.
        /// </summary>
        private readonly IElevArtContractCopyService _elevArtContractCopyService;
        private readonly ILocalizationService _localizationService;
        private readonly IPermissionService _permissionService;
        private readonly IElevArtContractCopyModelFactory _elevArtContractCopyModelFactory;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly ICustomerActivityService _customerActivityService;
        private readonly INotificationService _notificationService;

        #endregion

        #region Ctor

        /// <summary>
        /// Every dependency is supplied by the dependency injection container, and the constructor
        /// only stores it.
        /// </summary>
        public ElevArtContractCopyController(IElevArtContractCopyService elevArtContractCopyService,
                                             ILocalizationService localizationService,
                                             IPermissionService permissionService,
                                             IElevArtContractCopyModelFactory elevArtContractCopyModelFactory,
                                             ILocalizedEntityService localizedEntityService,
                                             ICustomerActivityService customerActivityService,
                                             INotificationService notificationService)
        {
            _elevArtContractCopyService = elevArtContractCopyService;
            _localizationService = localizationService;
            _permissionService = permissionService;
            _elevArtContractCopyModelFactory = elevArtContractCopyModelFactory;
            _localizedEntityService = localizedEntityService;
            _customerActivityService = customerActivityService;
            _notificationService = notificationService;
        }

        #endregion



        #region Methods

        /// <summary>
        /// Writes the Name, Description and Body values per language in model.Locales against the
        /// entity. An empty Locales list saves nothing.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_art_contract_copy elevArtContractCopy, ElevArtContractCopyModel model)
        {

            // A null Locales list is replaced by an empty one, so a form posted without
            // translations skips the loop instead of throwing. Each entry causes three separate
            // saves under its LanguageId, so two languages give six calls.
            foreach (var localized in model.Locales ?? new List<ElevArtContractCopyLocalizedModel>())
            {
                // The property selector tells the localization service which property of the
                // entity the value belongs to.
                await _localizedEntityService.SaveLocalizedValueAsync(elevArtContractCopy,
                    x => x.Name,
                    localized.Name,
                    localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevArtContractCopy, x => x.Description, localized.Description, localized.LanguageId);
                await _localizedEntityService.SaveLocalizedValueAsync(elevArtContractCopy, x => x.Body, localized.Body, localized.LanguageId);
            }
        }
        #endregion

        /// <summary>
        /// The GET action renders the page shell and search form; it returns no rows itself.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            // Opening the page and loading grid rows both need the general entries permission.
            var hasPermission = await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries);
            if (!hasPermission)
                return AccessDeniedView();

            // The factory fills a new, empty search model before the view renders it.
            var searchModel = await _elevArtContractCopyModelFactory.PrepareElevArtContractCopySearchModelAsync(new ElevArtContractCopySearchModel());
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractCopy/ElevArtContractCopyList.cshtml", searchModel);
        }

        /// <summary>
        /// Handles the grid's row requests. A failed permission check here returns the
        /// DataTables-shaped denial rather than a view, because the caller expects JSON.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> List(ElevArtContractCopySearchModel searchModel)
        {
            var hasPermission = await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries);
            if (!hasPermission)
                return await AccessDeniedDataTablesJson();

            // The factory turns the posted search model into the list model, which goes back to
            // the grid as JSON.
            return Json(await _elevArtContractCopyModelFactory.PrepareElevArtContractCopyListModelAsync(searchModel));
        }

        public virtual async Task<IActionResult> Create()
        {
            var hasPermission = await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries);
            if (!hasPermission)
                return AccessDeniedView();

            // A new model together with a null entity asks the factory for a blank create form.
            var model = await _elevArtContractCopyModelFactory.PrepareElevArtContractCopyModelAsync(new ElevArtContractCopyModel(), null);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractCopy/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the form was sent by the
        /// button named save-continue, and to false otherwise.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevArtContractCopyModel model, bool continueEditing)
        {
            var hasPermission = await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries);
            if (!hasPermission)
                return AccessDeniedView();

            // Invalid input writes nothing and shows the form again.
            if (!ModelState.IsValid)
                return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractCopy/Create.cshtml", await _elevArtContractCopyModelFactory.PrepareElevArtContractCopyModelAsync(model, null, true));

            // Maps the posted model into a new entity; nothing is stored until the insert that
            // follows.
            var elevArtContractCopy = model.ToEntity<elev_art_contract_copy>();
            // The insert gives the Id that the translations and the redirect use.
            await _elevArtContractCopyService.InsertElevArtContractCopyAsync(elevArtContractCopy);
            await UpdateAttributeLocalesAsync(elevArtContractCopy, model);
            // The activity entry is given the entity, so the log records which record was added.
            // Its message text comes from a localized resource.
            await _customerActivityService.InsertActivityAsync("AddNewElevArtContractCopy", await _localizationService.GetResourceAsync("ActivityLog.AddNewElevArtContractCopy"), elevArtContractCopy);
            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.ElevArtContractCopy.Added"));

            // Save-continue opens the edit page of the new record by its Id, while plain Save goes
            // back to the list.
            if (continueEditing)
                return RedirectToAction("Edit", new { id = elevArtContractCopy.Id });
            return RedirectToAction("List");
            

        }

        /// <summary>
        /// Viewing the edit form and posting changes need the same general entries permission.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            var hasPermission = await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries);
            if (!hasPermission)
                return AccessDeniedView();

            // An unknown id sends the user back to the list instead of showing an error page.
            var elevArtContractCopy = await _elevArtContractCopyService.GetElevArtContractCopyByIdAsync(id);
            if (elevArtContractCopy == null)
                return RedirectToAction("List");

            // Here the model argument is null and the stored entity is passed, so the form is
            // built from the saved record.
            var model = await _elevArtContractCopyModelFactory.PrepareElevArtContractCopyModelAsync(null, elevArtContractCopy);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractCopy/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired makes this overload match only when the posted form contains a save or
        /// save-continue field.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevArtContractCopyModel model, bool continueEditing)
        {
            var hasPermission = await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries);
            if (!hasPermission)
                return AccessDeniedView();

            // The posted model.Id picks the record to update. If no record has that Id, the result
            // is the access-denied view, whereas the GET overload redirects to the list.
            var elevArtContractCopy = await _elevArtContractCopyService.GetElevArtContractCopyByIdAsync(model.Id);
            if (elevArtContractCopy == null)
                return AccessDeniedView();

            // Invalid input changes nothing and shows the form again.
            if (!ModelState.IsValid)
                return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractCopy/Edit.cshtml", await _elevArtContractCopyModelFactory.PrepareElevArtContractCopyModelAsync(model, elevArtContractCopy, true));

            // Copies the posted values onto the entity already loaded instead of creating a new
            // one, so the update targets the same Id.
            elevArtContractCopy = model.ToEntity(elevArtContractCopy);
            await _elevArtContractCopyService.UpdateElevArtContractCopyAsync(elevArtContractCopy);
            // Translations are written after the main row update, with the same Locales handling
            // as in Create.
            await UpdateAttributeLocalesAsync(elevArtContractCopy, model);
            await _customerActivityService.InsertActivityAsync("EditElevArtContractCopy", await _localizationService.GetResourceAsync("ActivityLog.EditElevArtContractCopy"), elevArtContractCopy);
            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.ElevArtContractCopy.Updated"));

            // After saving, the edit page of the same record is shown again whichever button was
            // used.
            return RedirectToAction("Edit", new { id = elevArtContractCopy.Id });
            
        }

        /// <summary>
        /// Delete accepts only POST requests. A failed permission check returns the access-denied
        /// view here, not JSON.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            var hasPermission = await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries);
            if (!hasPermission)
                return AccessDeniedView();
            // A record that is already gone is not treated as an error; the user simply returns to
            // the list.
            var elevArtContractCopy = await _elevArtContractCopyService.GetElevArtContractCopyByIdAsync(id);
            if (elevArtContractCopy == null)
                return RedirectToAction("List");

            await _elevArtContractCopyService.DeleteElevArtContractCopyAsync(elevArtContractCopy);
            // The activity entry is written after the delete and uses the entity object still held
            // in memory.
            await _customerActivityService.InsertActivityAsync("DeleteElevArtContractCopy", await _localizationService.GetResourceAsync("ActivityLog.DeleteElevArtContractCopy"), elevArtContractCopy);
            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.ElevArtContractCopy.Deleted"));

            return RedirectToAction("List");
            

           
        }
    }
}
