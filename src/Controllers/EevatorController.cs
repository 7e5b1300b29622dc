/*
 * Serves two admin screens: the plugin settings form and a customer CSV upload. Each GET checks a
 * permission and renders a view from the plugin's folder. Each POST repeats the check, because a
 * form can be posted straight to the action without going through the GET. The settings POST loads
 * the stored EevatorSettings, copies the eight form fields onto it, saves, and redirects back to
 * the GET. The import POST turns away a missing or empty upload; otherwise it passes the file and
 * options to ICustomerImportService, then reports success.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Nop.Plugin.FenriNia.Eevator.Models;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Configuration;
using Nop.Services.Localization;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    /// <summary>
    /// The plugin's configure page (its configuration page URL is Admin/Eevator/Configure)
    /// </summary>
    public partial class EevatorController : BaseAdminController
    {
        #region Fields

        private readonly ICustomerImportService _customerImportService;
        private readonly ILocalizationService _localizationService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly ISettingService _settingService;

        #endregion

        #region Ctor

        public EevatorController(ICustomerImportService customerImportService,
            ILocalizationService localizationService,
            INotificationService notificationService,
            IPermissionService permissionService,
            ISettingService settingService)
        {
            _customerImportService = customerImportService;
            _localizationService = localizationService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _settingService = settingService;
        }

        #endregion

        #region Methods

        public virtual async Task<IActionResult> Configure()
        {
            // Only users with MANAGE_SETTINGS see the form; anyone else gets the access-denied
            // view instead.
            if (!await _permissionService.AuthorizeAsync(StandardPermission.Configuration.MANAGE_SETTINGS))
                return AccessDeniedView();

            // Neither this load nor the save in the POST passes a store id, so the page edits one
            // shared set of values, not per-store overrides.
            var settings = await _settingService.LoadSettingAsync<EevatorSettings>();
            var model = new ConfigurationModel
            {
                ShowCreateSupportRequestLink = settings.ShowCreateSupportRequestLink,
                PublicViewProductsRequestsSupport = settings.PublicViewProductsRequestsSupport,
                QuoteAutomaticNumbering = settings.QuoteAutomaticNumbering,
                QuoteStartNumber = settings.QuoteStartNumber,
                InstallContractAutomaticNumbering = settings.InstallContractAutomaticNumbering,
                InstallContractStartNumber = settings.InstallContractStartNumber,
                MaintenanceContractAutomaticNumbering = settings.MaintenanceContractAutomaticNumbering,
                MaintenanceContractStartNumber = settings.MaintenanceContractStartNumber
            };

            return View("~/Plugins/FenriNia.Eevator/Views/Admin/Eevator/Configure.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> Configure(ConfigurationModel model)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermission.Configuration.MANAGE_SETTINGS))
                return AccessDeniedView();

            // An invalid post re-renders the user's own entries with their validation messages,
            // and nothing is saved.
            if (!ModelState.IsValid)
                return View("~/Plugins/FenriNia.Eevator/Views/Admin/Eevator/Configure.cshtml", model);

            // The stored settings are loaded first and only the eight form fields are overwritten,
            // so any other EevatorSettings property is saved back with its stored value.
            var settings = await _settingService.LoadSettingAsync<EevatorSettings>();
            settings.ShowCreateSupportRequestLink = model.ShowCreateSupportRequestLink;
            settings.PublicViewProductsRequestsSupport = model.PublicViewProductsRequestsSupport;
            settings.QuoteAutomaticNumbering = model.QuoteAutomaticNumbering;
            settings.QuoteStartNumber = model.QuoteStartNumber;
            settings.InstallContractAutomaticNumbering = model.InstallContractAutomaticNumbering;
            settings.InstallContractStartNumber = model.InstallContractStartNumber;
            settings.MaintenanceContractAutomaticNumbering = model.MaintenanceContractAutomaticNumbering;
            settings.MaintenanceContractStartNumber = model.MaintenanceContractStartNumber;
            await _settingService.SaveSettingAsync(settings);

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Plugins.Saved"));

            // Redirecting after the save means a browser refresh repeats the GET instead of
            // posting the form again.
            return RedirectToAction("Configure");
        }

        public virtual async Task<IActionResult> ImportCustomers()
        {
            // Importing customers needs the customers create/edit/delete permission, not the
            // settings permission the Configure actions check.
            if (!await _permissionService.AuthorizeAsync(StandardPermission.Customers.CUSTOMERS_CREATE_EDIT_DELETE))
                return AccessDeniedView();

            return View("~/Plugins/FenriNia.Eevator/Views/Admin/Eevator/ImportCustomers.cshtml", new ImportSettingsModel());
        }

        [HttpPost]
        public virtual async Task<IActionResult> ImportCustomers(IFormFile importcsvfile, ImportSettingsModel model)
        {
            if (!await _permissionService.AuthorizeAsync(StandardPermission.Customers.CUSTOMERS_CREATE_EDIT_DELETE))
                return AccessDeniedView();

            // The file binds by the form field name importcsvfile, so it is null if the view's
            // input has another name. A zero-length upload is turned away the same way.
            if (importcsvfile == null || importcsvfile.Length == 0)
            {
                _notificationService.ErrorNotification(await _localizationService.GetResourceAsync("Admin.Common.UploadFile"));
                return RedirectToAction("ImportCustomers");
            }

            // The success notice only appears if the import returns without throwing; an exception
            // propagates and skips it.
            await _customerImportService.ImportCustomersAsync(importcsvfile, model);
            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ImportCustomers.Imported"));

            return RedirectToAction("ImportCustomers");
        }

        #endregion
    }
}
