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

        private readonly IRepository<elev_contract> _elevArtContarctRepository;
        private readonly IRepository<elev_art_contract_value> _elevArtContractValueRepository;
        private readonly IRepository<elev_maintenance_card> _elevMaintenanceCardRepository;
        private readonly IRepository<elev_maintenance_contract> _elevMaintenanceContractRepository;
        private readonly IRepository<elev_maintenance_contract_value> _elevMaintenanceContractValueRepository;

        #endregion

        #region Ctor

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
        /// Adds the support request fields first and the customer tokens last, so a template using
        /// this group gets both sets in one pass.
        /// </summary>
        public virtual async Task AddSupportRequestTokensAsync(IList<Token> tokens, support_request supportRequest)
        {
            tokens.Add(new Token("elev.SupportRequest.ID", supportRequest.Id));
            tokens.Add(new Token("elev.SupportRequest.Details", supportRequest.MessageText));

            //customer
            var customer = await _customerService.GetCustomerByIdAsync(supportRequest.CustomerId);
            // The customer lookup comes after the request tokens; whatever AddCustomerTokensAsync
            // does with the looked-up customer decides how customer tokens render.
            await AddCustomerTokensAsync(tokens, customer);
        }
        /// <summary>
        /// Walks up two levels, from detail to contract value to the maintenance contract that
        /// holds the value, before adding anything. Both lookups must return a row, because their
        /// fields are read directly.
        /// </summary>
        public virtual async Task AddMaintenanceContractValueDetailTokensAsync(IList<Token> tokens, elev_maintenance_contract_value_detail elevArtContractValueDetail)
        {
            var elevMaintenanceContractValue = await _elevMaintenanceContractValueRepository.GetByIdAsync(elevArtContractValueDetail.ElevMaintenanceContractValueId);

            // The contract id is only reachable through the parent value row, so this lookup must
            // follow the one above.
            var elevMaintenanceContract = await _elevMaintenanceContractRepository.Table.FirstOrDefaultAsync(c => c.ElevMaintenanceContractValueId == elevMaintenanceContractValue.Id);

            // The due date goes in unformatted, so the token's output depends on how Token renders
            // the stored value.
            tokens.Add(new Token("elev.MaintenanceContractValueDetail.DueDateExpir", elevArtContractValueDetail.DueDate));
            tokens.Add(new Token("elev.MaintenanceContractValueDetail.InstalmentsVal", elevArtContractValueDetail.Payment));
            tokens.Add(new Token("elev.MaintenanceContractValueDetail.InstalmentsPercent", elevArtContractValueDetail.PaymentPercentage));

            //Maintenance Contract CustomProperties
            tokens.Add(new Token("elev.MaintenanceContract.ID", elevMaintenanceContract.Id));
            tokens.Add(new Token("elev.MaintenanceContract.agree_no", elevMaintenanceContract.MaintenanceContractNum));
            tokens.Add(new Token("elev.MaintenanceContract.date_contract_from", elevMaintenanceContract.MaintenanceContractStartDateUtc));
            tokens.Add(new Token("elev.MaintenanceContract.date_contract_to", elevMaintenanceContract.MaintenanceContractEndDateUtc));

            //customer
            var customer = await _customerService.GetCustomerByIdAsync(elevMaintenanceContract.CustomerId);
            await AddCustomerTokensAsync(tokens, customer);

            return;
        }
        /// <summary>
        /// Reaches the card through the visit to find the customer, because the visit row carries
        /// only the card id.
        /// </summary>
        public virtual async Task AddMaintenanceCardVisitTokensAsync(IList<Token> tokens, elev_maintenance_card_visits elevMaintenanceCardVisits)
        {
            var elevMaintenanceCard = await _elevMaintenanceCardRepository.GetByIdAsync(elevMaintenanceCardVisits.ElevMaintenanceCardId);

            tokens.Add(new Token("elev.MaintenanceCardVisit.ID", elevMaintenanceCardVisits.Id));
            tokens.Add(new Token("elev.MaintenanceCardVisit.MaintenanceCardDesc", elevMaintenanceCardVisits.Notes));
            tokens.Add(new Token("elev.MaintenanceCardVisit.VisitDateTime", elevMaintenanceCardVisits.VisitDateUtc));

            //customer
            var customer = await _customerService.GetCustomerByIdAsync(elevMaintenanceCard.CustomerId);
            await AddCustomerTokensAsync(tokens, customer);
        }
        /// <summary>
        /// Same two-level walk as the maintenance version: detail, then contract value, then
        /// contract. Both rows must exist.
        /// </summary>
        public virtual async Task AddContractValueDetailTokensAsync(IList<Token> tokens, elev_art_contract_value_detail elevArtContractValueDetail)
        {
            var elevArtContractValue = await _elevArtContractValueRepository.GetByIdAsync(elevArtContractValueDetail.ElevArtContractValueId);

            // Repository names are used as they stand; this must resolve the contract that owns
            // the value row above.
            var elevContract = await _elevArtContarctRepository.Table.FirstOrDefaultAsync(c => c.ElevArtContractValueId == elevArtContractValue.Id);

            tokens.Add(new Token("elev.ContractValueDetail.DueDateExpir", elevArtContractValueDetail.DueDate));
            tokens.Add(new Token("elev.ContractValueDetail.InstalmentsValue", elevArtContractValueDetail.Payment));
            tokens.Add(new Token("elev.ContractValueDetail.InstalmentsPercent", elevArtContractValueDetail.PaymentPercentage));

            //Contract CustomProperties
            tokens.Add(new Token("elev.Contract.ID", elevContract.Id));
            tokens.Add(new Token("elev.Contract.agree_no", elevContract.ContractNum));
            tokens.Add(new Token("elev.Contract.date_contract_from", elevContract.ContractDateUtc));

            //customer
            var customer = await _customerService.GetCustomerByIdAsync(elevContract.CustomerId);
            await AddCustomerTokensAsync(tokens, customer);

            return;
        }

        /// <summary>
        /// Reminder variant that fills only the due date, the contract id and the customer.
        /// contractNum is not read here.
        /// </summary>
        public virtual async Task AddContractValueDetailDueDateExpirTokensAsync(IList<Token> tokens, elev_art_contract_value_detail elevArtContractValueDetail,string contractNum)
        {
            var elevArtContractValue = await _elevArtContractValueRepository.GetByIdAsync(elevArtContractValueDetail.ElevArtContractValueId);

            var elevContract = await _elevArtContarctRepository.Table.FirstOrDefaultAsync(c => c.ElevArtContractValueId == elevArtContractValue.Id);

            // Shares its token name with AddContractValueDetailTokensAsync, so reminder and full
            // templates stay interchangeable.
            tokens.Add(new Token("elev.ContractValueDetail.DueDateExpir", elevArtContractValueDetail.DueDate));

            //Contract CustomProperties
            tokens.Add(new Token("elev.Contract.ID", elevContract.Id));

            //customer
            var customer = await _customerService.GetCustomerByIdAsync(elevContract.CustomerId);
            await AddCustomerTokensAsync(tokens, customer);
        }

        /// <summary>
        /// Maintenance counterpart of the reminder variant above, with the same narrow token set.
        /// contractNum is not read.
        /// </summary>
        public virtual async Task AddMaintenanceContractValueDetailDueDateExpirTokensAsync(IList<Token> tokens, elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail,string contractNum)
        {
            var elevMaintenanceContractValue = await _elevMaintenanceContractValueRepository.GetByIdAsync(elevMaintenanceContractValueDetail.ElevMaintenanceContractValueId);

            var elevMaintenanceContract = await _elevMaintenanceContractRepository.Table.FirstOrDefaultAsync(c => c.ElevMaintenanceContractValueId == elevMaintenanceContractValue.Id);

            tokens.Add(new Token("elev.MaintenanceContractValueDetail.DueDateExpir", elevMaintenanceContractValueDetail.DueDate));

            //Contract CustomProperties
            tokens.Add(new Token("elev.MaintenanceContract.ID", elevMaintenanceContract.Id));

            //customer
            var customer = await _customerService.GetCustomerByIdAsync(elevMaintenanceContract.CustomerId);
            await AddCustomerTokensAsync(tokens, customer);
        }
        /// <summary>
        /// Reads the value row through the id stored on the contract.
        /// </summary>
        public virtual async Task AddMaintenanceContractTokensAsync(IList<Token> tokens, elev_maintenance_contract elevMaintenanceContract)
        {
            var elevMaintenanceContractValue = await _elevMaintenanceContractValueRepository.GetByIdAsync(elevMaintenanceContract.ElevMaintenanceContractValueId);

            tokens.Add(new Token("elev.MaintenanceContractValue.TotalBeforeDiscount", elevMaintenanceContractValue.SumWithoutTax));
            tokens.Add(new Token("elev.MaintenanceContractValue.TotalAfterDiscount", elevMaintenanceContractValue.TotalWithTax));

            //Maintenance Contract CustomProperties
            tokens.Add(new Token("elev.MaintenanceContract.ID", elevMaintenanceContract.Id));
            tokens.Add(new Token("elev.MaintenanceContract.agree_no", elevMaintenanceContract.MaintenanceContractNum));
            tokens.Add(new Token("elev.MaintenanceContract.date_contract_from", elevMaintenanceContract.MaintenanceContractStartDateUtc));
            tokens.Add(new Token("elev.MaintenanceContract.date_contract_to", elevMaintenanceContract.MaintenanceContractEndDateUtc));

            //customer
            var customer = await _customerService.GetCustomerByIdAsync(elevMaintenanceContract.CustomerId);
            await AddCustomerTokensAsync(tokens, customer);

            return;
        }
        /// <summary>
        /// Token names use the ReceiptReportValue prefix even though the fields come straight from
        /// the report row.
        /// </summary>
        public virtual async Task AddReceiptReportTokensAsync(IList<Token> tokens, elev_receipt_report elevReceiptReport)
        {
            tokens.Add(new Token("elev.ReceiptReportValue.ReportType", elevReceiptReport.Title));
            tokens.Add(new Token("elev.ReceiptReportValue.IdentifyText", elevReceiptReport.ReportNumber));

            //customer
            var customer = await _customerService.GetCustomerByIdAsync(elevReceiptReport.CustomerId);
            await AddCustomerTokensAsync(tokens, customer);


            return;
        }
        public virtual async Task AddQuoteTokensAsync(IList<Token> tokens, elev_quote elevQuote)
        {
            tokens.Add(new Token("elev.Quote.ID", elevQuote.QuoteId));
            //customer
            var customer = await _customerService.GetCustomerByIdAsync(elevQuote.CustomerId);
            await AddCustomerTokensAsync(tokens, customer);
        }
        public virtual async Task AddContractTokensAsync(IList<Token> tokens, elev_contract elevContract)
        {
            tokens.Add(new Token("elev.Contract.ID", elevContract.Id));
            tokens.Add(new Token("elev.Contract.agree_no", elevContract.ContractNum));
            tokens.Add(new Token("elev.Contract.date_contract_from", elevContract.ContractDateUtc));
            //customer
            var customer = await _customerService.GetCustomerByIdAsync(elevContract.CustomerId);
            await AddCustomerTokensAsync(tokens, customer);
        }
        /// <summary>
        /// Every template gets only the SupportRequestToken group, whatever its kind, so the admin
        /// token list is the same for all templates.
        /// </summary>
        public override IEnumerable<string> GetTokenGroups(MessageTemplate messageTemplate)
        {
            return new[] { TokenGroupNames.SupportRequestToken };
        }
    }
}
