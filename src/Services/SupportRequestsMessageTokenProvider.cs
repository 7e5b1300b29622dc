/*
 * Builds message-template tokens for the plugin's records: support requests, contract and
 * maintenance-contract instalment details, maintenance card visits, maintenance contracts, receipt
 * reports, quotes and contracts. Each Add method appends the record's own fields to the caller's
 * token list under 'elev.'-prefixed names, walks through the repositories to any parent contract
 * it needs, and finishes by looking up the owning customer and appending the inherited customer
 * tokens. The scheduled reminder tasks call the due-date variants, which add only the date, the
 * contract id and the customer. All tokens are offered under the single SupportRequestToken group.
 */
using Microsoft.AspNetCore.Http;
using Nop.Core;
using Nop.Data;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Messages;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Services.Catalog;
using Nop.Services.Common;
using Nop.Services.Configuration;
using Nop.Services.Customers;
using Nop.Services.Directory;
using Nop.Services.Localization;
using Nop.Services.Messages;
using Nop.Services.Orders;
using Nop.Services.Seo;
using Nop.Services.Shipping;
using Nop.Services.Stores;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    public partial class SupportRequestsMessageTokenProvider : MessageTokenProvider
    {
        #region Fields

        /// <summary>
        /// Contract rows, searched by the ElevArtContractValueId they point to when a contract
        /// value detail needs its contract.
        /// </summary>
        private readonly IRepository<elev_contract> _elevArtContarctRepository;
        /// <summary>
        /// Contract value rows, fetched by the id that a contract value detail holds.
        /// </summary>
        private readonly IRepository<elev_art_contract_value> _elevArtContractValueRepository;
        /// <summary>
        /// Maintenance cards, read only to learn which customer owns a visit.
        /// </summary>
        private readonly IRepository<elev_maintenance_card> _elevMaintenanceCardRepository;
        /// <summary>
        /// Maintenance contracts, found by the value id they point to, starting from a detail.
        /// </summary>
        private readonly IRepository<elev_maintenance_contract> _elevMaintenanceContractRepository;
        /// <summary>
        /// Maintenance contract value rows, reached either from a detail's value id or from a
        /// contract's own value id.
        /// </summary>
        private readonly IRepository<elev_maintenance_contract_value> _elevMaintenanceContractValueRepository;

        #endregion

        #region Ctor

        /// <summary>
        /// Only the customer service is handed to the base constructor. The five repositories are
        /// kept for the walks from details and visits up to their parent rows.
        /// </summary>
        public SupportRequestsMessageTokenProvider(ICustomerService customerService,
            IRepository<elev_contract> elevArtContarctRepository,
            IRepository<elev_art_contract_value> elevArtContractValueRepository,
            IRepository<elev_maintenance_card> elevMaintenanceCardRepository,
            IRepository<elev_maintenance_contract> elevMaintenanceContractRepository,
            IRepository<elev_maintenance_contract_value> elevMaintenanceContractValueRepository) : base(customerService)
        {
            _elevArtContarctRepository = elevArtContarctRepository;
            _elevArtContractValueRepository = elevArtContractValueRepository;
            _elevMaintenanceCardRepository = elevMaintenanceCardRepository;
            _elevMaintenanceContractRepository = elevMaintenanceContractRepository;
            _elevMaintenanceContractValueRepository = elevMaintenanceContractValueRepository;
        }

        #endregion

        /// <summary>
        /// Adds the request's own fields, then the customer who raised it. Priority, department and
        /// status go in as their stored ids, not as names.
        /// </summary>
        public virtual async Task AddSupportRequestTokensAsync(IList<Token> tokens, support_request supportRequest)
        {
            tokens.Add(new Token("elev.SupportRequest.ID", supportRequest.Id));
            // The Title token carries the subject field, and Details carries MessageText.
            tokens.Add(new Token("elev.SupportRequest.Title", supportRequest.subject));
            tokens.Add(new Token("elev.SupportRequest.Details", supportRequest.MessageText));
            tokens.Add(new Token("elev.SupportRequest.Priority", supportRequest.priority_id));
            tokens.Add(new Token("elev.SupportRequest.Department", supportRequest.department_id));
            tokens.Add(new Token("elev.SupportRequest.Status", supportRequest.support_status_id));

            //customer
            var customer = await _customerService.GetCustomerByIdAsync(supportRequest.CustomerId);
            await AddCustomerTokensAsync(tokens, customer);
        }
        /// <summary>
        /// Walks up two levels, from detail to contract value to the maintenance contract that
        /// holds the value, before adding anything. Both lookups must return a row, because their
        /// fields are read directly.
        /// </summary>
        public virtual async Task AddMaintenanceContractValueDetailTokensAsync(IList<Token> tokens, elev_maintenance_contract_value_detail elevArtContractValueDetail)
        {
            // Only the Id of this value row is used, as the key for the contract query below.
            var elevMaintenanceContractValue = await _elevMaintenanceContractValueRepository.GetByIdAsync(elevArtContractValueDetail.ElevMaintenanceContractValueId);

            // There is no ordering, so if several contracts share this value id, whichever the
            // query returns first supplies the contract tokens.
            var elevMaintenanceContract = await _elevMaintenanceContractRepository.Table.FirstOrDefaultAsync(c => c.ElevMaintenanceContractValueId == elevMaintenanceContractValue.Id);

            // Detail tokens use the elev.MaintenanceContractValueDetail prefix. Every value goes
            // in as stored, with no formatting or currency conversion.
            tokens.Add(new Token("elev.MaintenanceContractValueDetail.DepartmentName", elevArtContractValueDetail.department_name));
            tokens.Add(new Token("elev.MaintenanceContractValueDetail.BrandType", elevArtContractValueDetail.brand_type));
            tokens.Add(new Token("elev.MaintenanceContractValueDetail.ModelType", elevArtContractValueDetail.model_type));
            tokens.Add(new Token("elev.MaintenanceContractValueDetail.GeneratorType", elevArtContractValueDetail.generator_type));
            tokens.Add(new Token("elev.MaintenanceContractValueDetail.MachineRoomType", elevArtContractValueDetail.machine_room_type));
            tokens.Add(new Token("elev.MaintenanceContractValueDetail.VfaType", elevArtContractValueDetail.vfa_type));
            tokens.Add(new Token("elev.MaintenanceContractValueDetail.MfcType", elevArtContractValueDetail.mfc_type));
            tokens.Add(new Token("elev.MaintenanceContractValueDetail.MachineryType", elevArtContractValueDetail.machinery_type));
            tokens.Add(new Token("elev.MaintenanceContractValueDetail.SpeedGovernorType", elevArtContractValueDetail.speed_governor_type));
            tokens.Add(new Token("elev.MaintenanceContractValueDetail.ProtectivePackageType", elevArtContractValueDetail.protective_package_type));
            tokens.Add(new Token("elev.MaintenanceContractValueDetail.MiscelleneousItemsType", elevArtContractValueDetail.miscelleneous_items_type));
            tokens.Add(new Token("elev.MaintenanceContractValueDetail.CpsType", elevArtContractValueDetail.cps_type));
            tokens.Add(new Token("elev.MaintenanceContractValueDetail.TractionSystemGearType", elevArtContractValueDetail.traction_system_gear_type));
            tokens.Add(new Token("elev.MaintenanceContractValueDetail.ServiceAgreementType", elevArtContractValueDetail.service_agreement_type));
            tokens.Add(new Token("elev.MaintenanceContractValueDetail.UndefinedItemsType", elevArtContractValueDetail.undefined_items_type));
            // The totals and payment figures come from the detail line itself, not from the parent
            // value row.
            tokens.Add(new Token("elev.MaintenanceContractValueDetail.TotalBeforeDiscount", elevArtContractValueDetail.total_before_discount));
            tokens.Add(new Token("elev.MaintenanceContractValueDetail.TotalAfterDiscount", elevArtContractValueDetail.total_after_discount));
            // DueDateExpir holds the detail's DueDate and InstalmentsVal holds its Payment. The
            // due-date reminder variant sends only the first of these.
            tokens.Add(new Token("elev.MaintenanceContractValueDetail.DueDateExpir", elevArtContractValueDetail.DueDate));
            tokens.Add(new Token("elev.MaintenanceContractValueDetail.InstalmentsVal", elevArtContractValueDetail.Payment));
            tokens.Add(new Token("elev.MaintenanceContractValueDetail.UndefinedValue", elevArtContractValueDetail.undefined_value));
            tokens.Add(new Token("elev.MaintenanceContractValueDetail.UndefinedLine", elevArtContractValueDetail.undefined_line));
            // InstalmentsPercent carries PaymentPercentage as stored.
            tokens.Add(new Token("elev.MaintenanceContractValueDetail.InstalmentsPercent", elevArtContractValueDetail.PaymentPercentage));

            //Maintenance Contract CustomProperties
            tokens.Add(new Token("elev.MaintenanceContract.ID", elevMaintenanceContract.Id));
            // customer_ref, city, address and the company fields are copied as stored.
            // company_name appears here but not in AddMaintenanceContractTokensAsync.
            tokens.Add(new Token("elev.MaintenanceContract.customer_ref", elevMaintenanceContract.customer_ref));
            // agree_no is filled from MaintenanceContractNum, and the two date tokens below come
            // from the start and end dates.
            tokens.Add(new Token("elev.MaintenanceContract.agree_no", elevMaintenanceContract.MaintenanceContractNum));
            tokens.Add(new Token("elev.MaintenanceContract.city", elevMaintenanceContract.city));
            tokens.Add(new Token("elev.MaintenanceContract.address", elevMaintenanceContract.address));
            tokens.Add(new Token("elev.MaintenanceContract.company_email", elevMaintenanceContract.company_email));
            tokens.Add(new Token("elev.MaintenanceContract.company_name", elevMaintenanceContract.company_name));
            tokens.Add(new Token("elev.MaintenanceContract.company_mobile", elevMaintenanceContract.company_mobile));
            tokens.Add(new Token("elev.MaintenanceContract.date_contract_from", elevMaintenanceContract.MaintenanceContractStartDateUtc));
            tokens.Add(new Token("elev.MaintenanceContract.date_contract_to", elevMaintenanceContract.MaintenanceContractEndDateUtc));
            tokens.Add(new Token("elev.MaintenanceContract.company_number", elevMaintenanceContract.company_number));

            //customer
            var customer = await _customerService.GetCustomerByIdAsync(elevMaintenanceContract.CustomerId);
            // The customer comes from the contract's CustomerId, not from the detail.
            await AddCustomerTokensAsync(tokens, customer);

            return;
        }
        /// <summary>
        /// Adds a maintenance card visit's fields, then the customer who owns the visit's card.
        /// </summary>
        public virtual async Task AddMaintenanceCardVisitTokensAsync(IList<Token> tokens, elev_maintenance_card_visits elevMaintenanceCardVisits)
        {
            // The card is fetched only for its CustomerId; none of its own fields become tokens.
            var elevMaintenanceCard = await _elevMaintenanceCardRepository.GetByIdAsync(elevMaintenanceCardVisits.ElevMaintenanceCardId);

            tokens.Add(new Token("elev.MaintenanceCardVisit.ID", elevMaintenanceCardVisits.Id));
            // MaintenanceCardDesc carries the visit's Notes.
            tokens.Add(new Token("elev.MaintenanceCardVisit.MaintenanceCardDesc", elevMaintenanceCardVisits.Notes));
            tokens.Add(new Token("elev.MaintenanceCardVisit.VisitDateTime", elevMaintenanceCardVisits.VisitDateUtc));
            tokens.Add(new Token("elev.MaintenanceCardVisit.VisitTotalHours", elevMaintenanceCardVisits.total_hours));

            //customer
            var customer = await _customerService.GetCustomerByIdAsync(elevMaintenanceCard.CustomerId);
            // The visit's customer is the card's owner; the card must exist because its CustomerId
            // is read directly.
            await AddCustomerTokensAsync(tokens, customer);
        }
        /// <summary>
        /// Same shape as the maintenance detail method, but for contract value details: detail
        /// fields first, then the contract found through the value row, then its customer. Both the
        /// value row and the contract must exist, because their fields are read directly.
        /// </summary>
        public virtual async Task AddContractValueDetailTokensAsync(IList<Token> tokens, elev_art_contract_value_detail elevArtContractValueDetail)
        {
            var elevArtContractValue = await _elevArtContractValueRepository.GetByIdAsync(elevArtContractValueDetail.ElevArtContractValueId);

            // When several contracts point at this value id, the first one the query returns is
            // used.
            var elevContract = await _elevArtContarctRepository.Table.FirstOrDefaultAsync(c => c.ElevArtContractValueId == elevArtContractValue.Id);

            // Contract detail tokens use the elev.ContractValueDetail prefix. The set differs from
            // the maintenance one, for example TractionSystemType and PackageType in place of the
            // traction gear and protective package types.
            tokens.Add(new Token("elev.ContractValueDetail.DepartmentName", elevArtContractValueDetail.department_name));
            tokens.Add(new Token("elev.ContractValueDetail.BrandType", elevArtContractValueDetail.brand_type));
            tokens.Add(new Token("elev.ContractValueDetail.MachineRoomType", elevArtContractValueDetail.machine_room_type));
            tokens.Add(new Token("elev.ContractValueDetail.ModelType", elevArtContractValueDetail.model_type));
            tokens.Add(new Token("elev.ContractValueDetail.TractionSystemType", elevArtContractValueDetail.traction_system_type));
            tokens.Add(new Token("elev.ContractValueDetail.PackageType", elevArtContractValueDetail.package_type));
            tokens.Add(new Token("elev.ContractValueDetail.LiftingAccessoriesType", elevArtContractValueDetail.lifting_accessories_type));
            tokens.Add(new Token("elev.ContractValueDetail.MfcDisplayType", elevArtContractValueDetail.mfc_display_type));
            tokens.Add(new Token("elev.ContractValueDetail.MfcType", elevArtContractValueDetail.mfc_type));
            tokens.Add(new Token("elev.ContractValueDetail.GeneratorType", elevArtContractValueDetail.generator_type));
            tokens.Add(new Token("elev.ContractValueDetail.OthersType", elevArtContractValueDetail.others_type));
            tokens.Add(new Token("elev.ContractValueDetail.ContactCounterType", elevArtContractValueDetail.contact_counter_type));
            tokens.Add(new Token("elev.ContractValueDetail.ControlPanelTerminalType", elevArtContractValueDetail.control_panel_terminal_type));
            tokens.Add(new Token("elev.ContractValueDetail.OperatingSystemType", elevArtContractValueDetail.operating_system_type));
            tokens.Add(new Token("elev.ContractValueDetail.DriverSystemType", elevArtContractValueDetail.driver_system_type));
            tokens.Add(new Token("elev.ContractValueDetail.CpsType", elevArtContractValueDetail.cps_type));
            tokens.Add(new Token("elev.ContractValueDetail.ValueType", elevArtContractValueDetail.value_type));
            // The instalment amount goes in as InstalmentsValue here, not InstalmentsVal as in the
            // maintenance variant.
            tokens.Add(new Token("elev.ContractValueDetail.DueDateExpir", elevArtContractValueDetail.DueDate));
            tokens.Add(new Token("elev.ContractValueDetail.InstalmentsValue", elevArtContractValueDetail.Payment));
            tokens.Add(new Token("elev.ContractValueDetail.UndefinedItem", elevArtContractValueDetail.undefined_item));
            tokens.Add(new Token("elev.ContractValueDetail.UndefinedLine", elevArtContractValueDetail.undefined_line));
            tokens.Add(new Token("elev.ContractValueDetail.InstalmentsPercent", elevArtContractValueDetail.PaymentPercentage));
            tokens.Add(new Token("elev.ContractValueDetail.TotalBeforeDiscount", elevArtContractValueDetail.total_before_discount));
            tokens.Add(new Token("elev.ContractValueDetail.TotalAfterDiscount", elevArtContractValueDetail.total_after_discount));

            //Contract CustomProperties
            tokens.Add(new Token("elev.Contract.ID", elevContract.Id));
            // The contract tokens from here on match AddContractTokensAsync name for name, so one
            // template can serve either source.
            tokens.Add(new Token("elev.Contract.City", elevContract.city));
            tokens.Add(new Token("elev.Contract.Address", elevContract.address));
            tokens.Add(new Token("elev.Contract.customer_ref", elevContract.customer_ref));
            // agree_no carries ContractNum, and date_contract_from below takes ContractDateUtc.
            tokens.Add(new Token("elev.Contract.agree_no", elevContract.ContractNum));
            tokens.Add(new Token("elev.Contract.company_email", elevContract.company_email));
            tokens.Add(new Token("elev.Contract.company_name", elevContract.company_name));
            tokens.Add(new Token("elev.Contract.company_mobile", elevContract.company_mobile));
            tokens.Add(new Token("elev.Contract.date_contract_from", elevContract.ContractDateUtc));
            tokens.Add(new Token("elev.Contract.date_contract_to", elevContract.date_contract_to));
            tokens.Add(new Token("elev.Contract.company_number", elevContract.company_number));

            //customer
            var customer = await _customerService.GetCustomerByIdAsync(elevContract.CustomerId);
            // The customer id is read from the contract, so the customer tokens describe the
            // contract's owner.
            await AddCustomerTokensAsync(tokens, customer);

            return;
        }

        /// <summary>
        /// Reminder variant that fills only the due date, the contract id and the customer.
        /// contractNum is not read here.
        /// </summary>
        public virtual async Task AddContractValueDetailDueDateExpirTokensAsync(IList<Token> tokens, elev_art_contract_value_detail elevArtContractValueDetail,string contractNum)
        {
            // The same two-step walk as the full detail method, used here by the contract
            // instalment reminder task.
            var elevArtContractValue = await _elevArtContractValueRepository.GetByIdAsync(elevArtContractValueDetail.ElevArtContractValueId);

            // The contract is looked up by the value row's Id; with several matches, the first one
            // returned is used.
            var elevContract = await _elevArtContarctRepository.Table.FirstOrDefaultAsync(c => c.ElevArtContractValueId == elevArtContractValue.Id);

            // Only DueDateExpir is taken from the detail; the amount and the other detail fields
            // are not added as tokens here.
            tokens.Add(new Token("elev.ContractValueDetail.DueDateExpir", elevArtContractValueDetail.DueDate));

            //Contract CustomProperties
            tokens.Add(new Token("elev.Contract.ID", elevContract.Id));

            //customer
            var customer = await _customerService.GetCustomerByIdAsync(elevContract.CustomerId);
            // The customer tokens describe the contract's owner, looked up here independently of
            // the customer the task sends the email to.
            await AddCustomerTokensAsync(tokens, customer);
        }

        /// <summary>
        /// Maintenance counterpart of the reminder variant above, called by the maintenance
        /// instalment task. It adds the detail's due date, the contract id and the customer.
        /// contractNum is not read; the contract is found again from the value id.
        /// </summary>
        public virtual async Task AddMaintenanceContractValueDetailDueDateExpirTokensAsync(IList<Token> tokens, elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail,string contractNum)
        {
            var elevMaintenanceContractValue = await _elevMaintenanceContractValueRepository.GetByIdAsync(elevMaintenanceContractValueDetail.ElevMaintenanceContractValueId);

            // If several maintenance contracts share the value id, the first one returned is used.
            var elevMaintenanceContract = await _elevMaintenanceContractRepository.Table.FirstOrDefaultAsync(c => c.ElevMaintenanceContractValueId == elevMaintenanceContractValue.Id);

            // The token name matches the full maintenance detail method's, so the same template
            // placeholder works for either.
            tokens.Add(new Token("elev.MaintenanceContractValueDetail.DueDateExpir", elevMaintenanceContractValueDetail.DueDate));

            //Contract CustomProperties
            tokens.Add(new Token("elev.MaintenanceContract.ID", elevMaintenanceContract.Id));

            //customer
            var customer = await _customerService.GetCustomerByIdAsync(elevMaintenanceContract.CustomerId);
            // The customer tokens come from the maintenance contract's CustomerId.
            await AddCustomerTokensAsync(tokens, customer);
        }
        /// <summary>
        /// Reads the value row through the id stored on the contract.
        /// </summary>
        public virtual async Task AddMaintenanceContractTokensAsync(IList<Token> tokens, elev_maintenance_contract elevMaintenanceContract)
        {
            // Here the contract points to its value row, the reverse of the detail methods, which
            // search contracts by value id. The value row must exist, because its fields are read
            // directly.
            var elevMaintenanceContractValue = await _elevMaintenanceContractValueRepository.GetByIdAsync(elevMaintenanceContract.ElevMaintenanceContractValueId);

            // Value-level tokens use the elev.MaintenanceContractValue prefix, distinct from the
            // detail-level names, so a template can hold both without clashes.
            tokens.Add(new Token("elev.MaintenanceContractValue.DepartmentName", elevMaintenanceContractValue.department_name));
            tokens.Add(new Token("elev.MaintenanceContractValue.BrandType", elevMaintenanceContractValue.brand_type));
            tokens.Add(new Token("elev.MaintenanceContractValue.ModelType", elevMaintenanceContractValue.model_type));
            tokens.Add(new Token("elev.MaintenanceContractValue.GeneratorType", elevMaintenanceContractValue.generator_type));
            tokens.Add(new Token("elev.MaintenanceContractValue.MachineRoomType", elevMaintenanceContractValue.machine_room_type));
            tokens.Add(new Token("elev.MaintenanceContractValue.VfaType", elevMaintenanceContractValue.vfa_type));
            tokens.Add(new Token("elev.MaintenanceContractValue.MfcType", elevMaintenanceContractValue.mfc_type));
            tokens.Add(new Token("elev.MaintenanceContractValue.MachineryType", elevMaintenanceContractValue.machinery_type));
            tokens.Add(new Token("elev.MaintenanceContractValue.SpeedGovernorType", elevMaintenanceContractValue.speed_governor_type));
            tokens.Add(new Token("elev.MaintenanceContractValue.ProtectivePackageType", elevMaintenanceContractValue.protective_package_type));
            tokens.Add(new Token("elev.MaintenanceContractValue.MiscelleneousItemsType", elevMaintenanceContractValue.miscelleneous_items_type));
            tokens.Add(new Token("elev.MaintenanceContractValue.CpsType", elevMaintenanceContractValue.cps_type));
            tokens.Add(new Token("elev.MaintenanceContractValue.TractionSystemGearType", elevMaintenanceContractValue.traction_system_gear_type));
            tokens.Add(new Token("elev.MaintenanceContractValue.ServiceAgreementType", elevMaintenanceContractValue.service_agreement_type));
            tokens.Add(new Token("elev.MaintenanceContractValue.UndefinedItemsType", elevMaintenanceContractValue.undefined_items_type));
            // TotalBeforeDiscount takes SumWithoutTax and TotalAfterDiscount takes TotalWithTax,
            // so these carry the tax-exclusive and tax-inclusive sums, not the discount totals the
            // detail methods send under matching names.
            tokens.Add(new Token("elev.MaintenanceContractValue.TotalBeforeDiscount", elevMaintenanceContractValue.SumWithoutTax));
            tokens.Add(new Token("elev.MaintenanceContractValue.TotalAfterDiscount", elevMaintenanceContractValue.TotalWithTax));
            // The due date here is the value row's due_date_expir, not a detail line's date.
            tokens.Add(new Token("elev.MaintenanceContractValue.DueDateExpir", elevMaintenanceContractValue.due_date_expir));

            //Maintenance Contract CustomProperties
            tokens.Add(new Token("elev.MaintenanceContract.ID", elevMaintenanceContract.Id));
            // The contract tokens are as in the detail method, less company_name.
            tokens.Add(new Token("elev.MaintenanceContract.customer_ref", elevMaintenanceContract.customer_ref));
            tokens.Add(new Token("elev.MaintenanceContract.agree_no", elevMaintenanceContract.MaintenanceContractNum));
            tokens.Add(new Token("elev.MaintenanceContract.city", elevMaintenanceContract.city));
            tokens.Add(new Token("elev.MaintenanceContract.address", elevMaintenanceContract.address));
            tokens.Add(new Token("elev.MaintenanceContract.company_email", elevMaintenanceContract.company_email));
            tokens.Add(new Token("elev.MaintenanceContract.company_mobile", elevMaintenanceContract.company_mobile));
            tokens.Add(new Token("elev.MaintenanceContract.date_contract_from", elevMaintenanceContract.MaintenanceContractStartDateUtc));
            tokens.Add(new Token("elev.MaintenanceContract.date_contract_to", elevMaintenanceContract.MaintenanceContractEndDateUtc));
            tokens.Add(new Token("elev.MaintenanceContract.company_number", elevMaintenanceContract.company_number));

            //customer
            var customer = await _customerService.GetCustomerByIdAsync(elevMaintenanceContract.CustomerId);
            await AddCustomerTokensAsync(tokens, customer);

            return;
        }
        /// <summary>
        /// Receipt reports need no parent lookup, because the customer id sits on the report
        /// itself.
        /// </summary>
        public virtual async Task AddReceiptReportTokensAsync(IList<Token> tokens, elev_receipt_report elevReceiptReport)
        {
            // ReportType carries Title, and IdentifyText below carries ReportNumber.
            tokens.Add(new Token("elev.ReceiptReportValue.ReportType", elevReceiptReport.Title));
            tokens.Add(new Token("elev.ReceiptReportValue.Quantity", elevReceiptReport.quantity));
            // Quantity and total price are copied as stored; no unit price is derived.
            tokens.Add(new Token("elev.ReceiptReportValue.TotalPrice", elevReceiptReport.total_price));
            tokens.Add(new Token("elev.ReceiptReportValue.CurrentLocation", elevReceiptReport.current_location));
            tokens.Add(new Token("elev.ReceiptReportValue.IdentifyText", elevReceiptReport.ReportNumber));

            //customer
            var customer = await _customerService.GetCustomerByIdAsync(elevReceiptReport.CustomerId);
            await AddCustomerTokensAsync(tokens, customer);


            return;
        }
        /// <summary>
        /// Quotes also hold their customer id directly, so no repository is used.
        /// </summary>
        public virtual async Task AddQuoteTokensAsync(IList<Token> tokens, elev_quote elevQuote)
        {
            // The ID token carries QuoteId rather than the entity Id.
            tokens.Add(new Token("elev.Quote.ID", elevQuote.QuoteId));
            // The price parts (transportation, installation, testing, office, other supports) each
            // get their own token beside the total; nothing is summed here.
            tokens.Add(new Token("elev.Quote.TotalPrice", elevQuote.total_price));
            tokens.Add(new Token("elev.Quote.Transportation", elevQuote.transportation));
            tokens.Add(new Token("elev.Quote.Installation", elevQuote.installation));
            tokens.Add(new Token("elev.Quote.Testing", elevQuote.testing));
            tokens.Add(new Token("elev.Quote.Office", elevQuote.office));
            tokens.Add(new Token("elev.Quote.OtherSupports", elevQuote.other_supports));
            // The warranty passes through Convert.ToInt32, so the token holds an int rather than
            // the stored value.
            tokens.Add(new Token("elev.Quote.Warrenty", Convert.ToInt32(elevQuote.warrenty)));
            //customer
            var customer = await _customerService.GetCustomerByIdAsync(elevQuote.CustomerId);
            await AddCustomerTokensAsync(tokens, customer);
        }
        /// <summary>
        /// Contract tokens without any value detail, read straight from the contract passed in and
        /// then its customer.
        /// </summary>
        public virtual async Task AddContractTokensAsync(IList<Token> tokens, elev_contract elevContract)
        {
            // Unlike the detail methods, nothing is fetched before the customer; the contract
            // passed in supplies every value.
            tokens.Add(new Token("elev.Contract.ID", elevContract.Id));
            tokens.Add(new Token("elev.Contract.City", elevContract.city));
            tokens.Add(new Token("elev.Contract.Address", elevContract.address));
            tokens.Add(new Token("elev.Contract.customer_ref", elevContract.customer_ref));
            tokens.Add(new Token("elev.Contract.agree_no", elevContract.ContractNum));
            tokens.Add(new Token("elev.Contract.company_email", elevContract.company_email));
            tokens.Add(new Token("elev.Contract.company_name", elevContract.company_name));
            tokens.Add(new Token("elev.Contract.company_mobile", elevContract.company_mobile));
            tokens.Add(new Token("elev.Contract.date_contract_from", elevContract.ContractDateUtc));
            tokens.Add(new Token("elev.Contract.date_contract_to", elevContract.date_contract_to));
            tokens.Add(new Token("elev.Contract.company_number", elevContract.company_number));
            //customer
            var customer = await _customerService.GetCustomerByIdAsync(elevContract.CustomerId);
            await AddCustomerTokensAsync(tokens, customer);
        }
        /// <summary>
        /// Every template gets the same single group, whichever template is passed in, so all of
        /// these tokens are offered together.
        /// </summary>
        public override IEnumerable<string> GetTokenGroups(MessageTemplate messageTemplate)
        {
            return new[] { TokenGroupNames.SupportRequestToken };
        }
    }
}
