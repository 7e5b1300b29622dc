/*
 * Serves the admin pages for elevator stop reasons: a searchable grid and create, edit and delete
 * forms. Every action first checks the same permission. Read actions get their view models from
 * the model factory and render fixed plugin view paths, while the grid's POST returns JSON. Each
 * write goes through the service, then stores translations, logs an activity and shows a success
 * notification before redirecting. When validation fails, the posted model goes back through the
 * factory and the same form is shown again.
 */
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc.Filters;
using System.Threading.Tasks;
using Nop.Services.Messages;

namespace Nop.Plugin.FenriNia.Eevator.Controllers;


public partial class ElevStopResonController : BaseAdminController
{
    #region Fields

    private readonly ICustomerActivityService _customerActivityService;
    private readonly IElevStopResonModelFactory _elevStopResonModelFactory;
    private readonly IElevStopResonService _elevStopResonService;
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedEntityService _localizedEntityService;
    private readonly INotificationService _notificationService;
    private readonly IPermissionService _permissionService;

    #endregion

    #region Ctor

    public ElevStopResonController(ICustomerActivityService customerActivityService,
                                   IElevStopResonModelFactory elevStopResonModelFactory,
                                   IElevStopResonService elevStopResonService,
                                   ILocalizationService localizationService,
                                   ILocalizedEntityService localizedEntityService,
                                   INotificationService notificationService,
                                   IPermissionService permissionService)
    {
        _customerActivityService = customerActivityService;
        _elevStopResonModelFactory = elevStopResonModelFactory;
        _elevStopResonService = elevStopResonService;
        _localizationService = localizationService;
        _localizedEntityService = localizedEntityService;
        _notificationService = notificationService;
        _permissionService = permissionService;
    }

    #endregion

    /// <summary>
    /// Writes one localized name and description per entry in model.Locales, keyed by LanguageId. An empty
    /// Locales list writes nothing and leaves stored translations as they are.
    /// </summary>
    protected virtual async Task UpdateAttributeLocalesAsync(elev_stop_reason elevStopReson, ElevStopResonModel model)
    {
        foreach (var localized in model.Locales)
        {
            await _localizedEntityService.SaveLocalizedValueAsync(elevStopReson,
                x => x.Name,
                localized.Name,
                localized.LanguageId);
            await _localizedEntityService.SaveLocalizedValueAsync(elevStopReson,
                x => x.FullDesription,
                localized.FullDesription,
                localized.LanguageId);
        }
    }
    public virtual async Task<IActionResult> List()
    {
        // A denied check returns the access-denied page for this browser navigation; the POST
        // overload below returns the data-table JSON variant instead, because the grid expects
        // JSON rather than HTML.
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
            return AccessDeniedView();
        
        // The factory fills a fresh search model for the page; the grid then posts its paging and
        // filter state back to the POST overload.
        var model = await _elevStopResonModelFactory.PrepareElevStopResonSearchModelAsync(new ElevStopResonSearchModel());


        return View("~/Plugins/FenriNia.Eevator/Views/ElevatorReson/List.cshtml", model);
    }

    [HttpPost]
    public virtual async Task<IActionResult> List(ElevStopResonSearchModel searchModel)
    {
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
            return await AccessDeniedDataTablesJson();

        // The search model carries the grid's paging and filters, and the factory's list model is
        // serialized as-is for the data table.
        var elevStopResonModels  = await _elevStopResonModelFactory.PrepareElevStopResonListModelAsync(searchModel);

        return Json(elevStopResonModels);
    }


    public virtual async Task<IActionResult> Create()
    {
        //validate permission
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
            return AccessDeniedView();

        //prepare model
        var model = await _elevStopResonModelFactory.PrepareElevStopResonModelAsync(new ElevStopResonModel(), null);

        return View("~/Plugins/FenriNia.Eevator/Views/ElevatorReson/Create.cshtml", model);
    }

