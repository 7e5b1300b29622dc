/*
 * Admin pages for elev_warranty_maintenance_certificate records: list, create, edit, delete, and a
 * print action. The print action forwards to a report page. Every action first checks the
 * AccessAdminPanel permission. The GET actions take their models from
 * IElevWarrantyMaintenanceCertificateModelFactory and render the plugin's views. The POST actions
 * copy data between model and entity with ToEntity, write through the repository, then save
 * translations of six text fields. After that they log the activity, show a notification, and
 * redirect to List or back to Edit. A record counts as missing only when the repository returns
 * null. No Deleted flag is checked.
 */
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
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Data;

namespace Nop.Plugin.FenriNia.Eevator.Controllers;

public partial class ElevWarrantyMaintenanceCertificateController : BaseAdminController
{
    #region Fields

    private readonly ICustomerActivityService _customerActivityService;
    /// <summary>
    /// Repository for certificate rows. All reads and writes of certificates in this controller go
    /// through it.
    /// </summary>
    private readonly IRepository<elev_warranty_maintenance_certificate> _elevWarrantyMaintenanceCertificate;
    /// <summary>
    /// Builds the search model, the JSON list for the grid, and the create and edit form models.
    /// </summary>
    private readonly IElevWarrantyMaintenanceCertificateModelFactory _elevWarrantyMaintenanceCertificateModelFactory;
    private readonly ILocalizationService _localizationService;
    /// <summary>
    /// Stores translated values per certificate, property and language.
    /// </summary>
    private readonly ILocalizedEntityService _localizedEntityService;
    private readonly INotificationService _notificationService;
    private readonly IPermissionService _permissionService;

    #endregion

    #region Ctor

    /// <summary>
    /// The dependencies come from dependency injection and are only stored here.
    /// </summary>
    public ElevWarrantyMaintenanceCertificateController(ICustomerActivityService customerActivityService,
                                                        IRepository<elev_warranty_maintenance_certificate> elevWarrantyMaintenanceCertificate,
                                                        IElevWarrantyMaintenanceCertificateModelFactory elevWarrantyMaintenanceCertificateModelFactory,
                                                        ILocalizationService localizationService,
                                                        ILocalizedEntityService localizedEntityService,
                                                        INotificationService notificationService,
                                                        IPermissionService permissionService)
    {
        _customerActivityService = customerActivityService;
        _elevWarrantyMaintenanceCertificate = elevWarrantyMaintenanceCertificate;
        _elevWarrantyMaintenanceCertificateModelFactory = elevWarrantyMaintenanceCertificateModelFactory;
        _localizationService = localizationService;
        _localizedEntityService = localizedEntityService;
        _notificationService = notificationService;
        _permissionService = permissionService;
    }

    #endregion

    /// <summary>
    /// Saves the six translatable text fields for each language entry in model.Locales.
    /// Each field is saved separately, so a failure partway through leaves earlier fields and
    /// languages already stored. An empty Locales list changes nothing.
    /// </summary>
    protected virtual async Task UpdateAttributeLocalesAsync(elev_warranty_maintenance_certificate elevWarrantyMaintenanceCertificate, ElevWarrantyMaintenanceCertificateModel model)
    {
        // Within each language the saves run in a fixed order: Title, Header, ProjectName,
        // ProjectAddress, WarrantyNote, MaintenanceNote. For example, three languages give
        // eighteen separate calls.
        foreach (var localized in model.Locales)
        {

            await _localizedEntityService.SaveLocalizedValueAsync(elevWarrantyMaintenanceCertificate,
                x => x.Title,
                localized.Title,
                localized.LanguageId);

            await _localizedEntityService.SaveLocalizedValueAsync(elevWarrantyMaintenanceCertificate,
                x => x.Header,
                localized.Header,
                localized.LanguageId);

            await _localizedEntityService.SaveLocalizedValueAsync(elevWarrantyMaintenanceCertificate,
                x => x.ProjectName,
                localized.ProjectName,
                localized.LanguageId);
            
            await _localizedEntityService.SaveLocalizedValueAsync(elevWarrantyMaintenanceCertificate,
                x => x.ProjectAddress,
                localized.ProjectAddress,
                localized.LanguageId);
            
            await _localizedEntityService.SaveLocalizedValueAsync(elevWarrantyMaintenanceCertificate,
                x => x.WarrantyNote,
                localized.WarrantyNote,
                localized.LanguageId);

            await _localizedEntityService.SaveLocalizedValueAsync(elevWarrantyMaintenanceCertificate,
                x => x.MaintenanceNote,
                localized.MaintenanceNote,
                localized.LanguageId);

        }
    }

