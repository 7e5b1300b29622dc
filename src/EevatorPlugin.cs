/*
 * Registers the plugin with the host as a widget plugin and an admin-menu plugin. Widget zones map
 * to view component names. On install it seeds locale strings, permissions, settings, customer
 * roles, daily schedule tasks and message templates. On update it ensures technician roles and
 * strings according to the installed version string, and on uninstall it removes role permission
 * mappings, one template and the tasks. ManageSiteMapAsync finds the admin node with system name
 * "Eevator" and calls AddScreenNodesAsync to append permission-gated screen groups. It then
 * appends further entries under child nodes found by system name; most entries appear only when
 * the current customer passes a permission check.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Routing;
using Nop.Core;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Messages;
using Nop.Core.Domain.ScheduleTasks;
using Nop.Services.Configuration;
using Nop.Services.Customers;
using Nop.Services.Cms;
using Nop.Services.Messages;
using Nop.Services.Plugins;
using Nop.Services.ScheduleTasks;
using Nop.Services.Security;
using Nop.Services.Localization;
using Task = System.Threading.Tasks.Task;
using Nop.Web.Framework;
using Nop.Web.Framework.Menu;
using static Nop.Plugin.FenriNia.Eevator.Models.SerSupportConstError;
using Nop.Core.Domain.Security;
using Nop.Web.Framework.Infrastructure;
using Nop.Plugin.FenriNia.Eevator.Services;

namespace Nop.Plugin.FenriNia.Eevator
{
    /// <summary>
    /// Represents the plugin
    /// </summary>
    public partial class EevatorPlugin : BasePlugin, IWidgetPlugin, IAdminMenuPlugin
    {
        #region Fields

        private readonly ICustomerService _customerService;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Message template service, used by install to create templates by name and by uninstall
        /// to find and delete one template.
        /// </summary>
        private readonly IMessageTemplateService _MessageTemplate;
        private readonly IPermissionService _permissionService;
        /// <summary>
        /// Schedule task service; tasks are looked up by type, not by name, on both install and
        /// uninstall.
        /// </summary>
        private readonly IScheduleTaskService _scheduleTaskService;
        private readonly ISettingService _settingService;
        private readonly IWebHelper _webHelper;

        #endregion

        #region Ctor

        /// <summary>
        /// All dependencies arrive through the constructor and are only stored here; no database or
        /// localization work happens until a lifecycle or menu method is called.
        /// </summary>
        public EevatorPlugin(ICustomerService customerService,
            ILocalizationService localizationService,
            IMessageTemplateService messageTemplateService,
            IPermissionService permissionService,
            IScheduleTaskService scheduleTaskService,
            ISettingService settingService,
            IWebHelper webHelper)
        {
            _customerService = customerService;
            _localizationService = localizationService;
            _MessageTemplate = messageTemplateService;
            _permissionService = permissionService;
            _scheduleTaskService = scheduleTaskService;
            _settingService = settingService;
            _webHelper = webHelper;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether to hide this plugin on the widget list page in the admin area
        /// </summary>
        public bool HideInWidgetList => false;

        /// <summary>
        /// Gets the plugin priority
        /// </summary>
        public int Priority => 0;

        #endregion

        #region Utilities

        /// <summary>
        /// Gets widget zones where this widget should be rendered
        /// </summary>
        /// <returns>
        /// A task that represents the asynchronous operation
        /// The task result contains the widget zones
        /// </returns>
        public Task<IList<string>> GetWidgetZonesAsync()
        {
            // Seven zones are returned, and GetWidgetViewComponentName must have a branch for each
            // zone that needs its own component. HomepageBottom has no branch there, so it renders
            // the default public widget component. Nothing is awaited, so the list is wrapped in a
            // completed task.
            return Task.FromResult<IList<string>>(new List<string>
            {
                PublicWidgetZones.HomepageTop,
                PublicWidgetZones.HomepageBottom,
                AdminWidgetZones.AddressDetailsBottom,
                AdminWidgetZones.AddressViewDetailsTop,
                AdminWidgetZones.CustomerDetailsBlock,
                AdminWidgetZones.ProductDetailsBlock,
                AdminWidgetZones.CustomerRoleDetailsTop
            });
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets a configuration page URL
        /// </summary>
        public override string GetConfigurationPageUrl()
        {
            // The store location is joined directly to "Admin/Eevator/Configure" with no
            // separator, so it is expected to end with a slash. The Settings menu node built in
            // AddScreenNodesAsync targets the same Eevator Configure action.
            return $"{_webHelper.GetStoreLocation()}Admin/Eevator/Configure";
        }

        /// <summary>
        /// Gets a name of a view component for displaying widget
        /// </summary>
        /// <param name="widgetZone">Name of the widget zone</param>
        /// <returns>View component name</returns>
        public string GetWidgetViewComponentName(string widgetZone)
        {
            // Zones are compared in order and the first match returns. For example,
            // AdminWidgetZones.ProductDetailsBlock skips the first three tests and returns the
            // product admin component.
            if (widgetZone == PublicWidgetZones.HomepageTop)
                return EevatorDefaults.PUBLIC_SIGN_QUOTE_CONTRACT_PAY_INSTALMENT_VIEW_COMPONENT_NAME;
            // Both address zones share one component, so the same view serves the address edit
            // page and the address view page.
            if (widgetZone == AdminWidgetZones.AddressDetailsBottom || widgetZone == AdminWidgetZones.AddressViewDetailsTop)
                return EevatorDefaults.ADMIN_ADDRESS_ADD_LATITUDE_LOGITUDE_PICTURE_VIEW_COMPONENT_NAME;
            if (widgetZone == AdminWidgetZones.CustomerDetailsBlock)
                return EevatorDefaults.ADMIN_CUSTOMER_ADD_ID_EMPID_ISEMPLOYYE_MANAGERID_VIEW_COMPONENT_NAME;
            if (widgetZone == AdminWidgetZones.ProductDetailsBlock)
                return EevatorDefaults.ADMIN_WIDGET_PRODUCT_VIEW_COMPONENT_NAME;
            if (widgetZone == AdminWidgetZones.CustomerRoleDetailsTop)
                return EevatorDefaults.ADMIN_WIDGET_VIEW_COMPONENT_NAME;

            // Fallback for HomepageBottom and for any zone not matched above, including zones
            // added to GetWidgetZonesAsync without a branch here.
            return EevatorDefaults.PUBLIC_WIDGET_VIEW_COMPONENT_NAME;
        }

        /// <summary>
        /// Install plugin
        /// </summary>
        /// <returns>A task that represents the asynchronous operation</returns>
        public override async Task InstallAsync()
        {
            #region Install/Unistall plugin
            //locales
            await _localizationService.AddOrUpdateLocaleResourceAsync(new Dictionary<string, string>
            {
                //configuration
                ["Plugins.Widgets.Eevator.Fields.Enable"] = "Custom support job number fields",
                ["Plugins.Widgets.Eevator.Fields.Enable.Hint"] = "Check the box to enable special fields for the support job.",
                ["Plugins.Widgets.Eevator.Fields.ShowContractNo"] = "Show contract number",
                ["Plugins.Widgets.Eevator.Fields.ShowContractNo.Hint"] = "Check the box to show the contract number record on the job card.",
                ["Plugins.Widgets.Eevator.Fields.ShowElevToRetire"] = "Show Lift to Retire",
                ["Plugins.Widgets.Eevator.Fields.ShowElevToRetire.Hint"] = "Check the box to show the lift to retire record on the job card.",
                ["Plugins.Widgets.Eevator.Fields.ShowServicesAndPartsAdded"] = "Show Services & Parts Added",
                ["Plugins.Widgets.Eevator.Fields.ShowServicesAndPartsAdded.Hint"] = "Check the box to show the services and parts added record on the job card.",
                ["Plugins.Widgets.Eevator.LiftMaintenanceSeviceReport.PurchaseOrderNo"] = "Purchase Order Number",
                ["Plugins.Widgets.Eevator.LiftMaintenanceSeviceReport.ContractNo"] = "Contract number",
                ["Plugins.Widgets.Eevator.LiftMaintenanceSeviceReport.CustomerSiteNo"] = "Customer Site No",
                ["Plugins.Widgets.Eevator.Fields.ContractClosed"] = "Show Contract Closed",
                ["Plugins.Widgets.Eevator.Fields.ContractClosed.Hint"] = "if support call of a contracted customer results in a contract closed issue",
                ["Plugins.Widgets.Eevator.Fields.OutsideServicingHours"] = "Show Outside Servicing Hours",
                ["Plugins.Widgets.Eevator.Fields.OutsideServicingHours.Hint"] = "If the support call is due to calling outside servicing hours",
                ["Plugins.Widgets.Eevator.Fields.LateArrival"] = "Show Late Arrival",
                ["Plugins.Widgets.Eevator.Fields.LateArrival.Hint"] = "if support call results in Late Arrival",
                ["Plugins.Widgets.Eevator.Fields.UnableToSettle"] = "Show Unable to Settle",
                ["Plugins.Widgets.Eevator.Fields.UnableToSettle.Hint"] = "In many case, faults cannot be resolved during support calls. Usually, customers accept this as long as the team can easily find the cause of the fault and assist them in engaging third-party maintainers. Therefore, during these visits, we do not charge callout fees. When completing the call, engineers certify whether the fault is valid or invalid, assigning responsibility accordingly in the call report. Valid faults includes issues with automatic and manual doors, landing doors, safety equipment, electrical components, locking mechanism, levelling, traveling cables, hoist cables, compensation cables, and any parts replaced by engineers. Invalid faults are those that lift users can rectify themselves, such as pressing stop and switching the lift off, which should restore the lift to service.",
                ["Plugins.Widgets.Eevator.Fields.ServicesAndPartsAdded"] = "Need to notify administrator",
                ["Plugins.Widgets.Eevator.Fields.ServicesAndPartsAdded.Hint"] = "on Services & Parts added on the support job.",
                ["Plugins.Widgets.Eevator.Fields.ElevToRetire"] = "Need to notify administrator",
                ["Plugins.Widgets.Eevator.Fields.ElevToRetire.Hint"] = "on Lift to Retire on the support job."
            });

            //configure page
            await _localizationService.AddOrUpdateLocaleResourceAsync(new Dictionary<string, string>
            {
                ["Plugins.FenriNia.SettingsObject.ShowCreateSupportRequestLink"] = "Show the link to create a support call",
                ["Plugins.FenriNia.SettingsObject.PublicViewProductsRequestsSupport"] = "Product views before the support notice",
                ["Plugins.FenriNia.SettingsObject.QuoteAutomaticNumbering"] = "Number quotes automatically",
                ["Plugins.FenriNia.SettingsObject.QuoteStartNumber"] = "First quote number",
                ["Plugins.FenriNia.SettingsObject.InstallContractAutomaticNumbering"] = "Number installation contracts automatically",
                ["Plugins.FenriNia.SettingsObject.InstallContractStartNumber"] = "First installation contract number",
                ["Plugins.FenriNia.SettingsObject.MaintenanceContractAutomaticNumbering"] = "Number maintenance contracts automatically",
                ["Plugins.FenriNia.SettingsObject.MaintenanceContractStartNumber"] = "First maintenance contract number"
            });
            #endregion

            // Installs the plugin's permission records. The menu code later authorizes against
            // permissions from this provider (ManageGeneralEnteries, ManageQuotesContracts,
            // ManageMaintenance, ManageInstallations, ManagePurchaeses, ManageSupportRequests).
            await _permissionService.InstallPermissionsAsync(new SupportRequestsPermissionProvider());

            //settings
            await _settingService.SaveSettingAsync(new EevatorSettings());

            //roles of the groups that the plugin's e-mails and screens address
            foreach (var roleName in new[] { EevatorDefaults.OwnerRoleName, EevatorDefaults.MaintenanceRoleName, EevatorDefaults.InstallaionsRoleName,
                EevatorDefaults.InstallCustomersRoleName, EevatorDefaults.MaintenanceCustomersRoleName, EevatorDefaults.PurchaesesRoleName,
                EevatorDefaults.CustomerSupportRoleName, EevatorDefaults.SupportRoleName, EevatorDefaults.ContractsRoleName })
            {
                // A role is created only when no role with that system name exists, so running
                // install again adds no duplicates. A role that already exists is left exactly as
                // it was, even if it is not a system role. New roles get Name equal to SystemName
                // and are active system roles.
                if (await _customerService.GetCustomerRoleBySystemNameAsync(roleName) == null)
                    await _customerService.InsertCustomerRoleAsync(new CustomerRole { Name = roleName, SystemName = roleName, Active = true, IsSystemRole = true });
            }

            //schedule tasks
            foreach (var (taskName, taskType) in new[] {
                (EevatorDefaults.InformCustomerBeforeInstalmentDueDateTaskName, EevatorDefaults.InformCustomerBeforeInstalmentDueDateTaskType),
                (EevatorDefaults.InformCustomerBeforeMaintenanceInstalmentDueDateTaskName, EevatorDefaults.InformCustomerBeforeMaintenanceInstalmentDueDateTaskType),
                (EevatorDefaults.DeleteSupportRequestsTaskName, EevatorDefaults.DeleteSupportRequestsTaskType) })
            {
                // A task is looked up by type and inserted only if absent, so an existing task
                // keeps its old interval and enabled state. Seconds is 24 * 60 * 60 = 86400, so
                // each new task runs once a day, and LastEnabledUtc is stamped with the install
                // time.
                if (await _scheduleTaskService.GetTaskByTypeAsync(taskType) == null)
                    await _scheduleTaskService.InsertTaskAsync(new ScheduleTask { Name = taskName, Type = taskType, Seconds = 24 * 60 * 60, Enabled = true, LastEnabledUtc = DateTime.UtcNow });
            }

            //message templates
            var emailAccountId = (await _settingService.LoadSettingAsync<EmailAccountSettings>()).DefaultEmailAccountId;
            // Uses reflection over the public fields of EevatorDefaults. IsLiteral keeps only
            // const fields, so static readonly fields and properties are ignored. A const becomes
            // a template when its name contains "TEMPLATE" or starts with "SEND_NOTIFY". Adding
            // such a const is therefore enough for the next install to create its template.
            foreach (var field in typeof(EevatorDefaults).GetFields().Where(f => f.IsLiteral && (f.Name.Contains("TEMPLATE") || f.Name.StartsWith("SEND_NOTIFY"))))
            {
                // GetValue(null) works because const fields are static. The value is cast to
                // string and used as the template name, so every matching const must hold a
                // string.
                var templateName = (string)field.GetValue(null);
                // Inserts only when no template with this name exists. The subject is built from
                // the const's field name: a field named SEND_NOTIFY_NEW_JOB would give
                // "%Store.Name%. send notify new job". The body uses the %Customer.FullName% and
                // %Eevator.Message% tokens, and the template is bound to the default email account
                // read just above.
                if (!(await _MessageTemplate.GetMessageTemplatesByNameAsync(templateName)).Any())
                    await _MessageTemplate.InsertMessageTemplateAsync(new MessageTemplate
                    {
                        Name = templateName,
                        Subject = $"%Store.Name%. {field.Name.Replace('_', ' ').ToLowerInvariant()}",
                        Body = "<p>%Customer.FullName%,</p><p>%Eevator.Message%</p>",
                        IsActive = true,
                        EmailAccountId = emailAccountId
                    });
            }

            // The base install runs after all seeding, so it is reached only if every step above
            // completed without throwing.
            await base.InstallAsync();
        }

        /// <summary>
        /// Update plugin
        /// </summary>
        /// <param name="currentVersion">Current version</param>
        /// <param name="targetVersion">New version</param>
        public override async Task UpdateAsync(string currentVersion, string targetVersion)
        {
            // Version checks are exact string comparisons against the installed version, so
            // "2.71.2" matches but "2.71.20" does not. AddOrUpdate replaces values by key, so
            // rerunning this block only rewrites the same strings.
            if (currentVersion == "2.71.2")
            {
                #region Locales
                await _localizationService.AddOrUpdateLocaleResourceAsync(new Dictionary<string, string>
                {
                    //configuration
                    ["Plugins.Widgets.Eevator.Fields.Enable"] = "Custom support job number fields",
                    ["Plugins.Widgets.Eevator.Fields.Enable.Hint"] = "Check the box to enable special fields for the support job.",
                    ["Plugins.Widgets.Eevator.Fields.ShowContractNo"] = "Show contract number",
                    ["Plugins.Widgets.Eevator.Fields.ShowContractNo.Hint"] = "Check the box to show the contract number record on the job card.",
                    ["Plugins.Widgets.Eevator.Fields.ShowElevToRetire"] = "Show Lift to Retire",
                    ["Plugins.Widgets.Eevator.Fields.ShowElevToRetire.Hint"] = "Check the box to show the lift to retire record on the job card.",
                    ["Plugins.Widgets.Eevator.Fields.ShowServicesAndPartsAdded"] = "Show Services & Parts Added",
                    ["Plugins.Widgets.Eevator.Fields.ShowServicesAndPartsAdded.Hint"] = "Check the box to show the services and parts added record on the job card.",
                    ["Plugins.Widgets.Eevator.LiftMaintenanceSeviceReport.PurchaseOrderNo"] = "Purchase Order Number",
                    ["Plugins.Widgets.Eevator.LiftMaintenanceSeviceReport.ContractNo"] = "Contract number",
                    ["Plugins.Widgets.Eevator.LiftMaintenanceSeviceReport.CustomerSiteNo"] = "Customer Site No",
                    ["Plugins.Widgets.Eevator.Fields.ContractClosed"] = "Show Contract Closed",
                    ["Plugins.Widgets.Eevator.Fields.ContractClosed.Hint"] = "if support call of a contracted customer results in a contract closed issue",
                    ["Plugins.Widgets.Eevator.Fields.OutsideServicingHours"] = "Show Outside Servicing Hours",
                    ["Plugins.Widgets.Eevator.Fields.OutsideServicingHours.Hint"] = "If the support call is due to calling outside servicing hours",
                    ["Plugins.Widgets.Eevator.Fields.LateArrival"] = "Show Late Arrival",
                    ["Plugins.Widgets.Eevator.Fields.LateArrival.Hint"] = "if support call results in Late Arrival",
                    ["Plugins.Widgets.Eevator.Fields.UnableToSettle"] = "Show Unable to Settle",
                    ["Plugins.Widgets.Eevator.Fields.UnableToSettle.Hint"] = "In many case, faults cannot be resolved during support calls. Usually, customers accept this as long as the team can easily find the cause of the fault and assist them in engaging third-party maintainers. Therefore, during these visits, we do not charge callout fees. When completing the call, engineers certify whether the fault is valid or invalid, assigning responsibility accordingly in the call report. Valid faults includes issues with automatic and manual doors, landing doors, safety equipment, electrical components, locking mechanism, levelling, traveling cables, hoist cables, compensation cables, and any parts replaced by engineers. Invalid faults are those that lift users can rectify themselves, such as pressing stop and switching the lift off, which should restore the lift to service.",
                    ["Plugins.Widgets.Eevator.Fields.ServicesAndPartsAdded"] = "Need to notify administrator",
                    ["Plugins.Widgets.Eevator.Fields.ServicesAndPartsAdded.Hint"] = "on Services & Parts added on the support job.",
                    ["Plugins.Widgets.Eevator.Fields.ElevToRetire"] = "Need to notify administrator",
                    ["Plugins.Widgets.Eevator.Fields.ElevToRetire.Hint"] = "on Lift to Retire on the support job."
                });
                #endregion
            }

            // Installs at 2.70.4, 2.71, 2.71.1 or 2.71.2 get the four technician roles ensured.
            // The import service maps these roles, and uninstall strips their permission mappings.
            // Each role is created if missing; otherwise it is forced to be a system role and
            // saved.
            if (currentVersion == "2.70.4" || currentVersion == "2.71" || currentVersion == "2.71.1" || currentVersion == "2.71.2")
            {
                #region customer roles
                //roles
                CustomerRole serviceTecCustomerRole = await _customerService.GetCustomerRoleBySystemNameAsync(SERVICETEC_CUSTOMER_ROLE_NAME);

                // A missing role is created with the same defaults the customer import uses:
                // active, a system role, Name equal to SystemName, no shipping or tax perks, and
                // no purchase-linked product.
                if (serviceTecCustomerRole == null)
                {
                    serviceTecCustomerRole = new CustomerRole
                    {
                        Name = SERVICETEC_CUSTOMER_ROLE_NAME,
                        Active = true,
                        IsSystemRole = true,
                        SystemName = SERVICETEC_CUSTOMER_ROLE_NAME,
                        FreeShipping = false,
                        TaxExempt = false,
                        EnablePasswordLifetime = false,
                        OverrideTaxDisplayType = false,
                        PurchasedWithProductId = 0
                    };

                    // Inserting gives the role its Id; nothing later in this method reads that Id.
                    await _customerService.InsertCustomerRoleAsync(serviceTecCustomerRole);
                }
                else
                {
                    // An existing role keeps all its other settings, and only the system-role flag
                    // is raised before saving.
                    serviceTecCustomerRole.IsSystemRole = true;

                    await _customerService.UpdateCustomerRoleAsync(serviceTecCustomerRole);
                }

                // Same create-or-flag step for the erector role.
                CustomerRole erectorCustomerRole = await _customerService.GetCustomerRoleBySystemNameAsync(ERECTOR_CUSTOMER_ROLE_NAME);

                if (erectorCustomerRole == null)
                {
                    erectorCustomerRole = new CustomerRole
                    {
                        Name = ERECTOR_CUSTOMER_ROLE_NAME,
                        Active = true,
                        IsSystemRole = true,
                        SystemName = ERECTOR_CUSTOMER_ROLE_NAME,
                        FreeShipping = false,
                        TaxExempt = false,
                        EnablePasswordLifetime = false,
                        OverrideTaxDisplayType = false,
                        PurchasedWithProductId = 0
                    };

                    await _customerService.InsertCustomerRoleAsync(erectorCustomerRole);
                }
                else
                {
                    erectorCustomerRole.IsSystemRole = true;

                    await _customerService.UpdateCustomerRoleAsync(erectorCustomerRole);
                }

                // Same create-or-flag step for the parts technician role.
                CustomerRole partsTecRole = await _customerService.GetCustomerRoleBySystemNameAsync(PARTSTEC_CUSTOMER_ROLE_NAME);

                if (partsTecRole == null)
                {
                    partsTecRole = new CustomerRole
                    {
                        Name = PARTSTEC_CUSTOMER_ROLE_NAME,
                        Active = true,
                        IsSystemRole = true,
                        SystemName = PARTSTEC_CUSTOMER_ROLE_NAME,
                        FreeShipping = false,
                        TaxExempt = false,
                        EnablePasswordLifetime = false,
                        OverrideTaxDisplayType = false,
                        PurchasedWithProductId = 0
                    };

                    await _customerService.InsertCustomerRoleAsync(partsTecRole);
                }
                else
                {
                    partsTecRole.IsSystemRole = true;

                    await _customerService.UpdateCustomerRoleAsync(partsTecRole);
                }

                // Same create-or-flag step for the loader role.
                CustomerRole loaderTecRole = await _customerService.GetCustomerRoleBySystemNameAsync(LOADER_CUSTOMER_ROLE_NAME);

                if (loaderTecRole == null)
                {
                    loaderTecRole = new CustomerRole
                    {
                        Name = LOADER_CUSTOMER_ROLE_NAME,
                        Active = true,
                        IsSystemRole = true,
                        SystemName = LOADER_CUSTOMER_ROLE_NAME,
                        FreeShipping = false,
                        TaxExempt = false,
                        EnablePasswordLifetime = false,
                        OverrideTaxDisplayType = false,
                        PurchasedWithProductId = 0
                    };

                    await _customerService.InsertCustomerRoleAsync(loaderTecRole);
                }
                else
                {
                    loaderTecRole.IsSystemRole = true;

                    await _customerService.UpdateCustomerRoleAsync(loaderTecRole);
                }
                #endregion

                if (currentVersion == "2.70.4" || currentVersion == "2.71" || currentVersion == "2.71.1" || currentVersion == "2.71.2")
                {
                    // Only 2.71.1 and 2.71.2 receive the settings page labels, including the
                    // external integration and its server URL, client id and client secret labels.
                    if (currentVersion == "2.71.1" || currentVersion == "2.71.2")
                    {
                        #region Locales
                        await _localizationService.AddOrUpdateLocaleResourceAsync(new Dictionary<string, string>
                        {
                            ["Plugins.FenriNia.SettingsObject.ShowCreateSupportRequestLink"] = "Show the link to create a support call",
                            ["Plugins.FenriNia.SettingsObject.ShowCreateSupportRequestLink.Hint"] = "Show the link to create a support call",
                            ["Plugins.FenriNia.SettingsObject.Zoho"] = "Integration with ZOHO",
                            ["Plugins.FenriNia.SettingsObject.ServerAuthUrl"] = "Server Auth URL",
                            ["Plugins.FenriNia.SettingsObject.ClientId"] = "Client ID",
                            ["Plugins.FenriNia.SettingsObject.ClientSecret"] = "Client secret"
                        });
                        #endregion
                    }

                    // Only an install at exactly 2.71.2 reaches this block; AddOrUpdate by key
                    // leaves one value per resource name.
                    if (currentVersion == "2.71.2")
                    {
                        #region Locales
                        await _localizationService.AddOrUpdateLocaleResourceAsync(new Dictionary<string, string>
                        {
                            //configuration
                            ["Plugins.Widgets.Eevator.Fields.Enable"] = "Custom support job number fields",
                            ["Plugins.Widgets.Eevator.Fields.Enable.Hint"] = "Check the box to enable special fields for the support job.",
                            ["Plugins.Widgets.Eevator.Fields.ShowContractNo"] = "Show contract number",
                            ["Plugins.Widgets.Eevator.Fields.ShowContractNo.Hint"] = "Check the box to show the contract number record on the job card.",
                            ["Plugins.Widgets.Eevator.Fields.ShowElevToRetire"] = "Show Lift to Retire",
                            ["Plugins.Widgets.Eevator.Fields.ShowElevToRetire.Hint"] = "Check the box to show the lift to retire record on the job card.",
                            ["Plugins.Widgets.Eevator.Fields.ShowServicesAndPartsAdded"] = "Show Services & Parts Added",
                            ["Plugins.Widgets.Eevator.Fields.ShowServicesAndPartsAdded.Hint"] = "Check the box to show the services and parts added record on the job card.",
                            ["Plugins.Widgets.Eevator.LiftMaintenanceSeviceReport.PurchaseOrderNo"] = "Purchase Order Number",
                            ["Plugins.Widgets.Eevator.LiftMaintenanceSeviceReport.ContractNo"] = "Contract number",
                            ["Plugins.Widgets.Eevator.LiftMaintenanceSeviceReport.CustomerSiteNo"] = "Customer Site No",
                            ["Plugins.Widgets.Eevator.Fields.ContractClosed"] = "Show Contract Closed",
                            ["Plugins.Widgets.Eevator.Fields.ContractClosed.Hint"] = "if support call of a contracted customer results in a contract closed issue",
                            ["Plugins.Widgets.Eevator.Fields.OutsideServicingHours"] = "Show Outside Servicing Hours",
                            ["Plugins.Widgets.Eevator.Fields.OutsideServicingHours.Hint"] = "If the support call is due to calling outside servicing hours",
                            ["Plugins.Widgets.Eevator.Fields.LateArrival"] = "Show Late Arrival",
                            ["Plugins.Widgets.Eevator.Fields.LateArrival.Hint"] = "if support call results in Late Arrival",
                            ["Plugins.Widgets.Eevator.Fields.UnableToSettle"] = "Show Unable to Settle",
                            ["Plugins.Widgets.Eevator.Fields.UnableToSettle.Hint"] = "In many case, faults cannot be resolved during support calls. Usually, customers accept this as long as the team can easily find the cause of the fault and assist them in engaging third-party maintainers. Therefore, during these visits, we do not charge callout fees. When completing the call, engineers certify whether the fault is valid or invalid, assigning responsibility accordingly in the call report. Valid faults includes issues with automatic and manual doors, landing doors, safety equipment, electrical components, locking mechanism, levelling, traveling cables, hoist cables, compensation cables, and any parts replaced by engineers. Invalid faults are those that lift users can rectify themselves, such as pressing stop and switching the lift off, which should restore the lift to service.",
                            ["Plugins.Widgets.Eevator.Fields.ServicesAndPartsAdded"] = "Need to notify administrator",
                            ["Plugins.Widgets.Eevator.Fields.ServicesAndPartsAdded.Hint"] = "on Services & Parts added on the support job.",
                            ["Plugins.Widgets.Eevator.Fields.ElevToRetire"] = "Need to notify administrator",
                            ["Plugins.Widgets.Eevator.Fields.ElevToRetire.Hint"] = "on Lift to Retire on the support job."
                        });
                        #endregion
                    }
                }
            }

            // The base update runs last, so an exception in any role or locale step above stops it
            // from running.
            await base.UpdateAsync(currentVersion, targetVersion);
        }

        /// <summary>
        /// Uninstall the plugin
        /// </summary>
        public override async Task UninstallAsync()
        {
            //locales
            await _localizationService.DeleteLocaleResourcesAsync("Plugins.Widgets.Eevator");

            //Permissions
            var permissionRecords = await _permissionService.GetAllPermissionRecordsAsync();
            // Walks every permission record in the store, not only the plugin's own records. For
            // each record it removes any mapping to the four technician roles. Example: a record
            // mapped to Administrators and to the service technician role keeps the Administrators
            // mapping and loses only the technician one.
            foreach (var pr in permissionRecords)
            {
                // Loads the role mappings of one permission record at a time, so the cost grows
                // with records times mappings.
                var mappings = await _permissionService.GetMappingByPermissionRecordIdAsync(pr.Id);
                foreach (var mapping in mappings)
                {
                    // A mapping can point to a role id that no longer resolves, so the null check
                    // guards the system name test below.
                    var role = await _customerService.GetCustomerRoleByIdAsync(mapping.CustomerRoleId);
                    if (role != null && (role.SystemName == SERVICETEC_CUSTOMER_ROLE_NAME || role.SystemName == ERECTOR_CUSTOMER_ROLE_NAME || role.SystemName == PARTSTEC_CUSTOMER_ROLE_NAME || role.SystemName == LOADER_CUSTOMER_ROLE_NAME))
                        await _permissionService.DeletePermissionRecordCustomerRoleMappingAsync(pr.Id, role.Id);
                }
            }

            // email
            IList<MessageTemplate> emailList = await _MessageTemplate.GetAllMessageTemplatesAsync();
            // Every template name is compared, and only the template named
            // USER_CREATED_IN_BACK_OFFICE in the nested class is deleted.
            foreach (var email in emailList)
            {
                if (email.Name == EevatorMessageTemplateSystemNames.USER_CREATED_IN_BACK_OFFICE)
                    await _MessageTemplate.DeleteMessageTemplateAsync(email);
            }

            //Task
            foreach (var taskType in new[] { EevatorDefaults.DeleteSupportRequestsTaskType, EevatorDefaults.InformCustomerBeforeInstalmentDueDateTaskType, EevatorDefaults.InformCustomerBeforeMaintenanceInstalmentDueDateTaskType })
            {
                // The same three task types that install created are looked up by type; absent
                // tasks are skipped, so uninstall does not fail after a partial install.
                ScheduleTask lockoutTask = await _scheduleTaskService.GetTaskByTypeAsync(taskType);
                if (lockoutTask != null)
                    await _scheduleTaskService.DeleteTaskAsync(lockoutTask);
            }

            // The base uninstall runs after the plugin's own cleanup has finished.
            await base.UninstallAsync();
        }
        #endregion

        #region Nested class

        /// <summary>
        /// Represents plugin constants
        /// </summary>
        private class EevatorMessageTemplateSystemNames
        {
            /// <summary>
            /// Gets the api authentication email template system name
            /// </summary>
            public static string USER_CREATED_IN_BACK_OFFICE => "User.CreatedInBackOffice.TemporaryPasswordMessage";
        }
        #endregion
        /// <summary>
        /// Adds a node under the plugin's root node for each screen of the plugin, grouped, where the
        /// current customer holds the group's permission
        /// </summary>
        /// <param name="tableGrid">The plugin's root node</param>
        protected virtual async Task AddScreenNodesAsync(SiteMapNode tableGrid)
        {
            // Each tuple holds a group's system name, the one permission guarding the whole group,
            // and its screens as (system name, controller) pairs. Each screen becomes a link to
            // its controller's List action. Titles come from "Plugins.FenriNia.Eevator.Menu." plus
            // the system name, so every group and screen name needs a locale resource under that
            // key. The array order is the menu order. The material request screen appends ".list"
            // to the group's name so that child and group system names differ.
            var groups = new (string SystemName, PermissionRecord Permission, (string SystemName, string Controller)[] Screens)[]
            {
                (EevatorDefaults.INITIAL_DATA_MENUITEM, SupportRequestsPermissionProvider.ManageGeneralEnteries, new[]
                {
                    (EevatorDefaults.INITIAL_DATA_CORPORATION_MENUITEM, "ElevCorporation"), (EevatorDefaults.INITIAL_DATA_BANK_MENUITEM, "ElevBank"),
                    (EevatorDefaults.INITIAL_DATA_MACHINEPOSISION_MENUITEM, "ElevMachinePosition"), (EevatorDefaults.INITIAL_DATA_MACHINEROOM_SITE_MENUITEM, "ElevMachineRoomSite"),
                    (EevatorDefaults.INITIAL_DATA_OPERATION_DEVICE_SITE_MENUITEM, "ElevOperationDevice"), (EevatorDefaults.INITIAL_DATA_OPERATION_METHOD_MENUITEM, "ElevOperationMethod"),
                    (EevatorDefaults.INITIAL_DATA_BUILD_TYPE_MENUITEM, "ElevBuildType"), (EevatorDefaults.INITIAL_DATA_MACHINE_TYPE_MENUITEM, "ElevMachineType"),
                    (EevatorDefaults.INITIAL_DATA_DOOR_TYPE_MENUITEM, "ElevDoorType"), (EevatorDefaults.INITIAL_DATA_ELEV_TYPE_MENUITEM, "ElevType"),
                    (EevatorDefaults.INITIAL_DATA_STOP_REASON_MENUITEM, "ElevStopReson"), (EevatorDefaults.INITIAL_DATA_FINISHING_MENUITEM, "ElevFinishing"),
                    (EevatorDefaults.INITIAL_ELEVSTAGETYPE_MENUITEM, "ElevStageType"), (EevatorDefaults.INITIAL_ELEVSTAGESTOPTYPE_MENUITEM, "ElevStopType")
                }),
                (EevatorDefaults.CONTRACT_ARTICLES_GROUP_MENUITEM, SupportRequestsPermissionProvider.ManageGeneralEnteries, new[]
                {
                    (EevatorDefaults.CONTRACT_ARTICLE_ELEVARTINTRODUCTION_MENUITEM, "ElevArtIntroDuction"), (EevatorDefaults.CONTRACT_ARTICLE_ELEVARTPURPOSEOFCONTRACT_MENUITEM, "ElevArtPurposeOfContract"),
                    (EevatorDefaults.CONTRACT_ARTICLE_ELEVARTOPENING_MENUITEM, "ElevArtOpening"), (EevatorDefaults.CONTRACT_ARTICLE_ELEVARTSUPPLY_MENUITEM, "ElevArtSupply"),
                    (EevatorDefaults.CONTRACT_ARTICLE_ELEVARTINSTALL_MENUITEM, "ElevArtInstall"), (EevatorDefaults.CONTRACT_ARTICLE_ELEVARTPREPARATIONWORK_MENUITEM, "ElevArtPreparationWork"),
                    (EevatorDefaults.CONTRACT_ARTICLE_ELEVARTWARRENTY_MENUITEM, "ElevArtWarrenty"), (EevatorDefaults.CONTRACT_ARTICLE_ELEVARTMAINTENANCE_MENUITEM, "ElevArtMaintenance"),
                    (EevatorDefaults.CONTRACT_ARTICLE_ELEVARTGENERALCONDITION_MENUITEM, "ElevArtGeneralCondition"), (EevatorDefaults.CONTRACT_ARTICLE_ELEVARTCONTRACTCOPY_MENUITEM, "ElevArtContractCopy")
                }),
                (EevatorDefaults.ELEVATOR_MENUITEM, SupportRequestsPermissionProvider.ManageGeneralEnteries, new[]
                {
                    (EevatorDefaults.INITIAL_ELEVGENELEVATOR_MENUITEM, "ElevGenElevator"), (EevatorDefaults.INITIAL_ELEVGENCABIN_MENUITEM, "ElevGenCabin"),
                    (EevatorDefaults.INITIAL_ELEVGENEMERGENCYSECURITY_MENUITEM, "ElevGenEmergencySecurity"), (EevatorDefaults.INITIAL_ELEVGENEXTERNALDOOR_MENUITEM, "ElevGenExternalDoor"),
                    (EevatorDefaults.INITIAL_ELEVGENEXTERNALPLATE_MENUITEM, "ElevGenExternalPlate"), (EevatorDefaults.INITIAL_ELEVGENGUIDSANDHOOK_MENUITEM, "ElevGenGuidsAndHook"),
                    (EevatorDefaults.INITIAL_ELEVGENINTERNALPLATE_MENUITEM, "ElevGenInternalPlate")
                }),
                (EevatorDefaults.MANAGE_QUOTES_CONTRACTS_DEPARTMENT, SupportRequestsPermissionProvider.ManageQuotesContracts, new[]
                {
                    (EevatorDefaults.QUOTES_MENUITEM, "ElevQuote"), (EevatorDefaults.INITIAL_ELEVCONTRACT_MENUITEM, "ElevContract"),
                    (EevatorDefaults.INITIAL_ELEVARTCONTRACTVALUE_MENUITEM, "ElevArtContractValue"), (EevatorDefaults.INITIAL_ELEVCONTRACTEXTENSION_MENUITEM, "ElevContractExtension"),
                    (EevatorDefaults.INITIAL_ELEVCONTRACTEXTENSIONVALUE_MENUITEM, "ElevContractExtensionValue")
                }),
                (EevatorDefaults.ELEVMAINTENANCE_CONTRACT_MENUITEM_GROUP, SupportRequestsPermissionProvider.ManageMaintenance, new[]
                {
                    (EevatorDefaults.INITIAL_ELEVMAINTENANCECARD_MENUITEM, "ElevMaintenanceCard"), (EevatorDefaults.ELEVMAINTENANCE_CONTRACT_MENUITEM, "ElevMaintenanceContract"),
                    (EevatorDefaults.ELEVMAINTENANCE_CONTRACT_VALUE_MENUITEM, "ElevMaintenanceContractValue"), (EevatorDefaults.WARRANTYMAINTENANCECERTIFICATE_CONTRACT_MENUITEM, "ElevWarrantyMaintenanceCertificate"),
                    (EevatorDefaults.INITIAL_ELEVCHANGEDPARTSASSAY_MENUITEM, "ElevChangedPartsAssay"), (EevatorDefaults.INITIAL_ELEVCHANGEDPARTSASSAYNOTE_MENUITEM, "ElevChangedPartsAssayNote"),
                    (EevatorDefaults.INITIAL_ELEVSTATUSREPORT_MENUITEM, "ElevStatusReport"), (EevatorDefaults.INITIAL_ELEVDISMISSALNOTICE_MENUITEM, "ElevDismissalNotice")
                }),
                (EevatorDefaults.ELEVATOR_BUILD_MENUITEM, SupportRequestsPermissionProvider.ManageInstallations, new[]
                {
                    (EevatorDefaults.INITIAL_ELEVSTAGE_MENUITEM, "ElevStage"), (EevatorDefaults.INITIAL_ELEVSTAGESTOP_MENUITEM, "ElevStageStop"),
                    (EevatorDefaults.INITIAL_ELEVSTAGERESUME_MENUITEM, "ElevStageResume"), (EevatorDefaults.INITIAL_ELEVSTAGEMATERIALSREQUISITION_MENUITEM, "ElevStageMaterialsRequisition"),
                    (EevatorDefaults.INITIAL_ELEVRECEIPTREPORT_MENUITEM, "ElevReceiptReport"), (EevatorDefaults.INITIAL_ELEVADDITIONALWORK_MENUITEM, "ElevAdditionalWork")
                }),
                (EevatorDefaults.INITIAL_ELEVMATERIALREQUEST_MENUITEM, SupportRequestsPermissionProvider.ManagePurchaeses, new[]
                {
                    (EevatorDefaults.INITIAL_ELEVMATERIALREQUEST_MENUITEM + ".list", "ElevMaterialRequest")
                })
            };

            // Deconstructs each group tuple; groups are processed, and so appended, in array
            // order.
            foreach (var (systemName, permission, screens) in groups)
            {
                // The permission is checked once per group, so all screens in a group share its
                // permission. An unauthorized customer loses the whole group, with no per-screen
                // filtering.
                if (!await _permissionService.AuthorizeAsync(permission))
                    continue;

                // The group node has no controller or action and only holds children. Its title
                // key is built the same way as the screens' keys, for example
                // "Plugins.FenriNia.Eevator.Menu." followed by INITIAL_DATA_MENUITEM's value.
                var group = new SiteMapNode { SystemName = systemName, Title = await _localizationService.GetResourceAsync($"Plugins.FenriNia.Eevator.Menu.{systemName}"), IconClass = "far fa-dot-circle", Visible = true };
                // Each screen gets the admin area route value so that the link resolves to the
                // admin area controller of that name.
                foreach (var (screenSystemName, controller) in screens)
                    group.ChildNodes.Add(new SiteMapNode
                    {
                        SystemName = screenSystemName,
                        Title = await _localizationService.GetResourceAsync($"Plugins.FenriNia.Eevator.Menu.{screenSystemName}"),
                        ControllerName = controller,
                        ActionName = "List",
                        IconClass = "far fa-circle",
                        Visible = true,
                        RouteValues = new RouteValueDictionary() { { "area", AreaNames.ADMIN } }
                    });
                // The group is appended after its children are filled, at the end of the Eevator
                // node's existing children.
                tableGrid.ChildNodes.Add(group);
            }

            // The settings group depends on the standard settings permission, not on a plugin
            // permission, and is appended after all screen groups.
            if (await _permissionService.AuthorizeAsync(StandardPermission.Configuration.MANAGE_SETTINGS))
            {
                var settings = new SiteMapNode { SystemName = EevatorDefaults.SETTINGS_MENUITEM, Title = await _localizationService.GetResourceAsync($"Plugins.FenriNia.Eevator.Menu.{EevatorDefaults.SETTINGS_MENUITEM}"), IconClass = "fas fa-cogs", Visible = true };
                // Its title uses the platform's own "Admin.Configuration.Settings" resource rather
                // than the plugin's menu key pattern. It targets the same Eevator Configure action
                // as GetConfigurationPageUrl.
                settings.ChildNodes.Add(new SiteMapNode { SystemName = EevatorDefaults.SETTINGS_CONFIGURATION_MENUITEM, Title = await _localizationService.GetResourceAsync("Admin.Configuration.Settings"), ControllerName = "Eevator", ActionName = "Configure", Visible = true, RouteValues = new RouteValueDictionary() { { "area", AreaNames.ADMIN } } });
                // Links to the ImportCustomers action of the Eevator admin controller, titled from
                // "Plugins.FenriNia.Eevator.ImportCustomers".
                settings.ChildNodes.Add(new SiteMapNode { SystemName = EevatorDefaults.ImportCustomersAdminMenuItemSystemName, Title = await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ImportCustomers"), ControllerName = "Eevator", ActionName = "ImportCustomers", Visible = true, RouteValues = new RouteValueDictionary() { { "area", AreaNames.ADMIN } } });
                tableGrid.ChildNodes.Add(settings);
            }
        }

        /// <summary>
        /// Manage site map
        /// </summary>
        /// <param name="rootNode">Root node</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public async Task ManageSiteMapAsync(SiteMapNode rootNode)
        {
            // Only direct children of the root are searched. The null-conditional turns a null
            // child list into a null result, and then the method adds nothing at all.
            SiteMapNode tableGrid = rootNode.ChildNodes?.FirstOrDefault(menu => menu.SystemName == "Eevator");

            // Every addition below depends on this node already being in the root's children
            // before the call.
            if (tableGrid != null)
            {
                // Screen groups are added first. The later lookups search the same child list, but
                // FirstOrDefault returns the earliest match, so nodes that already existed win
                // over newly appended groups with the same system name.
                await AddScreenNodesAsync(tableGrid);

                // System Settings
                if (await _permissionService.AuthorizeAsync(StandardPermission.Configuration.MANAGE_SETTINGS))
                {
                    // The pattern match binds ss only when a "System Settings" child exists. Its
                    // three entries also need the settings permission checked just above.
                    if (tableGrid.ChildNodes?.FirstOrDefault(menu => menu.SystemName == "System Settings") is SiteMapNode ss)
                    {
                        // The travel cost list is added when ManageGeneralEnteries passes as well
                        // as the settings permission.
                        if (await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                        {
                            SiteMapNode travelCost = new()
                            {
                                SystemName = "Admin.TravelCost",
                                Title = await _localizationService.GetResourceAsync("Admin.TravelCost"),
                                ControllerName = "TravelCost",
                                ActionName = "List",
                                IconClass = "far fa-dot-circle",
                                Visible = true,
                                RouteValues = new RouteValueDictionary() { { "area", AreaNames.ADMIN } }
                            };

                            // Appended first, so travel cost precedes form constraints and closure
                            // types under System Settings.
                            ss.ChildNodes.Add(travelCost);
                        }

                        // The permission is asked again for the form constraint entries, each
                        // block querying the permission service on its own.
                        if (await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                        {
                            // Targets the FormConstraint List action; the node also serves as the
                            // parent of the restrictions entry.
                            SiteMapNode formConstraint = new()
                            {
                                SystemName = "Admin.FormConstraint",
                                Title = await _localizationService.GetResourceAsync("Admin.FormConstraint"),
                                ControllerName = "FormConstraint",
                                ActionName = "List",
                                IconClass = "far fa-dot-circle",
                                Visible = true,
                                RouteValues = new RouteValueDictionary() { { "area", AreaNames.ADMIN } }
                            };

                            // Added to System Settings before its child is attached; the child is
                            // added to the same object, so it still appears under this node.
                            ss.ChildNodes.Add(formConstraint);

                            // Reuses the FormConstraint controller with the Restrictions action
                            // instead of List, which gives a third-level entry.
                            SiteMapNode restrictions = new()
                            {
                                SystemName = "Admin.of.Restrictions",
                                Title = await _localizationService.GetResourceAsync("Admin.of.Restrictions"),
                                ControllerName = "FormConstraint",
                                ActionName = "Restrictions",
                                IconClass = "far fa-circle",
                                Visible = true,
                                RouteValues = new RouteValueDictionary() { { "area", AreaNames.ADMIN } }
                            };

                            // Nested one level deeper than the other System Settings entries.
                            formConstraint.ChildNodes.Add(restrictions);
                        }

                        // Closure types are gated by the same permission as the two entries before
                        // them.
                        if (await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                        {
                            SiteMapNode typeOfClosure = new()
                            {
                                SystemName = "Admin.TypesOfClosure",
                                Title = await _localizationService.GetResourceAsync("Admin.TypesOfClosure"),
                                ControllerName = null,
                                ActionName = "Typesofclosure",
                                IconClass = "far fa-dot-circle",
                                Visible = true,
                                RouteValues = new RouteValueDictionary() { { "area", AreaNames.ADMIN } }
                            };

                            // Appended last among the System Settings entries.
                            ss.ChildNodes.Add(typeOfClosure);
                        }
                    }
                }

                //Customers
                if (tableGrid.ChildNodes?.FirstOrDefault(menu => menu.SystemName == "Customers") is SiteMapNode customers)
                {
                    //Support Job
                    if (customers.ChildNodes?.FirstOrDefault(menu => menu.SystemName == "Support") is SiteMapNode support)
                    {
                        #region Eevator Buildings
                        // Each of the five Support entries checks ManageSupportRequests on its
                        // own, and the order of the blocks is their order in the menu. They exist
                        // only when "Support" is a child of "Customers".
                        if (await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageSupportRequests))
                        {
                            // Building list, routed to the EevatorBuilding controller's List
                            // action.
                            SiteMapNode building = new()
                            {
                                SystemName = "Eevator Building",
                                Title = await _localizationService.GetResourceAsync("Admin.Eevator.Building"),
                                ControllerName = "EevatorBuilding",
                                ActionName = "List",
                                IconClass = "far fa-building",
                                Visible = true,
                                RouteValues = new RouteValueDictionary() { { "area", AreaNames.ADMIN } }
                            };

                            support.ChildNodes.Add(building);
                        }
                        #endregion

                        #region Services
                        if (await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageSupportRequests))
                        {
                            // Services list; its title comes from "Admin.Services".
                            SiteMapNode services = new()
                            {
                                SystemName = "Eevator Services",
                                Title = await _localizationService.GetResourceAsync("Admin.Services"),
                                ControllerName = "Services",
                                ActionName = "List",
                                IconClass = "fas fa-concierge-bell",
                                Visible = true,
                                RouteValues = new RouteValueDictionary() { { "area", AreaNames.ADMIN } }
                            };

                            support.ChildNodes.Add(services);
                        }

                        if (await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageSupportRequests))
                        {
                            // Service options list, placed right after services.
                            SiteMapNode serviceOptions = new()
                            {
                                SystemName = "Eevator Service Options",
                                Title = await _localizationService.GetResourceAsync("Admin.Option.Services"),
                                ControllerName = "ServiceOptions",
                                ActionName = "List",
                                IconClass = "fas fa-sun",
                                Visible = true,
                                RouteValues = new RouteValueDictionary() { { "area", AreaNames.ADMIN } }
                            };

                            support.ChildNodes.Add(serviceOptions);
                        }
                        #endregion

                        #region Lift
                        if (await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageSupportRequests))
                        {
                            // Lift list; the lift category and lift type entries follow in that
                            // order.
                            SiteMapNode lift = new()
                            {
                                SystemName = "Eevator Lift",
                                Title = await _localizationService.GetResourceAsync("Admin.Lift"),
                                ControllerName = "Lift",
                                ActionName = "List",
                                IconClass = "fas fa-dice",
                                Visible = true,
                                RouteValues = new RouteValueDictionary() { { "area", AreaNames.ADMIN } }
                            };

                            support.ChildNodes.Add(lift);
                        }

                        if (await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageSupportRequests))
                        {
                            // Lift category list, titled from "Admin.LiftCategory".
                            SiteMapNode liftCategory = new()
                            {
                                SystemName = "Eevator Lift Category",
                                Title = await _localizationService.GetResourceAsync("Admin.LiftCategory"),
                                ControllerName = "LiftCategory",
                                ActionName = "List",
                                IconClass = "fas fa-th",
                                Visible = true,
                                RouteValues = new RouteValueDictionary() { { "area", AreaNames.ADMIN } }
                            };

                            support.ChildNodes.Add(liftCategory);
                        }

                        if (await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageSupportRequests))
                        {
                            // Lift type list, routed to the LiftType controller.
                            SiteMapNode lifttype = new()
                            {
                                SystemName = "Eevator Life Type",
                                Title = await _localizationService.GetResourceAsync("Admin.LifType"),
                                ControllerName = "LiftType",
                                ActionName = "List",
                                IconClass = "fas fa-th-list",
                                Visible = true,
                                RouteValues = new RouteValueDictionary() { { "area", AreaNames.ADMIN } }
                            };

                            support.ChildNodes.Add(lifttype);
                        }
                        #endregion

                        #region Status types
                        if (await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageSupportRequests))
                        {
                            // Status type list, the last entry added under Support.
                            SiteMapNode statusType = new()
                            {
                                SystemName = "Eevator Life Type",
                                Title = await _localizationService.GetResourceAsync("Admin.StatusType"),
                                ControllerName = "StatusType",
                                ActionName = "List",
                                IconClass = "fas fa-thermometer-half",
                                Visible = true,
                                RouteValues = new RouteValueDictionary() { { "area", AreaNames.ADMIN } }
                            };

                            support.ChildNodes.Add(statusType);
                        }
                        #endregion
                    }

                    //Contracts
                    if (customers.ChildNodes?.FirstOrDefault(menu => menu.SystemName == "Contracts") is SiteMapNode contracts)
                    {
                        // The contract type list under Contracts needs the plugin's
                        // ManageQuotesContracts permission.
                        if (await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                        {
                            SiteMapNode typeContract = new()
                            {
                                SystemName = "Eevator Type Contract",
                                Title = await _localizationService.GetResourceAsync("Admin.Type.Contract"),
                                ControllerName = "TypeContract",
                                ActionName = "List",
                                IconClass = "far fa-dot-circle",
                                Visible = true,
                                RouteValues = new RouteValueDictionary() { { "area", AreaNames.ADMIN } }
                            };

                            contracts.ChildNodes.Add(typeContract);
                        }

                        // The statement template entry depends on the platform's
                        // newsletter-subscribers view permission, not on a plugin permission.
                        if (await _permissionService.AuthorizeAsync(StandardPermission.Customers.NEWSLETTER_SUBSCRIBERS_VIEW))
                        {
                            SiteMapNode statementTemplate = new()
                            {
                                SystemName = "Eevator Statement Template",
                                Title = await _localizationService.GetResourceAsync("Admin.StatementTemplate"),
                                ControllerName = "StatementTemplate",
                                ActionName = "List",
                                IconClass = "fas fa-file-invoice",
                                Visible = true,
                                RouteValues = new RouteValueDictionary() { { "area", AreaNames.ADMIN } }
                            };

                            contracts.ChildNodes.Add(statementTemplate);
                        }
                    }

                    //Time-Off
                    if (tableGrid.ChildNodes?.FirstOrDefault(menu => menu.SystemName == "Time-Off Management") is SiteMapNode timeOff)
                    {
                        // Although it searches the Eevator node and not Customers, this block sits
                        // inside the Customers branch, so it runs only when a "Customers" child
                        // exists. No permission is checked for it.
                        timeOff.ChildNodes.Add(new()
                        {
                            SystemName = "Admin.TimeOffEmployesManagement",
                            Title = await _localizationService.GetResourceAsync("Admin.TimeOffEmployesManagement"),
                            ControllerName = "EmployeeCalendar",
                            ActionName = "List",
                            IconClass = "fas fa-calendar-alt",
                            Visible = true,
                            RouteValues = new RouteValueDictionary() { { "area", AreaNames.ADMIN } }
                        });
                    }

                    //Sales
                    if (tableGrid.ChildNodes?.FirstOrDefault(menu => menu.SystemName == "Sales") is SiteMapNode sales)
                    {
                        //Quote Management
                        if (sales.ChildNodes?.FirstOrDefault(menu => menu.SystemName == "Quote Management") is SiteMapNode quoteManagement)
                        {
                            // The quotes list under Sales, then Quote Management, is added without
                            // a permission check; it needs both nodes to exist.
                            quoteManagement.ChildNodes.Add(new()
                            {
                                SystemName = "Admin.Quotes",
                                Title = await _localizationService.GetResourceAsync("Admin.Quotes"),
                                ControllerName = "Quote",
                                ActionName = "List",
                                IconClass = "far fa-dot-circle",
                                Visible = true,
                                RouteValues = new RouteValueDictionary() { { "area", AreaNames.ADMIN } }
                            });
                        }

                        //Install Contract
                        if (sales.ChildNodes?.FirstOrDefault(menu => menu.SystemName == "Install Contract") is SiteMapNode installContract)
                        {
                            // The install contracts list under Sales, then Install Contract, is
                            // also added without a permission check.
                            installContract.ChildNodes.Add(new()
                            {
                                SystemName = "Admin.InstallContracts",
                                Title = await _localizationService.GetResourceAsync("Admin.Install.Contracts"),
                                ControllerName = "InstallContract",
                                ActionName = "List",
                                IconClass = "far fa-dot-circle",
                                Visible = true,
                                RouteValues = new RouteValueDictionary() { { "area", AreaNames.ADMIN } }
                            });
                        }

                        //Maintenance Contract
                        if (sales.ChildNodes?.FirstOrDefault(menu => menu.SystemName == "Maintenance Contract") is SiteMapNode maintenanceContract)
                        {
                            // The maintenance contracts list takes its title from
                            // "Title.Maintenance.Contracts", unlike the "Admin." keys of its
                            // neighbours.
                            maintenanceContract.ChildNodes.Add(new()
                            {
                                SystemName = "Admin.MaintenanceContracts",
                                Title = await _localizationService.GetResourceAsync("Title.Maintenance.Contracts"),
                                ControllerName = "MaintenanceContract",
                                ActionName = "List",
                                IconClass = "far fa-dot-circle",
                                Visible = true,
                                RouteValues = new RouteValueDictionary() { { "area", AreaNames.ADMIN } }
                            });
                        }
                    }

                    //Purchase Order Management
                    if (tableGrid.ChildNodes?.FirstOrDefault(menu => menu.SystemName == "Purchase Order Management") is SiteMapNode purchaseOrder)
                    {
                        //Suppliers
                        if (purchaseOrder.ChildNodes?.FirstOrDefault(menu => menu.SystemName == "Suppliers") is SiteMapNode suppliers)
                        {
                            // The suppliers entry needs the platform's customers view permission
                            // and the Purchase Order Management, then Suppliers, path.
                            if (await _permissionService.AuthorizeAsync(StandardPermission.Customers.CUSTOMERS_VIEW))
                            {
                                suppliers.ChildNodes.Add(new()
                                {
                                    SystemName = "Admin.Suppliers",
                                    Title = await _localizationService.GetResourceAsync("Admin.Suppliers"),
                                    ControllerName = "Supplier",
                                    ActionName = "List",
                                    IconClass = "far fa-dot-circle",
                                    Visible = true,
                                    RouteValues = new RouteValueDictionary() { { "area", AreaNames.ADMIN } }
                                });
                            }
                        }
                    }

                    //Configuration
                    if (await _permissionService.AuthorizeAsync(StandardPermission.Configuration.MANAGE_SETTINGS))
                    {
                        // Runs only under the settings permission checked just above, and also
                        // only when the Customers branch was entered.
                        if (tableGrid.ChildNodes?.FirstOrDefault(menu => menu.SystemName == "Configuration") is SiteMapNode configuration)
                        {
                            // Adds a link to the Configure action of an accounting integration
                            // controller under the existing Configuration node.
                            configuration.ChildNodes.Add(new()
                            {
                                SystemName = "Admin.QuickBooks.QuickBooks",
                                Title = await _localizationService.GetResourceAsync("Admin.QuickBooks.QuickBooks"),
                                ControllerName = "EevatorQuickBooks",
                                ActionName = "Configure",
                                IconClass = "fab fa-quickbooks",
                                Visible = true,
                                RouteValues = new RouteValueDictionary() { { "area", AreaNames.ADMIN } }
                            });
                        }
                    }
                }
            }
        }
    }
}
