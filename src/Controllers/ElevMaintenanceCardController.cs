/*
 * Runs the admin pages for elevator maintenance cards and the visits recorded on them: the card
 * list, create, edit, delete and report redirect, plus the visit grid, popup create and edit,
 * full-page edit and delete. Each action except Index checks the maintenance-management permission
 * before it touches data, and on failure returns an access-denied view, or DataTables JSON for
 * grid posts. A card save maps the model through the model factory, inserts or updates the card,
 * sets the picture SEO name and the localized descriptions, and then grants customer roles to the
 * customers of the linked install and maintenance contracts. A visit edit stores the visit and
 * sends templated e-mails that share one parameter dictionary and a token list built for each
 * send; the customer-signature flag decides who receives them. A separate helper strips a
 * customer's passwords, roles, addresses and contact attributes.
 */
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Common;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Media;
using Nop.Core.Domain.Seo;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Catalog;
using Nop.Services.Common;
using Nop.Services.Customers;
using Nop.Services.ExportImport;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Media;
using Nop.Services.Messages;
using Nop.Services.Plugins;
using Nop.Services.Security;
using Nop.Services.Seo;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Framework.Controllers;
using Nop.Web.Framework.Models.Extensions;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Factories;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevMaintenanceCardController : BaseAdminController
    {
        #region Fields

        /// <summary>
        /// Used only to delete address rows in DeleteAllCustomerDataAsync, after they are unlinked
        /// from the customer.
        /// </summary>
        private readonly IAddressService _addressService;
        /// <summary>
        /// Writes activity-log entries after card create and delete and after visit create, edit
        /// and delete; the card Edit POST writes none.
        /// </summary>
        private readonly ICustomerActivityService _customerActivityService;
        private readonly ICustomerService _customerService;
        /// <summary>
        /// Loads the install contract through the card's InstallContractId; its CustomerId picks
        /// who gets the installation and contract roles.
        /// </summary>
        private readonly IElevContractService _elev_contractService;
        /// <summary>
        /// Used only in the Create POST, to read the elevator name for the activity-log comment.
        /// </summary>
        private readonly IElevGenElevatorService _elev_elevatorService;
        /// <summary>
        /// Visit reads, inserts, updates and deletes go through this field, and card operations go
        /// through the next one; both are injected as the same interface type.
        /// </summary>
        private readonly IElevMaintenanceCardService _elev_maintenance_card_visitsService;
        /// <summary>
        /// Card lookups by id, card insert, update and delete, including the card reloads in every
        /// notify helper.
        /// </summary>
        private readonly IElevMaintenanceCardService _elev_maintenance_cardService;
        /// <summary>
        /// Loads the maintenance contract through the card's MaintenanceContractId; its CustomerId
        /// gets the maintenance role and receives the maintenance-group e-mail.
        /// </summary>
        private readonly IElevMaintenanceContractService _elev_maintenance_contractService;
        /// <summary>
        /// Builds the search, list, card and visit models for the views, and maps a posted card
        /// model onto a new or existing card entity.
        /// </summary>
        private readonly IElevMaintenanceCardModelFactory _elevMaintenanceCardModelFactory;
        /// <summary>
        /// Used only by DeleteAllCustomerDataAsync, to reset, read and delete the customer's
        /// generic attributes.
        /// </summary>
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Stores the per-language card descriptions and visit notes in the two locale helpers.
        /// </summary>
        private readonly ILocalizedEntityService _localizedEntityService;
        /// <summary>
        /// Every e-mail in this controller goes through SendToCustomerAsync with a template name,
        /// the recipient, GetVisitMessageParameters and GetVisitTokensAsync.
        /// </summary>
        private readonly IMaintenanceMessageService _maintenanceMessageService;
        /// <summary>
        /// A concrete class rather than an interface; it is used only in GetVisitTokensAsync to
        /// fill the visit tokens.
        /// </summary>
        private readonly SupportRequestsMessageTokenProvider _messageTokenProvider;
        /// <summary>
        /// Shows the success banners after a card is created, updated or deleted.
        /// </summary>
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        /// <summary>
        /// Used only by UpdatePictureSeoNamesAsync, to load the picture and rename its SEO file
        /// name.
        /// </summary>
        private readonly IPictureService _pictureService;

        #endregion

        #region Ctor

        /// <summary>
        /// Dependency injection supplies every service; the assignments below only store them, so
        /// nothing here can fail or call out.
        /// </summary>
        public ElevMaintenanceCardController(IAddressService addressService,
                                             ICustomerActivityService customerActivityService,
                                             ICustomerService customerService,
                                             IElevContractService elev_contractService,
                                             IElevGenElevatorService elev_elevatorService,
                                             IElevMaintenanceCardService elev_maintenance_card_visitsService,
                                             IElevMaintenanceCardService elev_maintenance_cardService,
                                             IElevMaintenanceContractService elev_maintenance_contractService,
                                             IElevMaintenanceCardModelFactory elevMaintenanceCardModelFactory,
                                             IGenericAttributeService genericAttributeService,
                                             ILocalizationService localizationService,
                                             ILocalizedEntityService localizedEntityService,
                                             IMaintenanceMessageService maintenanceMessageService,
                                             SupportRequestsMessageTokenProvider messageTokenProvider,
                                             INotificationService notificationService,
                                             IPermissionService permissionService,
                                             IPictureService pictureService)
        {
            _addressService = addressService;
            _customerActivityService = customerActivityService;
            _customerService = customerService;
            _elev_contractService = elev_contractService;
            _elev_elevatorService = elev_elevatorService;
            _elev_maintenance_card_visitsService = elev_maintenance_card_visitsService;
            _elev_maintenance_cardService = elev_maintenance_cardService;
            _elev_maintenance_contractService = elev_maintenance_contractService;
            _elevMaintenanceCardModelFactory = elevMaintenanceCardModelFactory;
            _genericAttributeService = genericAttributeService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _maintenanceMessageService = maintenanceMessageService;
            _messageTokenProvider = messageTokenProvider;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _pictureService = pictureService;
        }

        #endregion

        #region Methods

        #region Delete Customer
        /// <summary>
        /// Wipes a customer's personal data in place: passwords, role mappings, avatar, addresses,
        /// contact attributes and names. The customer record itself is kept and updated, not
        /// deleted.
        /// </summary>
        protected virtual async Task DeleteAllCustomerDataAsync(int customerId)
        {
            var customer = await _customerService.GetCustomerByIdAsync(customerId);

            // An unknown id stops the method before anything is changed.
            if (customer == null)
                throw new ArgumentException("No customer found with the specified id");

            //reset password
            foreach (var password in await _customerService.GetCustomerPasswordsAsync(customer.Id))
            {
                // Each stored password is removed one at a time, so the customer has no password
                // left.
                await _customerService.DeleteCustomerPasswordAsync(password);
            }

            //remove from customer roles
            foreach (var mapping in await _customerService.GetCustomerRolesAsync(customer))
            {
                // Each role mapping the customer holds is removed, which leaves the customer with
                // no roles.
                await _customerService.RemoveCustomerRoleMappingAsync(customer, mapping);
            }

            //reset picture preferences
            await _genericAttributeService.SaveAttributeAsync(customer, NopCustomerDefaults.AvatarPictureIdAttribute, 0);

            //addresses
            var addresses = (await _customerService.GetAddressesByCustomerIdAsync(customer.Id)).ToList();

            // This is a single snapshot of the customer's attributes, read after the avatar reset.
            // Every later deletion looks its key up in this list, so attributes saved after this
            // point are not in it.
            var attributes = await _genericAttributeService.GetAttributesForEntityAsync(customer.Id, nameof(Customer));

            // The billing link is cleared only when it points at one of the customer's own
            // addresses that are about to be removed; a null id or a foreign address is left as
            // is.
            if ((customer.BillingAddressId is not null) && addresses.Any(address => address.Id == customer.BillingAddressId))
            {
                customer.BillingAddressId = null;
                // The customer is saved before the attribute delete, so the billing id is already
                // null in storage when the last-selected billing attribute goes.
                await _customerService.UpdateCustomerAsync(customer);
                await _genericAttributeService.DeleteAttributeAsync(attributes
                    .FirstOrDefault(x => x.Key == NopCustomerDefaults.LastSelectedBillingAddressAttribute));
            }

            // Same rule as billing: the shipping link is cleared only if it refers to one of the
            // customer's listed addresses.
            if ((customer.ShippingAddressId is not null) && addresses.Any(address => address.Id == customer.ShippingAddressId))
            {
                customer.ShippingAddressId = null;
                await _customerService.UpdateCustomerAsync(customer);
                await _genericAttributeService.DeleteAttributeAsync(attributes
                    .FirstOrDefault(x => x.Key == NopCustomerDefaults.LastSelectedShippingAddressAttribute));
            }

            // The address mappings are removed and the customer is saved before the address rows
            // are deleted, so the customer no longer refers to any address that is about to go.
            await _customerService.RemoveCustomerAddressesAsync(customer, addresses);
            await _customerService.UpdateCustomerAsync(customer);
            //clear addresses
            foreach (var address in addresses)
            {
                // Each address that was mapped to the customer is deleted; an empty list deletes
                // nothing.
                await _addressService.DeleteAddressAsync(address);
            }

            //generic attributes
            await _genericAttributeService.DeleteAttributeAsync(attributes
                .FirstOrDefault(x => x.Key == NopCustomerDefaults.CompanyAttribute));
            // Every deletion here picks its entry from the snapshot by key; a key the customer
            // never had gives null from FirstOrDefault, and that null is what gets passed to
            // DeleteAttributeAsync.
            await _genericAttributeService.DeleteAttributeAsync(attributes
                .FirstOrDefault(x => x.Key == NopCustomerDefaults.StreetAddressAttribute));
            await _genericAttributeService.DeleteAttributeAsync(attributes
                .FirstOrDefault(x => x.Key == NopCustomerDefaults.StreetAddress2Attribute));
            await _genericAttributeService.DeleteAttributeAsync(attributes
                .FirstOrDefault(x => x.Key == NopCustomerDefaults.ZipPostalCodeAttribute));
            await _genericAttributeService.DeleteAttributeAsync(attributes
                .FirstOrDefault(x => x.Key == NopCustomerDefaults.CityAttribute));
            await _genericAttributeService.DeleteAttributeAsync(attributes
                .FirstOrDefault(x => x.Key == NopCustomerDefaults.CountyAttribute));
            await _genericAttributeService.DeleteAttributeAsync(attributes
                .FirstOrDefault(x => x.Key == NopCustomerDefaults.CountryIdAttribute));
            await _genericAttributeService.DeleteAttributeAsync(attributes
                .FirstOrDefault(x => x.Key == NopCustomerDefaults.StateProvinceIdAttribute));
            await _genericAttributeService.DeleteAttributeAsync(attributes
                .FirstOrDefault(x => x.Key == NopCustomerDefaults.PhoneAttribute));
            await _genericAttributeService.DeleteAttributeAsync(attributes
                .FirstOrDefault(x => x.Key == NopCustomerDefaults.FaxAttribute));


            //enter empty firstname and lastname
            customer.FirstName = string.Empty;
            // Both names are set to empty strings rather than null, and a single update stores
            // them.
            customer.LastName = string.Empty;
            await _customerService.UpdateCustomerAsync(customer);


            //clear company
            await _genericAttributeService.SaveAttributeAsync(customer, NopCustomerDefaults.CompanyAttribute, string.Empty);

        }
        #endregion

        #region Utilites

        /// <summary>
        /// Names the card's picture after the card: the model's Name is turned into an SEO name,
        /// and that name is set as the picture's file name. A PictureId that loads no picture
        /// changes nothing.
        /// </summary>
        protected virtual async Task UpdatePictureSeoNamesAsync(ElevMaintenanceCardModel elevMaintenanceCardModel)
        {
            var picture = await _pictureService.GetPictureByIdAsync(elevMaintenanceCardModel.PictureId);
            if (picture != null)
                await _pictureService.SetSeoFilenameAsync(picture.Id, await _pictureService.GetPictureSeNameAsync(elevMaintenanceCardModel.Name));
        }

        /// <summary>
        /// Stores the card's description per language entry in the model. An empty
        /// Locales list writes nothing.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(elev_maintenance_card elevMaintenanceCard, ElevMaintenanceCardModel model)
        {
            foreach (var localized in model.Locales)
            {
                // The lambda selects the Description property as the localized key, and each
                // entry's LanguageId picks the language row it writes.
                await _localizedEntityService.SaveLocalizedValueAsync(elevMaintenanceCard,
                    x => x.Description,
                    localized.Description,
                    localized.LanguageId);
            }
        }

        /// <summary>
        /// Writes the per-language visit notes for every language entry.
        /// </summary>
        protected virtual async Task UpdateLocalesAsync(elev_maintenance_card_visits elevMaintenanceCardVisit, ElevMaintenanceCardVisitsModel model)
        {
            foreach (var localized in model.Locales)
            {
                // Same pattern as the card locales, but it stores the visit's Notes property for
                // each language.
                await _localizedEntityService.SaveLocalizedValueAsync(elevMaintenanceCardVisit,
                    x => x.Notes,
                    localized.Notes,
                    localized.LanguageId);
            }
        }

        /// <summary>
        /// Notifies customers who both hold the owner role and are the card's customer. A
        /// missing card throws Exception, and a missing owner role throws ArgumentException.
        /// </summary>
        protected virtual async Task NotifyOwnerGroupThatCustomerSignVisitAsync(elev_maintenance_card_visits elevMaintenanceCardVisit)
        {
            // A null visit throws here, before any lookup or e-mail.
            if (elevMaintenanceCardVisit == null)
                throw new ArgumentNullException(nameof(elevMaintenanceCardVisit));

            // The card is reloaded from its id because the visit stores only
            // ElevMaintenanceCardId.
            var elevMaintenanceCard = await _elev_maintenance_cardService.GetElevMaintenanceCardByIdAsync(elevMaintenanceCardVisit.ElevMaintenanceCardId)
                ?? throw new Exception($"Elev maintenance card cannot be loaded");

            // The role is found by its system name; a missing role throws before any customer is
            // loaded.
            var ownerRole = await _customerService.GetCustomerRoleBySystemNameAsync(EevatorDefaults.OwnerRoleName);

            if (ownerRole is null)
                throw new ArgumentException($"Contract Owner Role {EevatorDefaults.OwnerRoleName} could not be loaded");

            // All owner-role customers are loaded, and each one is then matched against the
            // card's customer id. A match triggers the e-mail.
            var ownerRoleCustomers = await _customerService.GetAllCustomersAsync(customerRoleIds: new[] { ownerRole.Id });
            // This list always holds exactly one id, the card's CustomerId, so the nested loops
            // send only when that customer is among the owner-role customers.
            var ownerCustomersId = new List<int> { elevMaintenanceCard.CustomerId };

            // With one id in the list this check always passes.
            if (ownerCustomersId.Count > 0) {
                foreach (var customer in ownerRoleCustomers) {
                    foreach (var customerId in ownerCustomersId) {
                        if (customer.Id == customerId) {
                            // Tokens are rebuilt for each send through GetVisitTokensAsync.
                            // Example: owner-role customers with ids 3 and 9 and a card customer
                            // of 9 give one e-mail, to customer 9.
                            await _maintenanceMessageService.SendToCustomerAsync(EevatorDefaults.NOTIFY_OWNER_GROUP_THAT_CUSTOME_SIGN_MAINTENANCE_VISIT_TEMPLATE, customer, GetVisitMessageParameters(elevMaintenanceCard, elevMaintenanceCardVisit), await GetVisitTokensAsync(elevMaintenanceCardVisit));
                        }
                    }
                }
            } 
        }

        /// <summary>
        /// Same matching as the owner group, but it uses the contract role and its template.
        /// </summary>
        protected virtual async Task NotifyContractGroupThatCustomerSignVisitAsync(elev_maintenance_card_visits elevMaintenanceCardVisit)
        {
            if (elevMaintenanceCardVisit == null)
                throw new ArgumentNullException(nameof(elevMaintenanceCardVisit));

            // The card lookup and its exception match the owner notice; the card's CustomerId is
            // the only candidate recipient.
            var elevMaintenanceCard = await _elev_maintenance_cardService.GetElevMaintenanceCardByIdAsync(elevMaintenanceCardVisit.ElevMaintenanceCardId)
                ?? throw new Exception($"Elev maintenance card cannot be loaded");

            var contractRole = await _customerService.GetCustomerRoleBySystemNameAsync(EevatorDefaults.ContractsRoleName);

            if (contractRole is null)
                throw new ArgumentException($"Contract Role {EevatorDefaults.ContractsRoleName} could not be loaded");

            // Uses the same card customer id as the owner notice. A customer holding both
            // roles is therefore messaged by both methods.
            var contractRoleCustomers = await _customerService.GetAllCustomersAsync(customerRoleIds: new[] { contractRole.Id });
            // A card customer who lacks the contracts role gets no e-mail from this method, and no
            // error is raised.
            var contractCustomersId = new List<int> { elevMaintenanceCard.CustomerId };

            if (contractCustomersId.Count > 0) {
                foreach (var customer in contractRoleCustomers) {
                    foreach (var customerId in contractCustomersId) {
                        if (customer.Id == customerId) {
                            // Sends the contract-group template with the same parameters and
                            // tokens the other visit notices use.
                            await _maintenanceMessageService.SendToCustomerAsync(EevatorDefaults.NOTIFY_CONTRACT_GROUP_THAT_CUSTOME_SIGN_MAINTENANCE_VISIT_TEMPLATE, customer, GetVisitMessageParameters(elevMaintenanceCard, elevMaintenanceCardVisit), await GetVisitTokensAsync(elevMaintenanceCardVisit));
                        }
                    }
                }
            } 
        }

        /// <summary>
        /// Follows visit to card, card to its contract and maintenance contract. Any missing
        /// link throws Exception before a message goes out.
        /// </summary>
        protected virtual async Task NotifyMaintenanceGroupThatCustomerSignVisitAsync(elev_maintenance_card_visits elevMaintenanceCardVisit)
        {
            // Null visits are rejected before any of the three lookups below.
            if (elevMaintenanceCardVisit == null)
                throw new ArgumentNullException(nameof(elevMaintenanceCardVisit));

            var elevMaintenanceCard = await _elev_maintenance_cardService.GetElevMaintenanceCardByIdAsync(elevMaintenanceCardVisit.ElevMaintenanceCardId)
                ?? throw new Exception($"Elev maintenance card cannot be loaded");
            // A null InstallContractId becomes 0, and a lookup that returns nothing throws. The
            // loaded contract only has to exist; none of its values are used afterwards.
            var elevContract = await _elev_contractService.GetElevContractByIdAsync(elevMaintenanceCard.InstallContractId ?? 0)
                ?? throw new Exception($"Elev Contract cannot be loaded");
            // A null MaintenanceContractId also becomes 0; this contract's CustomerId is the
            // candidate recipient further down.
            var elevMaintenanceContract = await _elev_maintenance_contractService.GetElevMaintenanceContractByIdAsync(elevMaintenanceCard.MaintenanceContractId ?? 0)
                ?? throw new Exception($"Elev maintenance contract cannot be loaded");

            // The maintenance role is looked up last, so a missing contract throws before a
            // missing role would.
            var maintenanceRole = await _customerService.GetCustomerRoleBySystemNameAsync(EevatorDefaults.MaintenanceRoleName);

            if (maintenanceRole is null)
                throw new ArgumentException($"Maintenance Role {EevatorDefaults.MaintenanceRoleName} could not be loaded");

            // All customers in the maintenance role are loaded, then filtered down to the single
            // contract customer.
            var maintenanceRoleCustomers = await _customerService.GetAllCustomersAsync(customerRoleIds: new[] { maintenanceRole.Id });
            // Recipients come from the maintenance contract's customer, not the elevator
            // contract's, and must also hold the maintenance role.
            var maintenanceCustomersId = new List<int> { elevMaintenanceContract.CustomerId };

            // Always true with a one-element list.
            if (maintenanceCustomersId.Count > 0) {
                foreach (var customer in maintenanceRoleCustomers) {
                    foreach (var customerId in maintenanceCustomersId) {
                        if (customer.Id == customerId) {
                            // Sends the maintenance-group template; no e-mail goes out if the
                            // contract customer is not in the maintenance role.
                            await _maintenanceMessageService.SendToCustomerAsync(EevatorDefaults.NOTIFY_MAINTENANCE_GROUP_THAT_CUSTOME_SIGN_MAINTENANCE_VISIT_TEMPLATE, customer, GetVisitMessageParameters(elevMaintenanceCard, elevMaintenanceCardVisit), await GetVisitTokensAsync(elevMaintenanceCardVisit));
                        }
                    }
                }
            } 
        }

        /// <summary>
        /// Thanks the visit's customer, the card's customer, by e-mail.
        /// </summary>
        protected virtual async Task NotifyCustomerThanksForSignVisit(elev_maintenance_card_visits elevMaintenanceCardVisit)
        {
            // Null visits are rejected before the card is loaded.
            if (elevMaintenanceCardVisit == null)
                throw new ArgumentNullException(nameof(elevMaintenanceCardVisit));

            var elevMaintenanceCard = await _elev_maintenance_cardService.GetElevMaintenanceCardByIdAsync(elevMaintenanceCardVisit.ElevMaintenanceCardId)
                ?? throw new Exception($"Elev maintenance card cannot be loaded");

            // The recipient is the card's CustomerId; unlike the group notices, no role membership
            // is required.
            var customer = await _customerService.GetCustomerByIdAsync(elevMaintenanceCard.CustomerId);

            if (customer is null)
                throw new ArgumentException($"Customer could not be loaded");


            // Sends the thanks template to that one customer with the shared parameters and visit
            // tokens.
            await _maintenanceMessageService.SendToCustomerAsync(EevatorDefaults.NOTIFY_CUSTOMER_THANKS_FOR_SIGN_MAINTENANCE_VISIT_TEMPLATE, customer, GetVisitMessageParameters(elevMaintenanceCard, elevMaintenanceCardVisit), await GetVisitTokensAsync(elevMaintenanceCardVisit));
        }

        /// <summary>
        /// Tells the visit's customer by e-mail that the visit can now be signed.
        /// A missing card or customer throws.
        /// </summary>
        protected virtual async Task NotifyCustomerThatTechnianSignVisit(elev_maintenance_card_visits elevMaintenanceCardVisit)
        {
            // Null visits are rejected, as in the other notices.
            if (elevMaintenanceCardVisit == null)
                throw new ArgumentNullException(nameof(elevMaintenanceCardVisit));

            var elevMaintenanceCard = await _elev_maintenance_cardService.GetElevMaintenanceCardByIdAsync(elevMaintenanceCardVisit.ElevMaintenanceCardId)
                ?? throw new Exception($"Elev maintenance card cannot be loaded");

            // The card's customer is the recipient; a missing customer throws ArgumentException
            // rather than skipping the send.
            var customer = await _customerService.GetCustomerByIdAsync(elevMaintenanceCard.CustomerId);

            if (customer is null)
                throw new ArgumentException($"Customer could not be loaded");


            // Uses the technician-signed template; it is sent on each valid popup edit whose
            // CustomerSignature is not true.
            await _maintenanceMessageService.SendToCustomerAsync(EevatorDefaults.NOTIFY_CUSTOMER_THAT_TECHNIAN_SIGN_MAINTENANCE_VISIT_TEMPLATE, customer, GetVisitMessageParameters(elevMaintenanceCard, elevMaintenanceCardVisit), await GetVisitTokensAsync(elevMaintenanceCardVisit));
        }

        /// <summary>
        /// The values a visit's e-mails carry.
        /// </summary>
        protected virtual IDictionary<string, string> GetVisitMessageParameters(elev_maintenance_card elevMaintenanceCard, elev_maintenance_card_visits elevMaintenanceCardVisit)
        {
            // Two fixed keys. Example: visit Id 42 on a card named "Lift A" gives
            // MaintenanceCardVisit.ID = "42" and MaintenanceCardVisit.MaintenanceCardDesc = "Lift
            // A".
            return new Dictionary<string, string>
            {
                { "MaintenanceCardVisit.ID", elevMaintenanceCardVisit.Id.ToString() },
                { "MaintenanceCardVisit.MaintenanceCardDesc", elevMaintenanceCard.Name }
            };
        }

        /// <summary>
        /// The visit's tokens (elev.MaintenanceCardVisit.*) for its e-mails.
        /// </summary>
        protected virtual async Task<IList<Token>> GetVisitTokensAsync(elev_maintenance_card_visits elevMaintenanceCardVisit)
        {
            // A new list is made on each call, so tokens never leak from one e-mail to the next.
            var tokens = new List<Token>();
            // The provider appends the visit's tokens to the list it is given.
            await _messageTokenProvider.AddMaintenanceCardVisitTokensAsync(tokens, elevMaintenanceCardVisit);
            return tokens;
        }
        #endregion

        #region Methods

        /// <summary>
        /// The bare controller URL just forwards to List and does no permission check of its own.
        /// </summary>
        public virtual IActionResult Index()
        {
            return RedirectToAction("List");
        }

        /// <summary>
        /// Shows the card grid page; the grid rows arrive later through ElevMaintenanceCardList.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
                return AccessDeniedView();

            //prepare model
            var model = await _elevMaintenanceCardModelFactory.PrepareElevMaintenanceCardSearchModelAsync(new ElevMaintenanceCardSearchModel());

            // The view is addressed by its full plugin path, so it does not depend on
            // view-location conventions.
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevMaintenanceCard/List.cshtml", model);
        }

        /// <summary>
        /// Grid data endpoint: the posted search model carries the paging and filter values, and
        /// the result goes back as JSON.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevMaintenanceCardList(ElevMaintenanceCardSearchModel searchModel)
        {
            // A failed check answers with DataTables-shaped JSON instead of a page, so the grid
            // can show the error.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevMaintenanceCardModelFactory.PrepareElevMaintenanceCardListModelAsync(searchModel);

            return Json(model);
        }
        #endregion

        #region Create / Edit / Delete
        /// <summary>
        /// This GET and the POST both check the maintenance permission.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {

            // Both the GET and the POST check the same permission.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
                return AccessDeniedView();

            //prepare model
            var maintenancemodel = await _elevMaintenanceCardModelFactory.PrepareElevMaintenanceCardModelAsync(new ElevMaintenanceCardModel(), null);

            // The factory fills a new empty model with no card entity, which is the create case.
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevMaintenanceCard/Create.cshtml", maintenancemodel);

        }

        /// <summary>
        /// continueEditing becomes true when the form is posted with the "save-continue" button.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevMaintenanceCardModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
                return AccessDeniedView();

            // An invalid post reruns the GET action, which checks the permission again and returns
            // the create view built from a fresh model.
            if (!ModelState.IsValid)
                return await Create();

            //insert
            var elevMaintenanceCard = await _elevMaintenanceCardModelFactory.MapMaintenanceCardAsync(model);
            // The card is inserted first, so it has its id before the localized descriptions are
            // stored against it.
            await _elev_maintenance_cardService.InsertElevMaintenanceCardAsync(elevMaintenanceCard);

            // Uses the posted PictureId and Name, not the entity.
            await UpdatePictureSeoNamesAsync(model);
            await UpdateAttributeLocalesAsync(elevMaintenanceCard, model);

            // These loads run after the insert; a missing contract or elevator throws with the
            // card already stored and no activity entry written.
            var contract = await _elev_contractService.GetElevContractByIdAsync(elevMaintenanceCard.InstallContractId ?? 0)
                ?? throw new Exception($"Elev Contract cannot be loaded");
            // The elevator is loaded only for its Name in the activity-log comment.
            var elevator = await _elev_elevatorService.GetElevGenElevatorByIdAsync(elevMaintenanceCard.ElevGenElevatorId ?? 0)
                ?? throw new Exception($"Elev cannot be loaded"); ;

            //activity log
            await _customerActivityService.InsertActivityAsync(await _localizationService.GetResourceAsync("SELRABEX.Plugin.Fikatura.ActivityLogNames.AddNewElevMaintenanceCardActivityName"), string.Format(await _localizationService.GetResourceAsync("SELRABEX.Plugin.Fikatura.ActivityLogNames.AddNewElevMaintenanceCardActivityComment"), elevator.Name, contract.ContractNum));

            // The success banner is queued before the role grants, so an exception in them still
            // leaves the card stored.
            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("SELRABEX.Plugin.Fikatura.ActivityLogNames.AddNewElevMaintenanceCardActivityComment.Saved"));

            // The install contract's customer is the one who receives the installation and
            // contract roles.
            var customer = await _customerService.GetCustomerByIdAsync(contract.CustomerId);

            // Only registered customers get the installation role.
            if (await _customerService.IsRegisteredAsync(customer)) {
                var installationRole = await _customerService.GetCustomerRoleBySystemNameAsync(EevatorDefaults.InstallaionsRoleName);

                if (installationRole is null)
                    throw new Exception("Installation role could not be loaded");

                // The mapping is added only if the customer lacks the role, so repeated saves add
                // no duplicates.
                if (!await _customerService.IsInCustomerRoleAsync(customer, installationRole.SystemName))
                    await _customerService.AddCustomerRoleMappingAsync(new CustomerCustomerRoleMapping { CustomerId = customer.Id, CustomerRoleId = installationRole.Id });
            }

            // Unlike the installation role, the contracts role is granted whether or not the
            // customer is registered.
            var contractRole = await _customerService.GetCustomerRoleBySystemNameAsync(EevatorDefaults.ContractsRoleName);

            if (contractRole is null)
                throw new Exception("Contract role could not be loaded");

            // A mapping is added only when the customer does not hold the role yet.
            if (!await _customerService.IsInCustomerRoleAsync(customer, contractRole.SystemName))
                await _customerService.AddCustomerRoleMappingAsync(new CustomerCustomerRoleMapping { CustomerId = customer.Id, CustomerRoleId = contractRole.Id });


            // A null maintenance contract id becomes 0, and a failed lookup throws after the
            // earlier role grants are already stored.
            var elevMaintenanceContract = await _elev_maintenance_contractService.GetElevMaintenanceContractByIdAsync(elevMaintenanceCard.MaintenanceContractId ?? 0)
                ?? throw new Exception($"Elev maintenance contract cannot be loaded");

            // The customer variable is reused for the maintenance contract's customer, who may
            // differ from the install contract's customer.
            customer =  await _customerService.GetCustomerByIdAsync(elevMaintenanceContract.CustomerId);

            // As with installation, only a registered customer gets the maintenance role, and only
            // once.
            if (await _customerService.IsRegisteredAsync(customer)) {
                var maintenanceRole = await _customerService.GetCustomerRoleBySystemNameAsync(EevatorDefaults.MaintenanceRoleName);

                if (maintenanceRole is null)
                    throw new Exception("Maintenance role could not be loaded");

                if (!await _customerService.IsInCustomerRoleAsync(customer, maintenanceRole.SystemName))
                    await _customerService.AddCustomerRoleMappingAsync(new CustomerCustomerRoleMapping { CustomerId = customer.Id, CustomerRoleId = maintenanceRole.Id });
            }

            // A plain "save" returns to the grid; "save-continue" opens the new card's edit page.
            if (!continueEditing)
                return RedirectToAction("List");


            // The route id comes from the inserted entity, which is only set after
            // InsertElevMaintenanceCardAsync.
            return Redirect(Url.Action("Edit", "ElevMaintenanceCard", new { id = elevMaintenanceCard.Id }));
        }

        /// <summary>
        /// Shows a single card's edit page; an unknown id quietly returns to the list rather than
        /// failing.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {

            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
                return AccessDeniedView();

            //try to get a maintenance card with the specified id
            var elevMaintenanceCard = await _elev_maintenance_cardService.GetElevMaintenanceCardByIdAsync(id);

            // A missing card is not an error here; the user just lands on the list.
            if (elevMaintenanceCard == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevMaintenanceCardModelFactory.PrepareElevMaintenanceCardModelAsync(null, elevMaintenanceCard);

            // The factory gets no model and the loaded entity, so the form shows the stored
            // values.
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevMaintenanceCard/Edit.cshtml", model);
        }

        /// <summary>
        /// The action is picked only when the form holds a "save" or "save-continue" field.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevMaintenanceCardModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
                return AccessDeniedView();

            //try to get a maintenance card with the specified id
            var elevMaintenanceCard = await _elev_maintenance_cardService.GetElevMaintenanceCardByIdAsync(model.Id);

            // The card is looked up by the posted model.Id; if it is gone, the post is dropped and
            // the user returns to the list.
            if (elevMaintenanceCard == null)
                return RedirectToAction("List");

            // The role mappings a customer lacks are added on every valid save, the same as in create.
            if (ModelState.IsValid)
            {
                // The factory copies the posted values onto the loaded entity and returns the card
                // that is then saved.
                elevMaintenanceCard = await _elevMaintenanceCardModelFactory.MapMaintenanceCardAsync(elevMaintenanceCard, model);

                // The update is stored before the pictures, locales and role grants, so any throw
                // below leaves the card updated.
                await _elev_maintenance_cardService.UpdateElevMaintenanceCardAsync(elevMaintenanceCard);

                await UpdatePictureSeoNamesAsync(model);
                await UpdateAttributeLocalesAsync(elevMaintenanceCard, model);

                // Same install-contract lookup as in Create; a null id becomes 0, and a failed
                // lookup throws.
                var contract = await _elev_contractService.GetElevContractByIdAsync(elevMaintenanceCard.InstallContractId ?? 0)
                ?? throw new Exception($"Elev Contract cannot be loaded");

                // The install contract's customer is checked for the installation and contract
                // roles.
                var customer = await _customerService.GetCustomerByIdAsync(contract.CustomerId);

                // Registration gates only the installation role, as in Create.
                if(await _customerService.IsRegisteredAsync(customer))

                {
                    var installationRole = await _customerService.GetCustomerRoleBySystemNameAsync(EevatorDefaults.InstallaionsRoleName);

                    if (installationRole is null)
                        throw new Exception("Installation role could not be loaded");

                    if (!await _customerService.IsInCustomerRoleAsync(customer, installationRole.SystemName))
                        await _customerService.AddCustomerRoleMappingAsync(new CustomerCustomerRoleMapping { CustomerId = customer.Id, CustomerRoleId = installationRole.Id });
                }

                // The contracts role is granted without the registration check.
                var contractRole = await _customerService.GetCustomerRoleBySystemNameAsync(EevatorDefaults.ContractsRoleName);
                if (contractRole is null)
                    throw new Exception("Contract role could not be loaded");

                if (!await _customerService.IsInCustomerRoleAsync(customer, contractRole.SystemName))
                    await _customerService.AddCustomerRoleMappingAsync(new CustomerCustomerRoleMapping { CustomerId = customer.Id, CustomerRoleId = contractRole.Id });

                // The maintenance contract's customer gets the maintenance role if registered and
                // not already mapped.
                var elevMaintenanceContract = await _elev_maintenance_contractService.GetElevMaintenanceContractByIdAsync(elevMaintenanceCard.MaintenanceContractId ?? 0)
                ?? throw new Exception($"Elev maintenance contract cannot be loaded");

                // The variable now refers to the maintenance contract's customer.
                customer = await _customerService.GetCustomerByIdAsync(elevMaintenanceContract.CustomerId);

                if(await _customerService.IsRegisteredAsync(customer))
                {
                    var maintenanceRole = await _customerService.GetCustomerRoleBySystemNameAsync(EevatorDefaults.MaintenanceRoleName);

                    if (maintenanceRole is null)
                        throw new Exception("Maintenance role could not be loaded");

                    if (!await _customerService.IsInCustomerRoleAsync(customer, maintenanceRole.SystemName))
                        await _customerService.AddCustomerRoleMappingAsync(new CustomerCustomerRoleMapping { CustomerId = customer.Id, CustomerRoleId = maintenanceRole.Id });

                }
                

            // The banner is shown only after every role grant has succeeded.
            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("SELRABEX.Plugin.Fikatura.ElevMaintenanceCard.Updated"));

                // "save" goes back to the list; "save-continue" reloads this card's edit page.
                if(!continueEditing)
                    return RedirectToAction("List");

                
                // Redirects to the GET Edit with model.Id, so a browser refresh does not post the
                // form again.
                return RedirectToAction("Edit", "ElevMaintenanceCard", new { id = model.Id});

            }

            //prepare model
            model = await _elevMaintenanceCardModelFactory.PrepareElevMaintenanceCardModelAsync(model, elevMaintenanceCard);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevMaintenanceCard/Edit.cshtml", model);
        }

        /// <summary>
        /// Deleting a card is a POST only; an unknown id redirects to the list without an error.
        /// </summary>
        [HttpPost]

        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
                return AccessDeniedView();

            // The card is loaded by the route id; nothing is deleted when it is not found.
            var elevMaintenanceCard = await _elev_maintenance_cardService.GetElevMaintenanceCardByIdAsync(id);

            if (elevMaintenanceCard == null)
                return RedirectToAction("List");

            // Removes the card through the card service; this controller does not touch its visits
            // here.
            await _elev_maintenance_cardService.DeleteElevMaintenanceCardAsync(elevMaintenanceCard);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteNewElevMaintenanceCardActivityName", $"{await _localizationService.GetResourceAsync("SELRABEX.Plugin.Fikatura.ActivityLogNames.AddNewElevMaintenanceCardActivityComment")} ({id})");

            // The activity comment is the localized resource text followed by the id in
            // parentheses, for example id 17 gives "<text> (17)".
            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("SELRABEX.Plugin.Fikatura.ElevMaintenanceCard.Deleted"));

            return RedirectToAction("List");

        }

        /// <summary>
        /// Checks the permission and hands off to the Report controller's ReportMaintenanceCard
        /// action; the id is passed on without being checked here.
        /// </summary>
        public virtual async Task<IActionResult> PrintMaintenanceCardReport(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
                return AccessDeniedView();

            // The id travels as a route value, so the report action itself must deal with ids that
            // do not exist.
            return Redirect(Url.Action("ReportMaintenanceCard", "Report", new { id = id }));
        }
        #endregion
        #region Elev Maintenance Card Visits
        /// <summary>
        /// Grid data for a card's visits; the search model carries the card id along with the
        /// paging values.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevMaintenanceCardVisitss(ElevMaintenanceCardVisitsSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
                return await AccessDeniedDataTablesJson();

            var elevMaintenanceCard = await _elev_maintenance_cardService.GetElevMaintenanceCardByIdAsync(searchModel.ElevMaintenanceCardId);

            // An unknown card throws ArgumentException instead of returning DataTables JSON.
            if (elevMaintenanceCard == null)
                throw new ArgumentException("No order found with the specified id");

            //prepare model
            var model = await _elevMaintenanceCardModelFactory.PrepareElevMaintenanceCardVisitsListModelAsync(searchModel, elevMaintenanceCard);

            return Json(model);
        }

        /// <summary>
        /// Opens the add-visit popup for an existing card; an unknown card id throws.
        /// </summary>
        public virtual async Task<IActionResult> ElevMaintenanceCardVisitCreatePopup(int elevMaintenanceCardId)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
                return AccessDeniedView();

            //try to get a maintenance card with the specified id
            var elevMaintenanceCard = await _elev_maintenance_cardService.GetElevMaintenanceCardByIdAsync(elevMaintenanceCardId);

            // The popup cannot open without its card, so the lookup failure is raised as an
            // exception.
            if (elevMaintenanceCard == null)
                throw new ArgumentException("No order item found with the specified id");

            //prepare model
            var model = await _elevMaintenanceCardModelFactory.PrepareElevMaintenanceCardVisitsModelAsync(new ElevMaintenanceCardVisitsModel(), null, elevMaintenanceCard.Id);

            // The new visit model is tied to the card's id, so the posted form carries
            // ElevMaintenanceCardId back.
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevMaintenanceCard/ElevMaintenanceCardVisitCreatePopup.cshtml", model);
        }

        /// <summary>
        /// Creates a visit from the popup form; a valid post answers JSON rather than a page.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevMaintenanceCardVisitCreatePopup(ElevMaintenanceCardVisitsModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
                return AccessDeniedView();

            //try to get a maintenance card with the specified id
            var elevMaintenanceCard = await _elev_maintenance_cardService.GetElevMaintenanceCardByIdAsync(model.ElevMaintenanceCardId);

            // The card must exist before model validation is even checked.
            if (elevMaintenanceCard == null)
                throw new ArgumentException("No particion event found with the specified id");

            // An invalid post rebuilds the popup view with the posted values further down.
            if (ModelState.IsValid)
            {
                //fill entity from model
                var elevMaintenanceCardVisit = model.ToEntity<elev_maintenance_card_visits>();

                // The visit is inserted before its localized notes, so the notes can be stored
                // against its id.
                await _elev_maintenance_card_visitsService.InsertElevMaintenanceCardVisitsAsync(elevMaintenanceCardVisit);

                //localization
                await UpdateLocalesAsync(elevMaintenanceCardVisit, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewTicketEvent",
                    string.Format(await _localizationService.GetResourceAsync("SELRABEX.Plugin.Fikatura.ActivityLogNames.AddNewTicketEvent.Visit"), elevMaintenanceCard.Name));

                // A JSON { Result = true } reply is all a valid post returns; no visit e-mails are
                // sent on create.
                return Json(new { Result = true });
            }

            //prepare model
            model = await _elevMaintenanceCardModelFactory.PrepareElevMaintenanceCardVisitsModelAsync(model, null, elevMaintenanceCard.Id, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevMaintenanceCard/ElevMaintenanceCardVisitCreatePopup.cshtml", model);
        }

        /// <summary>
        /// Loads one visit and its card for the edit popup; a missing visit or card throws
        /// ArgumentException.
        /// </summary>
        public virtual async Task<IActionResult> ElevMaintenanceCardVisitEditPopup(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
                return AccessDeniedView();

            //try to get a visit with the specified id
            var elevMaintenanceCardVisit = await _elev_maintenance_card_visitsService.GetElevMaintenanceCardVisitsByIdAsync(id);

            // The exception names the id argument, which tells which lookup failed.
            if (elevMaintenanceCardVisit == null)
                throw new ArgumentException("No particion event found with the specified id", nameof(id));

            //try to get a maintenance card with the specified id
            var ticket = await _elev_maintenance_cardService.GetElevMaintenanceCardByIdAsync(elevMaintenanceCardVisit.ElevMaintenanceCardId);

            // The visit's own ElevMaintenanceCardId picks the card, not a value from the request.
            if (ticket == null)
                throw new ArgumentException("No particion event found with the specified id");

            //prepare model
            var model = await _elevMaintenanceCardModelFactory.PrepareElevMaintenanceCardVisitsModelAsync(null, elevMaintenanceCardVisit, ticket.Id, true);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevMaintenanceCard/ElevMaintenanceCardVisitEditPopup.cshtml", model);
        }

        /// <summary>
        /// Saves a visit from the edit popup and sends e-mails chosen by CustomerSignature.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevMaintenanceCardVisitEditPopup(ElevMaintenanceCardVisitsModel model)
        {

            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
                return AccessDeniedView();

            //try to get a visit with the specified id
            var elevMaintenanceCardVisit = await _elev_maintenance_card_visitsService.GetElevMaintenanceCardVisitsByIdAsync(model.Id);
            // The visit is found by model.Id, while the card below comes from the posted
            // ElevMaintenanceCardId.
            if (elevMaintenanceCardVisit == null)
                throw new ArgumentException("No particion event found with the specified id");

            //try to get a maintenance card with the specified id
            var elevMaintenanceCard = await _elev_maintenance_cardService.GetElevMaintenanceCardByIdAsync(model.ElevMaintenanceCardId);

            // A posted card id that loads nothing throws before the visit is changed.
            if (elevMaintenanceCard == null)
                throw new ArgumentException("No order found with the specified id");

            // Only a valid model is mapped, stored and notified; an invalid one redisplays the
            // popup.
            if (ModelState.IsValid)
            {
                //fill entity from model
                elevMaintenanceCardVisit = model.ToEntity(elevMaintenanceCardVisit);
                

                // The update is stored first, so the visit stays saved even if a notice below
                // throws.
                await _elev_maintenance_card_visitsService.UpdateElevMaintenanceCardVisitsAsync(elevMaintenanceCardVisit);

                //localization
                await UpdateLocalesAsync(elevMaintenanceCardVisit, model);


                //activity log
                await _customerActivityService.InsertActivityAsync("EditTicketEvent",
                    string.Format(await _localizationService.GetResourceAsync("SELRABEX.Plugin.Fikatura.ActivityLogNames.AddNewTicketEvent.Visit"), elevMaintenanceCard.Name));

                // A visit the customer signed notifies owners, contract holders and maintainers,
                // then thanks the customer. A visit the customer has not signed tells the customer
                // it can be signed, on every save.
                if (elevMaintenanceCardVisit.CustomerSignature is true) {
                        // Each notice reloads the card and throws on a missing card, role,
                        // contract or customer; a throw stops the later notices and the JSON
                        // reply.
                        await NotifyOwnerGroupThatCustomerSignVisitAsync(elevMaintenanceCardVisit);
                        await NotifyContractGroupThatCustomerSignVisitAsync(elevMaintenanceCardVisit);
                        await NotifyMaintenanceGroupThatCustomerSignVisitAsync(elevMaintenanceCardVisit);
                        await NotifyCustomerThanksForSignVisit(elevMaintenanceCardVisit);
                }
                else
                    await NotifyCustomerThatTechnianSignVisit(elevMaintenanceCardVisit);

                // Reached only after every e-mail call for this branch has completed.
                return Json(new { Result = true });
            }

            //prepare model
            model = await _elevMaintenanceCardModelFactory.PrepareElevMaintenanceCardVisitsModelAsync(model, elevMaintenanceCardVisit, null, true);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevMaintenanceCard/ElevMaintenanceCardVisitEditPopup.cshtml", model);
        }

        /// <summary>
        /// Full-page counterpart of the edit popup; the factory is passed false where the popups
        /// pass true.
        /// </summary>
        public virtual async Task<IActionResult> ElevMaintenanceCardVisitsEditNoPopup(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
                return AccessDeniedView();

            //try to get a visit with the specified id
            var elevMaintenanceCardVisit = await _elev_maintenance_card_visitsService.GetElevMaintenanceCardVisitsByIdAsync(id);

            if (elevMaintenanceCardVisit == null)
                throw new ArgumentException("No particion event found with the specified id", nameof(id));

            //try to get a maintenance card with the specified id
            var elevMaintenanceCard = await _elev_maintenance_cardService.GetElevMaintenanceCardByIdAsync(elevMaintenanceCardVisit.ElevMaintenanceCardId);

            if (elevMaintenanceCard == null)
                throw new ArgumentException("No particion event found with the specified id");

            //prepare model
            var model = await _elevMaintenanceCardModelFactory.PrepareElevMaintenanceCardVisitsModelAsync(null, elevMaintenanceCardVisit, elevMaintenanceCard.Id, false);

            // Uses the page view rather than the popup view for the same visit model.
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevMaintenanceCard/ElevMaintenanceCardVisitEditNoPopup.cshtml", model);
        }

        /// <summary>
        /// Full-page visit save; the ReturnUrl form value is bound but the redirect below is fixed.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevMaintenanceCardVisitsEditNoPopup(ElevMaintenanceCardVisitsModel model, string ReturnUrl)
        {

            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
                return AccessDeniedView();

            //try to get a visit with the specified id
            var elevMaintenanceCardVisit = await _elev_maintenance_card_visitsService.GetElevMaintenanceCardVisitsByIdAsync(model.Id);
            // A missing visit throws ArgumentException before any other lookup.
            if (elevMaintenanceCardVisit == null)
                throw new ArgumentException("No particion event found with the specified id");

            //try to get a maintenance card with the specified id
            var elevMaintenanceCard = await _elev_maintenance_cardService.GetElevMaintenanceCardByIdAsync(model.ElevMaintenanceCardId);

            // The card from the posted id is needed for its Name in the activity comment.
            if (elevMaintenanceCard == null)
                throw new ArgumentException("No order found with the specified id");

            if (ModelState.IsValid)
            {
                //fill entity from model
                elevMaintenanceCardVisit = model.ToEntity(elevMaintenanceCardVisit);

                // Here the notice goes out before the update is stored. If a notice throws, the
                // visit changes are not saved. A visit the customer signed gets the thanks.
                if(elevMaintenanceCardVisit.CustomerSignature is true)
                {
                        await NotifyCustomerThanksForSignVisit(elevMaintenanceCardVisit);
                }

                // Stored after the thanks e-mail, so a failed send leaves this visit unsaved.
                await _elev_maintenance_card_visitsService.UpdateElevMaintenanceCardVisitsAsync(elevMaintenanceCardVisit);

                //localization
                await UpdateLocalesAsync(elevMaintenanceCardVisit, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditTicketEvent",
                    string.Format(await _localizationService.GetResourceAsync("SELRABEX.Plugin.Fikatura.ActivityLogNames.AddNewTicketEvent.Visit"), elevMaintenanceCard.Name));

                // Returns to this page's GET for the same visit, so a refresh does not post the
                // form again.
                return RedirectToAction("ElevMaintenanceCardVisitsEditNoPopup", new { id = model.Id });
            }

            //prepare model
            model = await _elevMaintenanceCardModelFactory.PrepareElevMaintenanceCardVisitsModelAsync(model, elevMaintenanceCardVisit, null, false);

            //if we got this far, something failed, redisplay form
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevMaintenanceCard/ElevMaintenanceCardVisitEditNoPopup.cshtml", model);
        }

        /// <summary>
        /// Deletes a visit by id; both the visit and its card must load, or ArgumentException is
        /// thrown before the delete.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevMaintenanceCardVisitsDelete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageMaintenance))
                return AccessDeniedView();

            //try to get a visit with the specified id
            var elevMaintenanceCardVisit = await _elev_maintenance_card_visitsService.GetElevMaintenanceCardVisitsByIdAsync(id)
                ?? throw new ArgumentException("No particion event found with the specified id", nameof(id));

            //try to get a maintenance card with the specified id
            var elevMaintenanceCard = await _elev_maintenance_cardService.GetElevMaintenanceCardByIdAsync(elevMaintenanceCardVisit.ElevMaintenanceCardId)
                ?? throw new ArgumentException("No particion event found with the specified id");

            // The card was loaded only for its Name in the log, so a visit whose card is gone
            // cannot be deleted here.
            await _elev_maintenance_card_visitsService.DeleteElevMaintenanceCardVisitsAsync(elevMaintenanceCardVisit);

            //activity log
            await _customerActivityService.InsertActivityAsync("SELRABEX.Plugin.Fikatura.ActivityLogNames.AddNewTicketEvent.Visit",
                string.Format(await _localizationService.GetResourceAsync("SELRABEX.Plugin.Fikatura.ActivityLogNames.AddNewTicketEvent.Visit"), elevMaintenanceCard.Name));
            // Replies with an empty JSON result instead of a redirect, for the grid's delete call.
            return new NullJsonResult();

        }

        #endregion

        #endregion
    }
}
