using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Plugin.FenriNia.Eevator.Factories;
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

public partial class ElevWarrantyMaintenanceCertificateController : BaseAdminController
{
    /// <summary>
    /// Saves five translatable address and text fields for each language entry in model.Locales.
    /// Each field is saved separately, so a failure partway through leaves earlier fields and
    /// languages already stored. An empty Locales list changes nothing.
    /// </summary>
    protected virtual async Task UpdateAttributeLocalesAsync(elev_warranty_maintenance_certificate elevWarrantyMaintenanceCertificate, ElevWarrantyMaintenanceCertificateModel model)
    {
        foreach (var localized in model.Locales)
        {

            await _localizedEntityService.SaveLocalizedValueAsync(elevWarrantyMaintenanceCertificate,
                x => x.customer_address,
                localized.customer_address,
                localized.LanguageId);

            await _localizedEntityService.SaveLocalizedValueAsync(elevWarrantyMaintenanceCertificate,
                x => x.customer_address_base,
                localized.customer_address_base,
                localized.LanguageId);

            await _localizedEntityService.SaveLocalizedValueAsync(elevWarrantyMaintenanceCertificate,
                x => x.from_address,
                localized.from_address,
                localized.LanguageId);
            
            await _localizedEntityService.SaveLocalizedValueAsync(elevWarrantyMaintenanceCertificate,
                x => x.name_of_system,
                localized.name_of_system,
                localized.LanguageId);
            
            await _localizedEntityService.SaveLocalizedValueAsync(elevWarrantyMaintenanceCertificate,
                x => x.period,
                localized.period,
                localized.LanguageId);

        }
    }

