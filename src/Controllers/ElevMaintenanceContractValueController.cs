/*
 * Serves the admin pages for maintenance contract values and for their payment rows (details),
 * which are listed, created, edited and deleted here. Every action except Index and the final
 * dropdown lookup first checks the ManageMaintenance permission. Each action then loads entities
 * through the services and maps posted models onto them with ToEntity. It persists the change,
 * writes an activity-log entry and returns a plugin view, a JSON payload or a redirect. Creating a
 * payment row also sends three template messages: one to the owner role, one to the contracts role
 * and one to the paying customer. All three share placeholder-building logic that finds the
 * elevator through contract, card and elevator lookups.
 */
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Logging;
using Nop.Core.Domain.Media;
using Nop.Core.Domain.Messages;
using Nop.Core.Domain.Orders;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Customers;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Media;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Services.Seo;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Factories;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevMaintenanceContractValueController : BaseAdminController
    {
        #region Fields

        /// <summary>
        /// Dependencies are assigned once in the constructor and never reassigned. Services handle
        /// persistence and lookups; the model factories build the view and grid models the actions
        /// return.
        /// </summary>
        private readonly ICustomerActivityService _customerActivityService;
        private readonly ICustomerService _customerService;
        private readonly IElevGenElevatorService _elevatorService;
        private readonly IElevMaintenanceCardService _elevMaintenanceCardService;
        /// <summary>
        /// Both factory fields are typed as IElevMaintenanceContractValueModelFactory and get
        /// separate constructor parameters. Detail and payment models are prepared through this
        /// field. Value-level models, the value grid and every ValidatePictureAsync call go through
        /// _elevMaintenanceContractModelFactory.
        /// </summary>
        private readonly IElevMaintenanceContractValueModelFactory _elevMaintenanceContractDetailModelFactory;
        private readonly IElevMaintenanceContractValueModelFactory _elevMaintenanceContractModelFactory;
        private readonly IElevMaintenanceContractService _elevMaintenanceContractService;
        private readonly IElevMaintenanceContractValueService _elevMaintenanceContractValueService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedEntityService _localizedEntityService;
        /// <summary>
        /// Sends the template-based notifications after a payment row is created, keyed by the
        /// EevatorDefaults template constants.
        /// </summary>
        private readonly IMaintenanceMessageService _maintenanceMessageService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        private readonly IPictureService _pictureService;
        /// <summary>
        /// Supplies the current store's URL, which is used to build the payments-list link placed
        /// in the notification placeholders.
        /// </summary>
        private readonly IStoreContext _storeContext;

        #endregion

        #region Ctor

        /// <summary>
        /// Receives every dependency through injection and stores each one as given. There are no
        /// null checks, so a missing registration only surfaces when the field is first used.
        /// </summary>
        public ElevMaintenanceContractValueController(ICustomerActivityService customerActivityService,
                                                      ICustomerService customerService,
                                                      IElevGenElevatorService elevatorService,
                                                      IElevMaintenanceCardService elevMaintenanceCardService,
                                                      IElevMaintenanceContractValueModelFactory elevMaintenanceContractDetailModelFactory,
                                                      IElevMaintenanceContractValueModelFactory elevMaintenanceContractModelFactory,
                                                      IElevMaintenanceContractService elevMaintenanceContractService,
                                                      IElevMaintenanceContractValueService elevMaintenanceContractValueService,
                                                      ILocalizationService localizationService,
                                                      ILocalizedEntityService localizedEntityService,
                                                      IMaintenanceMessageService maintenanceMessageService,
                                                      INotificationService notificationService,
                                                      IPermissionService permissionService,
                                                      IPictureService pictureService,
                                                      IStoreContext storeContext)
        {
            _customerActivityService = customerActivityService;
            _customerService = customerService;
            _elevatorService = elevatorService;
            _elevMaintenanceCardService = elevMaintenanceCardService;
            _elevMaintenanceContractDetailModelFactory = elevMaintenanceContractDetailModelFactory;
            _elevMaintenanceContractModelFactory = elevMaintenanceContractModelFactory;
            _elevMaintenanceContractService = elevMaintenanceContractService;
            _elevMaintenanceContractValueService = elevMaintenanceContractValueService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _maintenanceMessageService = maintenanceMessageService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _pictureService = pictureService;
            _storeContext = storeContext;
        }

        #endregion

        #region Methods


        /// <summary>
        /// Called after a detail is inserted or updated, so it sees the PictureId the saved entity
        /// now holds, including one just uploaded by EditInstalment or EditInstalmentNoPopup.
        /// </summary>
        protected virtual async Task UpdatePictureSeoNamesAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail)
        {
            // PictureId may point at no stored picture; the null check then makes the method a
            // no-op. Otherwise the picture's SEO filename is replaced with whatever
            // GetPictureSeNameAsync returns when given no name.
            var picture = await _pictureService.GetPictureByIdAsync(elevMaintenanceContractValueDetail.PictureId);
            if (picture != null)
                await _pictureService.SetSeoFilenameAsync(picture.Id, await _pictureService.GetPictureSeNameAsync(null));
        }

        /// <summary>
        /// Gets the elevator on the card of the maintenance contract that the value prices; an empty
        /// elevator when the value has no contract or card yet.
        /// </summary>
        protected virtual async Task<elev_gen_elevator> GetElevatorOfMaintenanceContractValueAsync(elev_maintenance_contract_value elevMaintenanceContractValue)
        {
            // Resolves the contract from the value's Id. The result is null when no contract
            // references this value, which then short-circuits the card lookup below.
            var elevMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByMaintenanceContractValueIdAsync(elevMaintenanceContractValue.Id);
            // Takes the first card the card service returns for the contract. If a contract has
            // several cards, the service's ordering decides which elevator appears in
            // notifications. With no contract or no card, the card is null.
            var elevMaintenanceCard = elevMaintenanceContract == null ? null
                : (await _elevMaintenanceCardService.GetAllElevMaintenanceCardsAsync(maintenanceContractId: elevMaintenanceContract.Id, maintenanceEnded: null)).FirstOrDefault();

            // With no card the id falls back to 0. The ?? on the result guarantees a non-null
            // elevator, so callers can read Name and ElevNumber without checks.
            return await _elevatorService.GetElevGenElevatorByIdAsync(elevMaintenanceCard?.ElevGenElevatorId ?? 0) ?? new elev_gen_elevator();
        }

        /// <summary>
        /// Notify owner group that customer pay maintenance instalment.
        /// </summary>
        /// <param name="elevMaintenanceContractValueDetail">elev_maintenance_contract_value_detail.</param>
        /// <returns>Task.</returns>
        protected virtual async Task NotifyOwnerGroupThatCustomerPayMaintenanceInstalmentAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail)
        {
            // If no role with the owner system name exists, the method returns without sending
            // anything and without reporting an error.
            var ownerRole = await _customerService.GetCustomerRoleBySystemNameAsync(EevatorDefaults.OwnerRoleName);
            if (ownerRole != null)
            {
                // Collects the ids of every customer in the owner role. The Select is deferred
                // until ToList below materialises it once.
                var ownerIds = (await _customerService.GetAllCustomersAsync(customerRoleIds: new[] { ownerRole.Id })).Select(x => x.Id);
                // Loads the parent value through the contract service using the detail's foreign
                // key, so the detail must already carry ElevMaintenanceContractValueId.
                var elevMaintenanceContractValue = await _elevMaintenanceContractService.GetElevMaintenanceContractValueByIdAsync(elevMaintenanceContractValueDetail.ElevMaintenanceContractValueId);

                // Materialises the recipient ids once. A role with no members yields an empty
                // list, which is still passed to the message service.
                var customerIdOwnersOfColl = ownerIds.ToList();

                // Uses the customer recorded on the contract that owns this value. When no
                // contract is found, the id becomes 0.
                var customerVehicleId = (await _elevMaintenanceContractService.GetElevMaintenanceContractByMaintenanceContractValueIdAsync(elevMaintenanceContractValue.Id))?.CustomerId ?? 0;
                // May return null, for example for id 0. The placeholder below uses ?. so
                // %Customer.Name% then carries a null value.
                var customerVehicle = await _customerService.GetCustomerByIdAsync(customerVehicleId);

                // TrimEnd removes a trailing slash so the appended admin path is not preceded by a
                // double slash. If the store or its Url is null, the concatenation leaves just the
                // relative path /Admin/ElevMaintenanceContractValue/ListPayments.
                var hometUrl = (await _storeContext.GetCurrentStoreAsync())?.Url?.TrimEnd('/') + "/Admin/ElevMaintenanceContractValue/ListPayments";

                //specify tokens
                var elevator1 = await GetElevatorOfMaintenanceContractValueAsync(elevMaintenanceContractValue);
                // An elevator named "Lift A" with number "7" gives "Lift A - 7". The empty
                // fallback elevator has null parts, which concatenate as empty, so the result is "
                // - ".
                var elevatorName = elevator1.Name + " - " + elevator1.ElevNumber;

                // These keys must match the tokens used in the message template. The amount uses
                // the N2 format under the current culture: a payment of 1500 renders as "1,500.00"
                // with comma grouping, and a null payment renders as "0.00".
                var placeholders = new Dictionary<string, string>
                {
                    {"%Elev.Name%", elevatorName},
                    {"%Elev.Instalment.Amount%", (elevMaintenanceContractValueDetail.Payment ?? 0).ToString("N2")},
                    {"%Customer.Name%", customerVehicle?.Username},
                    {"%Elev.Url.List%", hometUrl},
                };

                // Sends the owner-group template once, with the whole recipient list and one
                // shared set of placeholder values.
                await _maintenanceMessageService.SendToCustomersAsync(EevatorDefaults.NOTIFY_OWNERGROUP_THAT_CUSTOMER_PAY_MAINTENANCE_INSTALMENT_TEMPLATE, customerIdOwnersOfColl, placeholders);
            }
        }

        /// <summary>
        /// Notify contract group that customer pay maintenance instalment.
        /// </summary>
        /// <param name="elevMaintenanceContractValueDetail">elev_maintenance_contract_value_detail.</param>
        /// <returns>Task.</returns>
        protected virtual async Task NotifyContractGroupThatCustomerPayMaintenanceInstalmentAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail)
        {
            // Same flow as the owner notification, but it targets members of the contracts role
            // and uses the contract-group template. A missing role again means nothing is sent.
            var contractRole = await _customerService.GetCustomerRoleBySystemNameAsync(EevatorDefaults.ContractsRoleName);
            if (contractRole != null)
            {
                // Collects the ids of every contracts-role member. The list is materialised once
                // below and may be empty.
                var contractIds = (await _customerService.GetAllCustomersAsync(customerRoleIds: new[] { contractRole.Id })).Select(x => x.Id);
                var elevMaintenanceContractValue = await _elevMaintenanceContractService.GetElevMaintenanceContractValueByIdAsync(elevMaintenanceContractValueDetail.ElevMaintenanceContractValueId);

                var customerIdOwnersOfColl = contractIds.ToList();

                // Finds the paying customer through the contract that references the parent value.
                // The id falls back to 0 when no contract exists.
                var customerVehicleId = (await _elevMaintenanceContractService.GetElevMaintenanceContractByMaintenanceContractValueIdAsync(elevMaintenanceContractValue.Id))?.CustomerId ?? 0;
                var customerVehicle = await _customerService.GetCustomerByIdAsync(customerVehicleId);

                // Builds the same payments-list link as the owner notification. A missing store
                // URL leaves only the relative admin path.
                var hometUrl = (await _storeContext.GetCurrentStoreAsync())?.Url?.TrimEnd('/') + "/Admin/ElevMaintenanceContractValue/ListPayments";

                //specify tokens
                var elevator1 = await GetElevatorOfMaintenanceContractValueAsync(elevMaintenanceContractValue);
                // Built the same way as in the owner notification, so an elevator with no card
                // still produces " - ".
                var elevatorName = elevator1.Name + " - " + elevator1.ElevNumber;

                var placeholders = new Dictionary<string, string>
                {
                    {"%Elev.Name%", elevatorName},
                    {"%Elev.Instalment.Amount%", (elevMaintenanceContractValueDetail.Payment ?? 0).ToString("N2")},
                    {"%Customer.Name%", customerVehicle?.Username},
                    {"%Elev.Url.List%", hometUrl},
                };

                // Sends the contract-group template to all contracts-role members with the same
                // four placeholder keys as the owner message.
                await _maintenanceMessageService.SendToCustomersAsync(EevatorDefaults.SEND_NOTIFY_CONTRACT_GROUP_THAT_CUSTOMER_PAY_MAINTENANCE_INSTALMENT, customerIdOwnersOfColl, placeholders);
            }
        }

        /// <summary>
        /// Thank the customer for paying a maintenance instalment.
        /// </summary>
        /// <param name="elevMaintenanceContractValueDetail">elev_maintenance_contract_value_detail.</param>
        /// <returns>Task.</returns>
        protected virtual async Task NotifyCustomerThanksForPayMaintenanceInstalmentAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail)
        {
            // Loads the parent value from the detail's foreign key. The rest of the method depends
            // on this value to reach the contract and the elevator.
            var elevMaintenanceContractValue = await _elevMaintenanceContractService.GetElevMaintenanceContractValueByIdAsync(elevMaintenanceContractValueDetail.ElevMaintenanceContractValueId);

            // Finds the customer to thank from the contract. When no contract exists, the id is 0
            // and is still sent as the only recipient.
            var customerId = (await _elevMaintenanceContractService.GetElevMaintenanceContractByMaintenanceContractValueIdAsync(elevMaintenanceContractValue.Id))?.CustomerId ?? 0;

            //specify tokens
            var elevator1 = await GetElevatorOfMaintenanceContractValueAsync(elevMaintenanceContractValue);
            var elevatorName = elevator1.Name + " - " + elevator1.ElevNumber;

            // Carries only the elevator name and the formatted amount. Unlike the group messages,
            // there is no customer name or list link.
            var placeholders = new Dictionary<string, string>
                {
                    {"%Elev.Name%", elevatorName},
                    {"%Elev.Instalment.Amount%", (elevMaintenanceContractValueDetail.Payment ?? 0).ToString("N2")},
                };

            // Wraps the single customer id in an array because the message service takes a
            // collection of recipients.
            await _maintenanceMessageService.SendToCustomersAsync(EevatorDefaults.NOTIFY_CUSTOMER_THANKS_FOR_PAY_MAINTENANCE_INSTALMENT_TEMPLATE, new[] { customerId }, placeholders);
        }


        /// <summary>
        /// Update elev maintenance contract value locales
        /// </summary>
        /// <param name="elevMaintenanceContractValue">elev_maintenance_contract_value</param>
        /// <param name="model">Elev maintenance contract model</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_maintenance_contract_value elevMaintenanceContractValue, ElevMaintenanceContractValueModel model)
        {
            // Makes one SaveLocalizedValueAsync call per locale entry and stores only the Name
            // property per LanguageId. An empty Locales collection saves nothing.
            foreach (var localized in model.Locales)
            {
                //attributes
                await _localizedEntityService.SaveLocalizedValueAsync(elevMaintenanceContractValue,
                    x => x.Name,
                    localized.Name,
                    localized.LanguageId);
            }
        }

        /// <summary>
        /// Update elev maintenance contract detail locales
        /// </summary>
        /// <param name="elevMaintenanceContractValueDetail">elev_maintenance_contract_value_detail</param>
        /// <param name="model">Elev maintenance contract detail model</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        protected virtual async Task UpdateLocalesAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail, ElevMaintenanceContractValueDetailModel model)
        {
            // Same per-language Name save as for values, but applied to a payment detail. It is
            // called only from the edit actions, after the detail has been updated.
            foreach (var localized in model.Locales)
            {
                //attributes
                await _localizedEntityService.SaveLocalizedValueAsync(elevMaintenanceContractValueDetail,
                    x => x.Name,
                    localized.Name,
                    localized.LanguageId);
            }
        }

        #endregion

        #region Methods

        #region elev_maintenance_contract_value

        //list
        public virtual IActionResult Index()
        {
            // Has no permission check of its own; the redirected List action performs it.
            return RedirectToAction("List");
        }

        /// <summary>
        /// Entry page of the values grid. It prepares an empty search model that the grid then
        /// posts back to ElevMaintenanceContractValueList.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            // Page actions answer a failed permission check with AccessDeniedView, while the grid
            // endpoints answer with AccessDeniedDataTablesJson so the data table receives JSON.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
                return AccessDeniedView();

            //prepare model
            var model = await _elevMaintenanceContractModelFactory.PrepareElevMaintenanceContractValueSearchModelAsync(new ElevMaintenanceContractValueSearchModel());

            // Uses the full plugin path because the view sits under the plugin's own Views folder
            // rather than the default location.
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevMaintenanceContractValue/List.cshtml", model);
        }

        /// <summary>
        /// Data source for the values grid. It returns the list model serialised as JSON for each
        /// search or paging request.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevMaintenanceContractValueList(ElevMaintenanceContractValueSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevMaintenanceContractModelFactory.PrepareElevMaintenanceContractValueListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// The payments page. Its URL is the one embedded in the notification placeholders as
        /// %Elev.Url.List%.
        /// </summary>
        public virtual async Task<IActionResult> ListPayments()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
                return AccessDeniedView();

            //prepare model
            var model = await _elevMaintenanceContractDetailModelFactory.PrepareElevMaintenanceContractValueDetailSearchModelAsync(new ElevMaintenanceContractValueDetailSearchModel());

            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevMaintenanceContractValue/ListPayments.cshtml", model);
        }

        /// <summary>
        /// Grid data source for the payments page. The detail factory builds the rows from the
        /// posted search model.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ListPayments(ElevMaintenanceContractValueDetailSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevMaintenanceContractDetailModelFactory.PrepareElevMaintenanceContractValueDetailPaymentsListModelAsync(searchModel);

            return Json(model);
        }

        /// <summary>
        /// Prepares a blank model with no existing entity (null), so the factory fills only
        /// defaults and selectable lists.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
                return AccessDeniedView();

            //prepare model
            var model = await _elevMaintenanceContractModelFactory.PrepareElevMaintenanceContractValueModelAsync(new ElevMaintenanceContractValueModel(), null);

            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevMaintenanceContractValue/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the posted form contains the
        /// save-continue button. That decides whether the user returns to List or stays on the new
        /// record's Edit page.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevMaintenanceContractValueModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
                return AccessDeniedView();

            // On invalid input, the posted model is re-prepared by the factory and the Create view
            // is shown again with the user's values.
            if (ModelState.IsValid)
            {
                // Maps the posted model to a new entity. The insert assigns the Id used by the
                // locales, activity log and redirect that follow.
                var elevMaintenanceContractValue = model.ToEntity<elev_maintenance_contract_value>();
                // Runs before the locale save so the localized Name values are attached to an
                // entity that already has its database Id.
                await _elevMaintenanceContractValueService.InsertElevMaintenanceContractValueAsync(elevMaintenanceContractValue);

                //locales
                await UpdateAttributeLocalesAsync(elevMaintenanceContractValue, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevInstalment",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevInstalment"),
                        await _localizationService.GetResourceAsync("vehicle.vehicle"), elevMaintenanceContractValue.Id), elevMaintenanceContractValue);

                // Success notice shown after the redirect. It uses a shared resource key from the
                // catalog admin area.
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Catalog.Products.Added"));

                // Without continueEditing the user lands on List. Otherwise the selected tab is
                // remembered and the Edit page of the new record opens.
                if (!continueEditing)
                    return RedirectToAction("List");

                //selected tab
                SaveSelectedTabName();

                // Routes by the Id assigned during insert, so this redirect only works after the
                // insert above has completed.
                return RedirectToAction("Edit", new { id = elevMaintenanceContractValue.Id });
            }

            //prepare model
            model = await _elevMaintenanceContractModelFactory.PrepareElevMaintenanceContractValueModelAsync(model, null, true);

            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevMaintenanceContractValue/Create.cshtml", model);
        }

        /// <summary>
        /// Shows the edit page for one value. An unknown id sends the user back to List instead of
        /// showing an error.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
                return AccessDeniedView();

            //try to get a elev_maintenance_contract_value with the specified id
            var elevMaintenanceContractValue = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueByIdAsync(id);
            if (elevMaintenanceContractValue == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevMaintenanceContractModelFactory.PrepareElevMaintenanceContractValueModelAsync(null, elevMaintenanceContractValue);

            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevMaintenanceContractValue/Edit.cshtml", model);
        }

        /// <summary>
        /// FormValueRequired selects this action only when the form posts the save or save-continue
        /// button. ParameterBasedOnFormName then tells the two buttons apart through
        /// continueEditing.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevMaintenanceContractValueModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
                return AccessDeniedView();

            //try to get a elev_maintenance_contract_value with the specified id
            var elevMaintenanceContractValue = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueByIdAsync(model.Id);
            if (elevMaintenanceContractValue == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // Copies the posted fields onto the loaded entity, keeping its identity, before
                // the update call persists it.
                elevMaintenanceContractValue = model.ToEntity(elevMaintenanceContractValue);
                await _elevMaintenanceContractValueService.UpdateElevMaintenanceContractValueAsync(elevMaintenanceContractValue);

                //locales
                await UpdateAttributeLocalesAsync(elevMaintenanceContractValue, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditVehicle",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditVehicle"),
                        await _localizationService.GetResourceAsync("vehicle.vehicle"), elevMaintenanceContractValue.Name), elevMaintenanceContractValue);

                // Success message after a valid save. Like Create, it uses a catalog resource key.
                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Catalog.Categories.Updated"));

                if (!continueEditing)
                    return RedirectToAction("List");

                //selected tab
                SaveSelectedTabName();

                // Reopens the same record after save-continue. SaveSelectedTabName above keeps the
                // tab the user was on.
                return RedirectToAction("Edit", new { id = elevMaintenanceContractValue.Id });
            }

            //prepare model
            model = await _elevMaintenanceContractModelFactory.PrepareElevMaintenanceContractValueModelAsync(model, elevMaintenanceContractValue, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevMaintenanceContractValue/Edit.cshtml", model);
        }

        /// <summary>
        /// POST-only delete. An unknown id redirects to List, and a successful delete also ends on
        /// List.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
                return AccessDeniedView();

            //try to get a elev_maintenance_contract_value with the specified id
            var elevMaintenanceContractValue = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueByIdAsync(id);
            if (elevMaintenanceContractValue == null)
                return RedirectToAction("List");

            // Deletes first. The activity log below still uses the in-memory entity's Id, which
            // stays available after deletion.
            await _elevMaintenanceContractValueService.DeleteElevMaintenanceContractValueAsync(elevMaintenanceContractValue);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevInstalment",
                string.Format(await _localizationService.GetResourceAsync("activitylog.deletevehicle"), elevMaintenanceContractValue.Id), elevMaintenanceContractValue);
            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Catalog.Categories.Deleted"));

            return RedirectToAction("List");
        }

        #endregion

        #region vehicle prices

        /// <summary>
        /// Grid endpoint for a value's payment rows. A missing parent value returns a redirect to
        /// List rather than JSON.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevMaintenanceContractValueDetails(ElevMaintenanceContractValueDetailSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
                return await AccessDeniedDataTablesJson();

            //try to get a elev_maintenance_contract_value with the specified id
            var elevMaintenanceContractValue = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueByIdAsync(searchModel.ElevMaintenanceContractValueId);
            if (elevMaintenanceContractValue == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevMaintenanceContractDetailModelFactory.PrepareElevMaintenanceContractValueDetailListModelAsync(searchModel, elevMaintenanceContractValue);

            return Json(model);
        }

        /// <summary>
        /// Opens the add-payment popup for an existing value. The factory gets a fresh detail
        /// model, the parent value and no existing detail.
        /// </summary>
        public virtual async Task<IActionResult> ElevMaintenanceContractValueDetailCreatePopup(int elevMaintenanceContractValueId)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
                return AccessDeniedView();

            //try to get a elev_maintenance_contract_value with the specified id
            var elevMaintenanceContractValue = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueByIdAsync(elevMaintenanceContractValueId);
            if (elevMaintenanceContractValue == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevMaintenanceContractDetailModelFactory.PrepareElevMaintenanceContractValueDetailModelAsync(new ElevMaintenanceContractValueDetailModel(), elevMaintenanceContractValue, null);

            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevMaintenanceContractValue/ElevMaintenanceContractValueDetailCreatePopup.cshtml", model);
        }

        /// <summary>
        /// The posted model names its parent through ElevMaintenanceContractValueId. The parent
        /// must exist, or the request redirects to List.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevMaintenanceContractValueDetailCreatePopup(ElevMaintenanceContractValueDetailModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
                return AccessDeniedView();

            //try to get a elev_maintenance_contract_value with the specified id
            var elevMaintenanceContractValue = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueByIdAsync(model.ElevMaintenanceContractValueId);
            if (elevMaintenanceContractValue == null)
                return RedirectToAction("List");

            // On valid input the sequence is: map the detail, validate the picture, insert,
            // refresh the picture SEO name, log, then send the owner, contract and customer
            // notifications in that order. The notifications run only after the insert, and they
            // read the detail's parent id and Payment. An exception in one send stops the later
            // sends, but the already inserted row stays.
            if (ModelState.IsValid)
            {
                //fill entity from model
                var elevMaintenanceContractValueDetail = model.ToEntity<elev_maintenance_contract_value_detail>();

                //validate picture
                await _elevMaintenanceContractModelFactory.ValidatePictureAsync(model);

                //insert elev_maintenance_contract_value to the database
                await _elevMaintenanceContractValueService.InsertElevMaintenanceContractValueDetailAsync(elevMaintenanceContractValueDetail);

                //update picture seo file name
                await UpdatePictureSeoNamesAsync(elevMaintenanceContractValueDetail);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevInstalment",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevInstalment"), elevMaintenanceContractValueDetail.Payment), elevMaintenanceContractValueDetail);

                //notify owner group that customer paid instalment for maintenance contract

                await NotifyOwnerGroupThatCustomerPayMaintenanceInstalmentAsync(elevMaintenanceContractValueDetail);

                //notify contract group that customer paid instalment for maintenance contract
                await NotifyContractGroupThatCustomerPayMaintenanceInstalmentAsync(elevMaintenanceContractValueDetail);

                //notify customer that thanks him for paying instalment for maintenance contract
                await NotifyCustomerThanksForPayMaintenanceInstalmentAsync(elevMaintenanceContractValueDetail);

                // Set only on success, so the returned popup view can tell a completed save apart
                // from a redisplay with validation errors.
                ViewBag.RefreshPage = true;

                // Returns the popup view rather than redirecting, keeping the user inside the
                // popup.
                return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevMaintenanceContractValue/ElevMaintenanceContractValueDetailCreatePopup.cshtml", model);
            }

            //prepare model
            model = await _elevMaintenanceContractDetailModelFactory.PrepareElevMaintenanceContractValueDetailModelAsync(model, elevMaintenanceContractValue, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevMaintenanceContractValue/ElevMaintenanceContractValueDetailCreatePopup.cshtml", model);
        }

        /// <summary>
        /// Opens the edit popup for one payment row. Both the detail and its parent value must
        /// exist, otherwise the request redirects to List.
        /// </summary>
        public virtual async Task<IActionResult> ElevMaintenanceContractValueDetailEditPopup(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
                return AccessDeniedView();

            //try to get a elev_maintenance_contract_value with the specified id
            var elevMaintenanceContractValueDetail = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueDetailByIdAsync(id);
            // An unknown detail id redirects before the parent lookup is attempted.
            if (elevMaintenanceContractValueDetail == null)
                return RedirectToAction("List");

            //try to get a elev_maintenance_contract_value with the specified id
            var elevMaintenanceContractValue = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueByIdAsync(elevMaintenanceContractValueDetail.ElevMaintenanceContractValueId);
            if (elevMaintenanceContractValue == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevMaintenanceContractDetailModelFactory.PrepareElevMaintenanceContractValueDetailModelAsync(null, elevMaintenanceContractValue, elevMaintenanceContractValueDetail);

            // Prepares the model from the existing detail (model argument null), so the factory
            // fills it from the entity.
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevMaintenanceContractValue/ElevMaintenanceContractValueDetailEditPopup.cshtml", model);
        }

        /// <summary>
        /// Saves an edited payment row from the popup. Unlike create, this action also saves
        /// locales and sends no notifications.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevMaintenanceContractValueDetailEditPopup(ElevMaintenanceContractValueDetailModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
                return AccessDeniedView();

            //try to get a elev_maintenance_contract_value with the specified id
            var elevMaintenanceContractValueDetail = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueDetailByIdAsync(model.Id);
            // Reloads the detail by the posted Id, so an unknown or deleted row ends in a redirect
            // to List.
            if (elevMaintenanceContractValueDetail == null)
                return RedirectToAction("List");

            //try to get a elev_maintenance_contract_value with the specified id
            var elevMaintenanceContractValue = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueByIdAsync(model.ElevMaintenanceContractValueId);
            // The parent is resolved from the posted ElevMaintenanceContractValueId, not from the
            // stored detail. That lets a row be reassigned to any existing value.
            if (elevMaintenanceContractValue == null)
                return RedirectToAction("List");

            // The save runs in this order: reassign parent, map fields, validate picture, update,
            // refresh the picture SEO name, save locales, log. The SEO and locale steps run after
            // the update, so they act on the persisted detail.
            if (ModelState.IsValid)
            {
                //fill entity from model
                elevMaintenanceContractValueDetail.ElevMaintenanceContractValueId = model.ElevMaintenanceContractValueId;
                // Runs after the parent id has been assigned. The mapping then copies the posted
                // fields onto the loaded detail, which keeps its Id.
                elevMaintenanceContractValueDetail = model.ToEntity(elevMaintenanceContractValueDetail);

                //validate picture
                await _elevMaintenanceContractModelFactory.ValidatePictureAsync(model);

                //update elev_maintenance_contract_value
                await _elevMaintenanceContractValueService.UpdateElevMaintenanceContractValueDetailAsync(elevMaintenanceContractValueDetail);

                //update picture seo file name
                await UpdatePictureSeoNamesAsync(elevMaintenanceContractValueDetail);

                //locales
                await UpdateLocalesAsync(elevMaintenanceContractValueDetail, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevInstalment",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevInstalment"), elevMaintenanceContractValueDetail.Payment), elevMaintenanceContractValueDetail);

                // Set only on a successful save, so the popup view can tell completion from a
                // redisplay with errors.
                ViewBag.RefreshPage = true;

                return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevMaintenanceContractValue/ElevMaintenanceContractValueDetailEditPopup.cshtml", model);
            }

            //prepare model
            model = await _elevMaintenanceContractDetailModelFactory.PrepareElevMaintenanceContractValueDetailModelAsync(model, elevMaintenanceContractValue, elevMaintenanceContractValueDetail, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevMaintenanceContractValue/ElevMaintenanceContractValueDetailEditPopup.cshtml", model);
        }

        /// <summary>
        /// Full-page version of the payment editor. It loads the same entities as the popup and
        /// renders EditInstalment.
        /// </summary>
        public virtual async Task<IActionResult> EditInstalment(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
                return AccessDeniedView();

            //try to get a elev_maintenance_contract_value with the specified id
            var elevMaintenanceContractValueDetail = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueDetailByIdAsync(id);
            // Without the detail there is nothing to edit, so the user returns to List.
            if (elevMaintenanceContractValueDetail == null)
                return RedirectToAction("List");

            //try to get a elev_maintenance_contract_value with the specified id
            var elevMaintenanceContractValue = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueByIdAsync(elevMaintenanceContractValueDetail.ElevMaintenanceContractValueId);
            if (elevMaintenanceContractValue == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevMaintenanceContractDetailModelFactory.PrepareElevMaintenanceContractValueDetailModelAsync(null, elevMaintenanceContractValue, elevMaintenanceContractValueDetail);

            // Prepared from the stored detail (model argument null), so the form starts with the
            // saved values.
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevMaintenanceContractValue/EditInstalment.cshtml", model);
        }

        /// <summary>
        /// Saves a payment row from the full-page editor and can also accept an uploaded receipt
        /// picture.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> EditInstalment(ElevMaintenanceContractValueDetailModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
                return AccessDeniedView();

            //try to get a elev_maintenance_contract_value with the specified id
            var elevMaintenanceContractValueDetail = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueDetailByIdAsync(model.Id);
            // Reloads by the posted Id, so a deleted row redirects instead of being recreated.
            if (elevMaintenanceContractValueDetail == null)
                return RedirectToAction("List");

            //try to get a elev_maintenance_contract_value with the specified id
            var elevMaintenanceContractValue = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueByIdAsync(model.ElevMaintenanceContractValueId);
            // The parent must exist under the posted ElevMaintenanceContractValueId before
            // anything is saved.
            if (elevMaintenanceContractValue == null)
                return RedirectToAction("List");

            // The upload is handled between mapping and update, so the new PictureId is stored by
            // the same update call.
            if (ModelState.IsValid)
            {
                //fill entity from model
                elevMaintenanceContractValueDetail.ElevMaintenanceContractValueId = model.ElevMaintenanceContractValueId;
                // Runs after the parent id has been set. The posted fields overwrite the loaded
                // detail before any picture is attached.
                elevMaintenanceContractValueDetail = model.ToEntity(elevMaintenanceContractValueDetail);

                // upload the picture
                if (model.PictureFormFile != null && model.PictureFormFile.Length > 0)
                {
                    // Only a non-null, non-empty file is stored; otherwise the detail keeps the
                    // PictureId it received from mapping. The SEO name passed here comes from the
                    // payment's string form. UpdatePictureSeoNamesAsync later resets the filename
                    // anyway.
                    var picture = await _pictureService.InsertPictureAsync(model.PictureFormFile, await _pictureService.GetPictureSeNameAsync(model.Payment.ToString()));
                    // Points the detail at the newly stored picture so the update below persists
                    // the link.
                    elevMaintenanceContractValueDetail.PictureId = picture.Id;
                }

                //validate picture
                await _elevMaintenanceContractModelFactory.ValidatePictureAsync(model);

                //update elev_maintenance_contract_value
                await _elevMaintenanceContractValueService.UpdateElevMaintenanceContractValueDetailAsync(elevMaintenanceContractValueDetail);

                //update picture seo file name
                await UpdatePictureSeoNamesAsync(elevMaintenanceContractValueDetail);

                //locales
                await UpdateLocalesAsync(elevMaintenanceContractValueDetail, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevInstalment",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevInstalment"), elevMaintenanceContractValueDetail.Payment), elevMaintenanceContractValueDetail);

                // Returns to the parent value's Edit page, using the posted parent id.
                return RedirectToAction("Edit", new { id = model.ElevMaintenanceContractValueId });
            }

            //prepare model
            model = await _elevMaintenanceContractDetailModelFactory.PrepareElevMaintenanceContractValueDetailModelAsync(model, elevMaintenanceContractValue, elevMaintenanceContractValueDetail, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevMaintenanceContractValue/EditInstalment.cshtml", model);
        }

        /// <summary>
        /// Non-popup editor that also supports returning to a caller-supplied page after saving.
        /// </summary>
        public virtual async Task<IActionResult> EditInstalmentNoPopup(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
                return AccessDeniedView();

            //try to get a elev_maintenance_contract_value with the specified id
            var elevMaintenanceContractValueDetail = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueDetailByIdAsync(id);
            // An unknown detail id sends the user to List.
            if (elevMaintenanceContractValueDetail == null)
                return RedirectToAction("List");

            //try to get a elev_maintenance_contract_value with the specified id
            var elevMaintenanceContractValue = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueByIdAsync(elevMaintenanceContractValueDetail.ElevMaintenanceContractValueId);
            if (elevMaintenanceContractValue == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevMaintenanceContractDetailModelFactory.PrepareElevMaintenanceContractValueDetailModelAsync(null, elevMaintenanceContractValue, elevMaintenanceContractValueDetail);

            // Renders the EditInstalmentNoPopup view with a model prepared from the stored detail
            // and its parent.
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevMaintenanceContractValue/EditInstalmentNoPopup.cshtml", model);
        }

        /// <summary>
        /// Same save sequence as EditInstalment, with an optional ReturnUrl deciding where the user
        /// goes afterwards.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> EditInstalmentNoPopup(ElevMaintenanceContractValueDetailModel model, string ReturnUrl)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
                return AccessDeniedView();

            //try to get a elev_maintenance_contract_value with the specified id
            var elevMaintenanceContractValueDetail = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueDetailByIdAsync(model.Id);
            // Reloads by the posted Id; a missing row ends the request with a redirect to List.
            if (elevMaintenanceContractValueDetail == null)
                return RedirectToAction("List");

            //try to get a elev_maintenance_contract_value with the specified id
            var elevMaintenanceContractValue = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueByIdAsync(model.ElevMaintenanceContractValueId);
            // The posted parent id must resolve to an existing value before saving.
            if (elevMaintenanceContractValue == null)
                return RedirectToAction("List");

            // The picture is attached before the update so a single update stores both the fields
            // and the PictureId.
            if (ModelState.IsValid)
            {
                //fill entity from model
                elevMaintenanceContractValueDetail.ElevMaintenanceContractValueId = model.ElevMaintenanceContractValueId;
                // Sets the parent first, then copies the posted fields onto the loaded detail.
                elevMaintenanceContractValueDetail = model.ToEntity(elevMaintenanceContractValueDetail);

                // upload the picture
                if (model.PictureFormFile != null && model.PictureFormFile.Length > 0)
                {
                    var picture = await _pictureService.InsertPictureAsync(model.PictureFormFile, await _pictureService.GetPictureSeNameAsync(model.Payment.ToString()));
                    // Links the newly stored picture. An empty or absent upload leaves the mapped
                    // PictureId as it is.
                    elevMaintenanceContractValueDetail.PictureId = picture.Id;
                }

                //validate picture
                await _elevMaintenanceContractModelFactory.ValidatePictureAsync(model);

                //update elev_maintenance_contract_value
                await _elevMaintenanceContractValueService.UpdateElevMaintenanceContractValueDetailAsync(elevMaintenanceContractValueDetail);

                //update picture seo file name
                await UpdatePictureSeoNamesAsync(elevMaintenanceContractValueDetail);

                //locales
                await UpdateLocalesAsync(elevMaintenanceContractValueDetail, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevInstalment",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevInstalment"), elevMaintenanceContractValueDetail.Payment), elevMaintenanceContractValueDetail);

                // ReturnUrl is followed only when it is non-empty and Url.IsLocalUrl accepts it as
                // local to this application. Any other value falls back to the parent value's Edit
                // page.
                if (!string.IsNullOrEmpty(ReturnUrl) && Url.IsLocalUrl(ReturnUrl))
                    return Redirect(ReturnUrl);

                // Fallback destination: the Edit page of the value named by the posted parent id.
                return RedirectToAction("Edit", new { id = model.ElevMaintenanceContractValueId });
            }

            //prepare model
            model = await _elevMaintenanceContractDetailModelFactory.PrepareElevMaintenanceContractValueDetailModelAsync(model, elevMaintenanceContractValue, elevMaintenanceContractValueDetail, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Views/Admin/ElevMaintenanceContractValue/EditInstalmentNoPopup.cshtml", model);
        }

        /// <summary>
        /// Delete endpoint for a payment row, called from a grid. It logs the deleted payment
        /// amount.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevMaintenanceContractValueDetailDelete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
                return AccessDeniedView();

            //try to get a elev_maintenance_contract_value with the specified id
            var elevMaintenanceContractValueDetail = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueDetailByIdAsync(id);
            // A missing row gets a redirect to List rather than a JSON reply.
            if (elevMaintenanceContractValueDetail == null)
                return RedirectToAction("List");

            //delete elev_maintenance_contract_value
            await _elevMaintenanceContractValueService.DeleteElevMaintenanceContractValueDetailAsync(elevMaintenanceContractValueDetail);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevInstalment",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevInstalment"), elevMaintenanceContractValueDetail.Payment), elevMaintenanceContractValueDetail);

            // NullJsonResult gives the grid's delete call a JSON reply instead of a page.
            return new NullJsonResult();
        }

        /// <summary>
        /// Feeds a dropdown of payment rows for one value, with an optional leading select item.
        /// int.Parse throws FormatException when the id string is not a valid integer.
        /// </summary>
        public virtual async Task<IActionResult> GetElevMaintenanceContractValueDetailsByElevMaintenanceContractValueId(string elevMaintenanceContractValueId, bool? addSelectStateItem, bool? addAsterisk)
        {
            //prepare available products
            var elevMaintenanceContractValue = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueByIdAsync(int.Parse(elevMaintenanceContractValueId));
            // Fetches every payment row of the parent value; their order is whatever the service
            // returns.
            var vehicleItemPrices = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueDetailsByElevMaintenanceContractValueIdAsync(elevMaintenanceContractValue.Id);
            // Each row becomes an item with its Id as text and its Payment formatted as N2, so a
            // null payment shows as "0.00" and 250 shows as "250.00".
            var result = (from p in vehicleItemPrices
                          select new { id = p.Id.ToString(), name = (p.Payment ?? 0).ToString("N2") }).ToList();
            // When addSelectStateItem is true, a placeholder item with id "0" is put first so no
            // row is preselected.
            if (addSelectStateItem ?? false)
            {
                var defaultItemText = await _localizationService.GetResourceAsync("Admin.Common.Select");
                // With addAsterisk also true, the text becomes "*" followed by the localized
                // select label.
                if (addAsterisk ?? false)
                    defaultItemText = "*" + defaultItemText;

                // This compiles because the new item has the same property names, types and order
                // as the projected items, so it is the same anonymous type.
                result.Insert(0, new { id = "0", name = defaultItemText });
            }

            // Serialised as a JSON array of id/name pairs in list order.
            return Json(result);
        }

        #endregion

        #endregion
    }
}