    /// <summary>
    /// continueEditing becomes true when the submitted form includes the "save-continue" button,
    /// which decides the redirect target below.
    /// </summary>
    [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
    public virtual async Task<IActionResult> Create(ElevStopResonModel model, bool continueEditing)
    {
        //validate permission
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
            return AccessDeniedView();

        // An invalid model skips the insert entirely and falls through to rebuilding and
        // redisplaying the create form with the user's input.
        if (ModelState.IsValid)
        {
            //fill entity from model
            var elevStopReson = model.ToEntity<elev_stop_reason>();

            await _elevStopResonService.InsertElevStopResonAsync(elevStopReson);
            // This runs after the insert, so the entity's Id is set before translations are stored
            // against it.
            await UpdateAttributeLocalesAsync(elevStopReson, model);

            //activity log
            await _customerActivityService.InsertActivityAsync("AddNewElevStopReson",
                 await _localizationService.GetResourceAsync("ActivityLog.AddNewElevStopReson"), elevStopReson);

            _notificationService.SuccessNotification(
                  await _localizationService.GetResourceAsync("Plugins.Elevator.ElevStopReson.Added"));

            if (!continueEditing)
                return RedirectToAction("List");

            // The redirect carries the newly inserted record's Id; for example, a record saved
            // with Id 7 opens its own edit page so the user can keep working on it.
            return RedirectToAction("Edit", new { id = elevStopReson.Id });
        }


        //prepare model
        model = await _elevStopResonModelFactory.PrepareElevStopResonModelAsync(model, null, true);

        //if we got this far, something failed, redisplay form
        return View("~/Plugins/FenriNia.Eevator/Views/ElevatorReson/Create.cshtml", model);
    }

    public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
    {
        //validate permission
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
            return AccessDeniedView();

        //try to get a elevStopReson with the specified id
        var elevStopReson = await _elevStopResonService.GetElevStopResonByIdAsync(id);
        // An unknown or deleted id sends the user back to the list rather than showing an error
        // page.
        if (elevStopReson == null)
            return RedirectToAction("List");

        //prepare model
        var model = await _elevStopResonModelFactory.PrepareElevStopResonModelAsync(null, elevStopReson);

        return View("~/Plugins/FenriNia.Eevator/Views/ElevatorReson/Edit.cshtml", model);
    }

    /// <summary>
    /// FormValueRequired limits this overload to posts made with the save or save-continue button,
    /// so other submit buttons on the edit form are not handled here.
    /// </summary>
    [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing"), FormValueRequired("save", "save-continue")]
    public virtual async Task<IActionResult> Edit(ElevStopResonModel model, bool continueEditing)
    {
        //validate permission
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
            return AccessDeniedView();

        //try to get a elevStopReson with the specified id
        var elevStopReson = await _elevStopResonService.GetElevStopResonByIdAsync(model.Id);
        // The record is loaded by the posted Id before validation, so it is also available to the
        // factory if the form has to be redisplayed.
        if (elevStopReson == null)
            return RedirectToAction("List");

        if (ModelState.IsValid)
        {
            // Mapping onto the loaded entity updates its fields in place, so properties the
            // mapping does not set keep their stored values.
            elevStopReson = model.ToEntity(elevStopReson);
            await _elevStopResonService.UpdateElevStopResonAsync(elevStopReson);
            await UpdateAttributeLocalesAsync(elevStopReson, model);



            //activity log
            await _customerActivityService.InsertActivityAsync("EditElevStopReson",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevStopReson"), elevStopReson.Id), elevStopReson);

            _notificationService.SuccessNotification(
                      await _localizationService.GetResourceAsync("Plugins.Elevator.ElevStopReson.Updated"));
            if (!continueEditing)
                return RedirectToAction("List");

            return RedirectToAction("Edit", new { id = elevStopReson.Id });
        }

        //prepare model
        model = await _elevStopResonModelFactory.PrepareElevStopResonModelAsync(model, elevStopReson, true);

        //if we got this far, something failed, redisplay form
        return View("~/Plugins/FenriNia.Eevator/Views/ElevatorReson/Edit.cshtml", model);
    }

    /// <summary>
    /// Deletion is accepted only over POST, so a plain link or GET request cannot remove a record.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> Delete(int id)
    {
        //validate permission
        if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
            return AccessDeniedView();

        //try to get a elevStopReson with the specified id
        var elevStopReson = await _elevStopResonService.GetElevStopResonByIdAsync(id);
        // A missing record is treated as already gone, and the user returns to the list without a
        // notification.
        if (elevStopReson == null)
            return RedirectToAction("List");

        // The entity stays in memory after deletion, so it can still be attached to the activity
        // log entry below.
        await _elevStopResonService.DeleteElevStopResonAsync(elevStopReson);

        //activity log
        await _customerActivityService.InsertActivityAsync("DeleteElevStopReson",
            await _localizationService.GetResourceAsync("ActivityLog.DeleteElevStopReson"), elevStopReson);

        _notificationService.SuccessNotification(
                  await _localizationService.GetResourceAsync("Plugins.Elevator.ElevStopReson.Deleted"));
        return RedirectToAction("List");
    }

}
