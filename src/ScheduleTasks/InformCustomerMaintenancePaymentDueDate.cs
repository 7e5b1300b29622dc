using Nop.Core.Domain.Common;
using Nop.Core.Domain.Directory;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain.DTO;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Catalog;
using Nop.Services.Common;
using Nop.Services.Customers;
using Nop.Services.Directory;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Services.ScheduleTasks;

namespace Nop.Plugin.FenriNia.Eevator.ScheduleTasks
{
    /// <summary>
    /// Represents a task for inform customer maintenance contract payment's due date.
    /// </summary>
    public class InformCustomerMaintenancePaymentDueDate : IScheduleTask
    {

        #region Fields

        private readonly IElevMaintenanceContractValueService _elevMaintenanceContractValueService;
        private readonly IEmailAccountService _emailAccountService;
        private readonly ILogger _logger;
        private readonly IMessageTemplateService _messageTemplateService;
        private readonly SupportRequestsMessageTokenProvider _messageTokenProvider;
        private readonly IWorkflowMessageService _workflowMessageService;

        #endregion

        #region Ctor

        public InformCustomerMaintenancePaymentDueDate(IElevMaintenanceContractValueService elevMaintenanceContractValueService,
            IEmailAccountService emailAccountService,
            ILogger logger,
            IMessageTemplateService messageTemplateService,
            SupportRequestsMessageTokenProvider messageTokenProvider,
            IWorkflowMessageService workflowMessageService)
        {
            _elevMaintenanceContractValueService = elevMaintenanceContractValueService;
            _emailAccountService = emailAccountService;
            _logger = logger;
            _messageTemplateService = messageTemplateService;
            _messageTokenProvider = messageTokenProvider;
            _workflowMessageService = workflowMessageService;
        }

        #endregion

        #region Methods


        /// <summary>
        /// Executes a task
        /// </summary>
        public virtual async Task ExecuteAsync()
        {
            var messageTemplate = (await _messageTemplateService.GetMessageTemplatesByNameAsync(EevatorDefaults.NOTIFY_CUSTOMER_TO_PAY_DUEDATED_MAINTENANCE_INSTALMENT_TEMPLATE)).FirstOrDefault(t => t.IsActive);
            if (messageTemplate == null)
                return;

            var emailAccount = await _emailAccountService.GetEmailAccountByIdAsync(messageTemplate.EmailAccountId);
            var dueBy = DateTime.UtcNow.AddDays(1);
            foreach (var due in await _elevMaintenanceContractValueService.InformCustomerMaintenancePaymentDueDate())
            {
                if (string.IsNullOrEmpty(due.Customer?.Email))
                    continue;

                //the customer's oldest unpaid instalment, reminded when it falls due by tomorrow
                var detail = await _elevMaintenanceContractValueService.GetReadyToPaidMaintenanceContractValueDetailByCustomerIdAsync(due.Customer.Id);
                if (detail == null || detail.DueDate > dueBy)
                    continue;

                var tokens = new List<Token>();
                await _messageTokenProvider.AddMaintenanceContractValueDetailDueDateExpirTokensAsync(tokens, detail, due.ContractNum);
                await _workflowMessageService.SendNotificationAsync(messageTemplate, emailAccount, due.Customer.LanguageId ?? 0, tokens, due.Customer.Email, $"{due.Customer.FirstName} {due.Customer.LastName}");
            }

            await _logger.InformationAsync($"{nameof(InformCustomerMaintenancePaymentDueDate)} ran");
        }
        #endregion
    }
}