    /// <summary>
    /// Renders the list page with an empty search model. The grid then loads its rows from the POST
    /// overload.
    /// </summary>
    public virtual async Task<IActionResult> List()
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessAdminPanel))
            return AccessDeniedView();

        //prepare model
        var model = await _elevWarrantyMaintenanceCertificateModelFactory.PrepareElevWarrantyMaintenanceCertificateSearchModelAsync(new ElevWarrantyMaintenanceCertificateSearchModel());

        return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevWarrantyMaintenanceCertificate/List.cshtml", model);
    }

    /// <summary>
    /// Returns grid data as JSON. A denied request gets AccessDeniedDataTablesJson, because the
    /// caller expects JSON rather than a page.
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

    /// <summary>
    /// A fresh model and a null entity tell the factory to prepare a create form.
    /// </summary>
    public virtual async Task<IActionResult> Create()
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessAdminPanel))
            return AccessDeniedView();

        //prepare model
        var model = await _elevWarrantyMaintenanceCertificateModelFactory.PrepareElevWarrantyMaintenanceCertificateModelAsync(new ElevWarrantyMaintenanceCertificateModel(), null);

        return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevWarrantyMaintenanceCertificate/Create.cshtml", model);
    }

    /// <summary>
    /// continueEditing is true when the "save-continue" button was pressed. FormValueRequired
    /// restricts the action to posts that carry "save" or "save-continue".
    /// </summary>
    [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
    [FormValueRequired("save", "save-continue")]
    public virtual async Task<IActionResult> Create(ElevWarrantyMaintenanceCertificateModel model, bool continueEditing)
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessAdminPanel))
            return AccessDeniedView();

        // An invalid model writes nothing. The posted model is prepared again and the create form
        // is shown with the user's input.
        if (ModelState.IsValid)
        {
            //fill entity from model
            var elevWarrantyMaintenanceCertificate = model.ToEntity<elev_warranty_maintenance_certificate>();
            // As on the edit path, translations are saved after the main record is inserted, using
            // its id.
            await _elevWarrantyMaintenanceCertificate.InsertAsync(elevWarrantyMaintenanceCertificate);
            // Translations are read from the posted model's Locales. The new entity only supplies
            // the key they are stored under.
            await UpdateAttributeLocalesAsync(elevWarrantyMaintenanceCertificate, model);

            //activity log
            await _customerActivityService.InsertActivityAsync("AddNewElevWarrantyMaintenanceCertificate",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevWarrantyMaintenanceCertificate"), elevWarrantyMaintenanceCertificate.Id), elevWarrantyMaintenanceCertificate);

            // The notification text is a localized resource, so its wording depends on the current
            // language's resources.
            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Plugin.FenriNia.Eevator.Domain.elev_warranty_maintenance_certificates.ElevWarrantyMaintenanceCertificate.Added"));

            // For example, "save" gives continueEditing false and a redirect to List, while
            // "save-continue" goes to Edit for the new certificate.
            if (!continueEditing)
                return RedirectToAction("List");

            // The redirect depends on Id being set by InsertAsync.
            return RedirectToAction("Edit",new  {id = elevWarrantyMaintenanceCertificate.Id});
        }

        //prepare model
        model = await _elevWarrantyMaintenanceCertificateModelFactory.PrepareElevWarrantyMaintenanceCertificateModelAsync(model, null, true);

        //if we got this far, something failed, redisplay form
        return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevWarrantyMaintenanceCertificate/Create.cshtml", model);
    }

    /// <summary>
    /// Loads a certificate by id and shows it in the edit form. The factory gets a null model and
    /// the loaded entity, so the form is filled from stored data.
    /// </summary>
    public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessAdminPanel))
            return AccessDeniedView();

        //try to get a elevWarrantyMaintenanceCertificate with the specified id
        var elevWarrantyMaintenanceCertificate = await _elevWarrantyMaintenanceCertificate.GetByIdAsync(id);
        // An unknown certificate cannot be opened and sends the user back to the list.
        if (elevWarrantyMaintenanceCertificate == null)
            return RedirectToAction("List");

        //prepare model
        var model = await _elevWarrantyMaintenanceCertificateModelFactory.PrepareElevWarrantyMaintenanceCertificateModelAsync(null, elevWarrantyMaintenanceCertificate);

        return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevWarrantyMaintenanceCertificate/Edit.cshtml", model);
    }

    /// <summary>
    /// Saves an edited certificate. The posted model's Id decides which record is loaded and
    /// updated.
    /// </summary>
    [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
    [FormValueRequired("save", "save-continue")]
    public virtual async Task<IActionResult> Edit(ElevWarrantyMaintenanceCertificateModel model, bool continueEditing)
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessAdminPanel))
            return AccessDeniedView();

        //try to get a elevWarrantyMaintenanceCertificate with the specified id
        var elevWarrantyMaintenanceCertificate = await _elevWarrantyMaintenanceCertificate.GetByIdAsync(model.Id);
        // The certificate is fetched again on post. A missing record ends the edit
        // without saving.
        if (elevWarrantyMaintenanceCertificate == null)
            return RedirectToAction("List");

        // When valid, the posted values are mapped onto the entity just loaded, not onto a new
        // object. Properties the mapping does not set keep their stored values.
        if (ModelState.IsValid)
        {
            //fill entity from model
            model.ToEntity(elevWarrantyMaintenanceCertificate);
            // The row is updated before translations, so the translations below attach to a record
            // that is already saved.
            await _elevWarrantyMaintenanceCertificate.UpdateAsync(elevWarrantyMaintenanceCertificate);

            // Each language entry in the posted Locales overwrites that language's six translated
            // fields.
            await UpdateAttributeLocalesAsync(elevWarrantyMaintenanceCertificate, model);

            //activity log
            await _customerActivityService.InsertActivityAsync("EditElevWarrantyMaintenanceCertificate",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevWarrantyMaintenanceCertificate"), elevWarrantyMaintenanceCertificate.Id), elevWarrantyMaintenanceCertificate);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Plugin.FenriNia.Eevator.Domain.elev_warranty_maintenance_certificates.ElevWarrantyMaintenanceCertificate.Updated"));

            // Without save-and-continue the user returns to List. Otherwise the same certificate
            // is reopened in Edit.
            if (!continueEditing)
                return RedirectToAction("List");

            return RedirectToAction("Edit",new  {id = elevWarrantyMaintenanceCertificate.Id});
        }

        //prepare model
        model = await _elevWarrantyMaintenanceCertificateModelFactory.PrepareElevWarrantyMaintenanceCertificateModelAsync(model, elevWarrantyMaintenanceCertificate, true);

        //if we got this far, something failed, redisplay form
        return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevWarrantyMaintenanceCertificate/Edit.cshtml", model);
    }

    /// <summary>
    /// Deletes the certificate with the given id, then logs and notifies. An unknown id returns to
    /// the list without a message.
    /// </summary>
    [HttpPost]
    public virtual async Task<IActionResult> Delete(int id)
    {
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessAdminPanel))
            return AccessDeniedView();

        //try to get a elevWarrantyMaintenanceCertificate with the specified id
        var elevWarrantyMaintenanceCertificate = await _elevWarrantyMaintenanceCertificate.GetByIdAsync(id);
        if (elevWarrantyMaintenanceCertificate == null)
            return RedirectToAction("List");

        // The loaded entity stays in memory after the delete, which is why its Id can still be
        // used in the log text below.
        await _elevWarrantyMaintenanceCertificate.DeleteAsync(elevWarrantyMaintenanceCertificate);

        //activity log
        await _customerActivityService.InsertActivityAsync("DeleteElevWarrantyMaintenanceCertificate",
            string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevWarrantyMaintenanceCertificate"), elevWarrantyMaintenanceCertificate.Id), elevWarrantyMaintenanceCertificate);

        // This notification is shown only after the delete call has returned without an exception.
        _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Plugin.FenriNia.Eevator.Domain.elev_warranty_maintenance_certificates.ElevWarrantyMaintenanceCertificate.Deleted"));

        return RedirectToAction("List");
    }
    
    /// <summary>
    /// After the permission check this action forwards the id to the report page, which answers
    /// with the certificate's report.
    /// </summary>
    public virtual async Task<IActionResult> PrintWarrantyMaintenanceCertificate(int id)
    {
        // The same AccessAdminPanel check as the other actions. A denied user gets the
        // access-denied view instead of the report redirect.
        if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessAdminPanel))
            return AccessDeniedView();

        // Url.Action builds the address of the Report controller's
        // ReportWarrantyMaintenanceCertificate action with id as a route value. The id is not
        // looked up here and is passed on as given.
        return Redirect(Url.Action("ReportWarrantyMaintenanceCertificate", "Report", new { id = id }));
    }
}
