using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain.DTO;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Customers;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.ScheduleTasks;

namespace Nop.Plugin.FenriNia.Eevator.ScheduleTasks
{
    /// <summary>
    /// Represents a task for inform customer contract payment's due date.
    /// </summary>
    public class InformCustomerPaymentDueDate : IScheduleTask
    {

        #region Fields

        private readonly IElevArtContractValueService _elevArtContractValueService;
        private readonly IEmailAccountService _emailAccountService;
        private readonly ILogger _logger;
        private readonly IMessageTemplateService _messageTemplateService;
        private readonly SupportRequestsMessageTokenProvider _messageTokenProvider;
        private readonly IStoreContext _storeContext;
        private readonly IWorkflowMessageService _workflowMessageService;

        #endregion

        #region Ctor

        public InformCustomerPaymentDueDate(IElevArtContractValueService elevArtContractValueService,
            IEmailAccountService emailAccountService,
            ILogger logger,
            IMessageTemplateService messageTemplateService,
            SupportRequestsMessageTokenProvider messageTokenProvider,
            IStoreContext storeContext,
            IWorkflowMessageService workflowMessageService)
        {
            _elevArtContractValueService = elevArtContractValueService;
            _emailAccountService = emailAccountService;
            _logger = logger;
            _messageTemplateService = messageTemplateService;
            _messageTokenProvider = messageTokenProvider;
            _storeContext = storeContext;
            _workflowMessageService = workflowMessageService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Executes a task
        /// </summary>
        public virtual async Task ExecuteAsync()
        {
            var messageTemplate = (await _messageTemplateService.GetMessageTemplatesByNameAsync(EevatorDefaults.NOTIFY_CUSTOMER_TO_PAY_DUEDATED_INSTALMENT_TEMPLATE)).FirstOrDefault(t => t.IsActive);
            if (messageTemplate == null)
                return;

            var emailAccount = await _emailAccountService.GetEmailAccountByIdAsync(messageTemplate.EmailAccountId);
            foreach (var due in await _elevArtContractValueService.InformCustomerPaymentDueDate())
            {
                if (string.IsNullOrEmpty(due.Customer?.Email))
                    continue;

                //the installed template's tokens first: the store, the customer and the message naming the instalment
                var tokens = new List<Token>
                {
                    new("Store.Name", (await _storeContext.GetCurrentStoreAsync())?.Name),
                    new("Eevator.Message", $"Contract #{due.ContractNum}: the instalment {due.ContractValueDetail.Name} of {due.Instalment:0.00} falls due on {due.DueDate:yyyy-MM-dd}.")
                };
                await _messageTokenProvider.AddContractValueDetailDueDateExpirTokensAsync(tokens, due.ContractValueDetail, due.ContractNum);
                await _workflowMessageService.SendNotificationAsync(messageTemplate, emailAccount, due.Customer.LanguageId ?? 0, tokens, due.Customer.Email, $"{due.Customer.FirstName} {due.Customer.LastName}");
            }

            await _logger.InformationAsync($"{nameof(InformCustomerPaymentDueDate)} ran");
        }
        #endregion
    }
}