    /// <summary>
    /// Renders the list page. Rows are loaded by the POST List action.
    /// </summary>
    public virtual async Task<IActionResult> List()
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessAdminPanel))
            return AccessDeniedView();

        //prepare model
        var model = await _elevWarrantyMaintenanceCertificateModelFactory.PrepareElevWarrantyMaintenanceCertificateSearchModelAsync(new ElevWarrantyMaintenanceCertificateSearchModel());

        return View(model);
    }

    /// <summary>
    /// AJAX endpoint for the grid. A denied request returns a data-tables JSON error, not a page.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> List(ElevWarrantyMaintenanceCertificateSearchModel searchModel)
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessAdminPanel))
            return await AccessDeniedDataTablesJson();

        //prepare model
        var model = await _elevWarrantyMaintenanceCertificateModelFactory.PrepareElevWarrantyMaintenanceCertificateListModelAsync(searchModel);

        return Json(model);
    }

    public virtual async Task<IActionResult> Create()
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessAdminPanel))
            return AccessDeniedView();

        //prepare model
        var model = await _elevWarrantyMaintenanceCertificateModelFactory.PrepareElevWarrantyMaintenanceCertificateModelAsync(new ElevWarrantyMaintenanceCertificateModel(), null);

        return View(model);
    }

    /// <summary>
    /// Only the "save" and "save-continue" buttons reach this action. continueEditing is true for
    /// "save-continue".
    /// </summary>
    [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
    [FormValueRequired("save", "save-continue")]
    public virtual async Task<IActionResult> Create(ElevWarrantyMaintenanceCertificateModel model, bool continueEditing)
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessAdminPanel))
            return AccessDeniedView();

        // When validation fails, the factory rebuilds the form from the posted model, so entered
        // values are kept.
        if (ModelState.IsValid)
        {
            //fill entity from model
            var elevWarrantyMaintenanceCertificate = model.ToEntity<elev_warranty_maintenance_certificate>();
            // Unlike the edit path, translations are not saved on create. Locales posted with a
            // new certificate are not stored.
            await _elevWarrantyMaintenanceCertificate.InsertAsync(elevWarrantyMaintenanceCertificate);

            //activity log
            await _customerActivityService.InsertActivityAsync("AddNewElevWarrantyMaintenanceCertificate",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevWarrantyMaintenanceCertificate"), elevWarrantyMaintenanceCertificate.f_id), elevWarrantyMaintenanceCertificate);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Plugin.FenriNia.Eevator.Domain.elev_warranty_maintenance_certificates.ElevWarrantyMaintenanceCertificate.Added"));

            if (!continueEditing)
                return RedirectToAction("List");

            // The redirect depends on f_id being set by InsertAsync.
            return RedirectToAction("Edit",new  {id = elevWarrantyMaintenanceCertificate.f_id});
        }

        //prepare model
        model = await _elevWarrantyMaintenanceCertificateModelFactory.PrepareElevWarrantyMaintenanceCertificateModelAsync(model, null, true);

        //if we got this far, something failed, redisplay form
        return View(model);
    }

    /// <summary>
    /// showtour is not used in this action.
    /// </summary>
    public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessAdminPanel))
            return AccessDeniedView();

        //try to get a elevWarrantyMaintenanceCertificate with the specified id
        var elevWarrantyMaintenanceCertificate = await _elevWarrantyMaintenanceCertificate.GetByIdAsync(id);
        // Soft-deleted certificates cannot be opened and send the user back to the list.
        if (elevWarrantyMaintenanceCertificate == null || elevWarrantyMaintenanceCertificate.Deleted)
            return RedirectToAction("List");

        //prepare model
        var model = await _elevWarrantyMaintenanceCertificateModelFactory.PrepareElevWarrantyMaintenanceCertificateModelAsync(null, elevWarrantyMaintenanceCertificate);

        return View(model);
    }

    [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
    [FormValueRequired("save", "save-continue")]
    public virtual async Task<IActionResult> Edit(ElevWarrantyMaintenanceCertificateModel model, bool continueEditing)
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessAdminPanel))
            return AccessDeniedView();

        //try to get a elevWarrantyMaintenanceCertificate with the specified id
        var elevWarrantyMaintenanceCertificate = await _elevWarrantyMaintenanceCertificate.GetByIdAsync(model.f_id);
        // The certificate is fetched again on post. A missing or soft-deleted record ends the edit
        // without saving.
        if (elevWarrantyMaintenanceCertificate == null || elevWarrantyMaintenanceCertificate.Deleted)
            return RedirectToAction("List");

        if (ModelState.IsValid)
        {
            //fill entity from model
            model.ToEntity(elevWarrantyMaintenanceCertificate);
            await _elevWarrantyMaintenanceCertificate.UpdateAsync(elevWarrantyMaintenanceCertificate);

            // Translations are written only after the main record is updated, using its id.
            await UpdateAttributeLocalesAsync(elevWarrantyMaintenanceCertificate, model);

            //activity log
            await _customerActivityService.InsertActivityAsync("EditElevWarrantyMaintenanceCertificate",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevWarrantyMaintenanceCertificate"), elevWarrantyMaintenanceCertificate.f_id), elevWarrantyMaintenanceCertificate);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Plugin.FenriNia.Eevator.Domain.elev_warranty_maintenance_certificates.ElevWarrantyMaintenanceCertificate.Updated"));

            if (!continueEditing)
                return RedirectToAction("List");

            return RedirectToAction("Edit",new  {id = elevWarrantyMaintenanceCertificate.f_id});
        }

        //prepare model
        model = await _elevWarrantyMaintenanceCertificateModelFactory.PrepareElevWarrantyMaintenanceCertificateModelAsync(model, elevWarrantyMaintenanceCertificate, true);

        //if we got this far, something failed, redisplay form
        return View(model);
    }

    [HttpPost]
    public virtual async Task<IActionResult> Delete(int id)
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessAdminPanel))
            return AccessDeniedView();

        //try to get a elevWarrantyMaintenanceCertificate with the specified id
        var elevWarrantyMaintenanceCertificate = await _elevWarrantyMaintenanceCertificate.GetByIdAsync(id);
        // An unknown id goes back to the list without a message.
        if (elevWarrantyMaintenanceCertificate == null)
            return RedirectToAction("List");

        // The Deleted flag is not checked before deleting.
        await _elevWarrantyMaintenanceCertificate.DeleteAsync(elevWarrantyMaintenanceCertificate);

        //activity log
        await _customerActivityService.InsertActivityAsync("DeleteElevWarrantyMaintenanceCertificate",
            string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevWarrantyMaintenanceCertificate"), elevWarrantyMaintenanceCertificate.f_id), elevWarrantyMaintenanceCertificate);

        _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Plugin.FenriNia.Eevator.Domain.elev_warranty_maintenance_certificates.ElevWarrantyMaintenanceCertificate.Deleted"));

        return RedirectToAction("List");
    }
    
    /// <summary>
    /// After the permission check this action only returns to the list. No document is produced
    /// here.
    /// </summary>
    public virtual async Task<IActionResult> PrintWarrantyMaintenanceCertificate(int id)
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessAdminPanel))
            return AccessDeniedView();

        return RedirectToAction("List");
    }
}
