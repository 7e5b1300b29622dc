/*
 * Admin pages for listing, creating, editing and deleting elev_type records, with per-language
 * translations of Name and FullDescription. Every action first checks the AccessAdminPanel
 * permission. The GET actions get their models from IElevTypeModelFactory and render the plugin's
 * views. The POST actions write through the elev_type repository, then save translations, write an
 * activity log entry and show a notification. They then redirect to List, or back to Edit when the
 * save-and-continue button was used. The two Edit actions treat a record whose Deleted flag is set
 * the same as a missing one.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;

namespace Nop.Plugin.FenriNia.Eevator.Controllers;

public partial class ElevTypeController : BaseAdminController
{
    #region Fields

    private readonly ICustomerActivityService _customerActivityService;
    /// <summary>
    /// Repository for elev_type rows. Every read, insert, update and delete in this controller goes
    /// through it.
    /// </summary>
    private readonly IRepository<elev_type> _elevType;
    private readonly IElevTypeModelFactory _elevTypeModelFactory;
    private readonly ILocalizationService _localizationService;
    /// <summary>
    /// Stores translated property values, keyed by entity, property and language id.
    /// </summary>
    private readonly ILocalizedEntityService _localizedEntityService;
    private readonly INotificationService _notificationService;
    private readonly IPermissionService _permissionService;

    #endregion

    #region Ctor

    /// <summary>
    /// The dependencies come from dependency injection and are only stored here.
    /// </summary>
    public ElevTypeController(ICustomerActivityService customerActivityService,
                              IRepository<elev_type> elevType,
                              IElevTypeModelFactory elevTypeModelFactory,
                              ILocalizationService localizationService,
                              ILocalizedEntityService localizedEntityService,
                              INotificationService notificationService,
                              IPermissionService permissionService)
    {
        _customerActivityService = customerActivityService;
        _elevType = elevType;
        _elevTypeModelFactory = elevTypeModelFactory;
        _localizationService = localizationService;
        _localizedEntityService = localizedEntityService;
        _notificationService = notificationService;
        _permissionService = permissionService;
    }

    #endregion

    /// <summary>
    /// For each entry in model.Locales, saves that language's Name and then FullDescription against
    /// the entity. For example, two languages give four separate saves, so a failure partway
    /// through leaves the earlier ones stored. An empty Locales list saves nothing. The entity
    /// needs its Id first, so both POST actions call this after the main row is written.
    /// </summary>
    protected virtual async Task UpdateAttributeLocalesAsync(elev_type elevType, ElevTypeModel model)
    {
        foreach (var localized in model.Locales)
        {
            await _localizedEntityService.SaveLocalizedValueAsync(elevType,
                x => x.Name,
                localized.Name,
                localized.LanguageId);
            await _localizedEntityService.SaveLocalizedValueAsync(elevType,
                x => x.FullDescription,
                localized.FullDescription,
                localized.LanguageId);
            
        }
    }

    /// <summary>
    /// Renders the list page with an empty search model prepared by the factory. The grid rows come
    /// from the POST overload.
    /// </summary>
    public virtual async Task<IActionResult> List()
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessAdminPanel))
            return AccessDeniedView();

        //prepare model
        var model = await _elevTypeModelFactory.PrepareElevTypeSearchModelAsync(new ElevTypeSearchModel());

        return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevType/List.cshtml", model);
    }

    /// <summary>
    /// Returns grid data as JSON. A denied request gets AccessDeniedDataTablesJson rather than a
    /// view, because the caller expects JSON.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> List(ElevTypeSearchModel searchModel)
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessAdminPanel))
            return await AccessDeniedDataTablesJson();

        //prepare model
        var model = await _elevTypeModelFactory.PrepareElevTypeListModelAsync(searchModel);

        return Json(model);
    }

    /// <summary>
    /// The factory gets a fresh model and a null entity, which marks this as a new record.
    /// </summary>
    public virtual async Task<IActionResult> Create()
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessAdminPanel))
            return AccessDeniedView();

        //prepare model
        var model = await _elevTypeModelFactory.PrepareElevTypeModelAsync(new ElevTypeModel(), null);

        return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevType/Create.cshtml", model);
    }

    /// <summary>
    /// ParameterBasedOnFormName sets continueEditing to true when the form was submitted with the
    /// "save-continue" button.
    /// </summary>
    [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
    public virtual async Task<IActionResult> Create(ElevTypeModel model, bool continueEditing)
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessAdminPanel))
            return AccessDeniedView();

        // An invalid model skips every write and falls through to redisplay the form with the
        // posted values.
        if (ModelState.IsValid)
        {
            //fill entity from model
            var type_desc = model.Name;

            // Only Name and FullDescription are copied from the model. All other properties keep
            // their defaults.
            var elevType = new elev_type
            {
                Name = type_desc,
                FullDescription = model.FullDescription
            };

            // Id is read after the insert for the log text and the redirect, so it has to be
            // filled by InsertAsync before those lines run.
            await _elevType.InsertAsync(elevType);

            await UpdateAttributeLocalesAsync(elevType, model);

            //activity log
            await _customerActivityService.InsertActivityAsync("AddNewElevType", 
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevType"), elevType.Id), elevType);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Plugin.FenriNia.Eevator.Domain.elev_types.ElevType.Added"));

            // For example, a plain "save" gives continueEditing false and a redirect to List,
            // while "save-continue" goes to Edit for the new Id.
            if (!continueEditing)
                return RedirectToAction("List");

            return RedirectToAction("Edit", new  { id = elevType.Id });
        }

        //prepare model
        model = await _elevTypeModelFactory.PrepareElevTypeModelAsync(model, null, true);

        //if we got this far, something failed, redisplay form
        return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevType/Create.cshtml", model);
    }

    /// <summary>
    /// Loads the record by id for the edit form. A missing or Deleted record redirects to List
    /// instead.
    /// </summary>
    public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessAdminPanel))
            return AccessDeniedView();

        //try to get a elevType with the specified id
        var elevType = await _elevType.GetByIdAsync(id);
        if (elevType == null || elevType.Deleted)
            return RedirectToAction("List");

        //prepare model
        var model = await _elevTypeModelFactory.PrepareElevTypeModelAsync(null, elevType);

        return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevType/Edit.cshtml", model);
    }

    /// <summary>
    /// FormValueRequired restricts this action to posts that contain a "save" or "save-continue"
    /// form value.
    /// </summary>
    [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
    [FormValueRequired("save", "save-continue")]
    public virtual async Task<IActionResult> Edit(ElevTypeModel model, bool continueEditing)
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessAdminPanel))
            return AccessDeniedView();

        //try to get a elevType with the specified id
        var elevType = await _elevType.GetByIdAsync(model.Id);
        // This check runs before validation, so a post for a missing or Deleted record goes back
        // to the list even if the form is invalid.
        if (elevType == null || elevType.Deleted)
            return RedirectToAction("List");
        
        // The update writes a new object holding the posted Id, Name and FullDescription, not the
        // loaded one.
        if (ModelState.IsValid)
        {
            //fill entity from model
            elevType =
                new elev_type
                {
                    Id = model.Id,
                    Name = model.Name,
                    FullDescription = model.FullDescription
                };
            // The repository update is awaited before translations and logging, so an exception
            // here stops the rest of the save.
            await _elevType.UpdateAsync(elevType);

            // Translations are saved after the main row, against the object that carries the
            // posted Id.
            await UpdateAttributeLocalesAsync(elevType, model);

            //activity log
            await _customerActivityService.InsertActivityAsync("EditElevType",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevType"), elevType.Id), elevType);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Plugin.FenriNia.Eevator.Domain.elev_types.ElevType.Updated"));

            if (!continueEditing)
                return RedirectToAction("List");

            return RedirectToAction("Edit",new  {id = elevType.Id});
        }

        //prepare model
        model = await _elevTypeModelFactory.PrepareElevTypeModelAsync(model, elevType, true);

        //if we got this far, something failed, redisplay form
        return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevType/Edit.cshtml", model);
    }

    /// <summary>
    /// Deletes the record with the given id, then logs the action and notifies. An unknown id
    /// simply returns to the list.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> Delete(int id)
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessAdminPanel))
            return AccessDeniedView();

        //try to get a elevType with the specified id
        var elevType = await _elevType.GetByIdAsync(id);
        if (elevType == null)
            return RedirectToAction("List");

        // The entity object is still held after this call, so the log entry below can read its Id.
        await _elevType.DeleteAsync(elevType);

        //activity log
        await _customerActivityService.InsertActivityAsync("DeleteElevType",
            string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevType"), elevType.Id), elevType);

        _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Plugin.FenriNia.Eevator.Domain.elev_types.ElevType.Deleted"));

        return RedirectToAction("List");
    }
}
