/*
 * Scheduled reminder for contract instalments. Every due item from IElevArtContractValueService
 * whose customer has an email gets the instalment reminder template, with due-date tokens built
 * from the item's contract value detail and contract number. Unlike the maintenance reminder, each
 * item already carries its detail, amount and date, so no date filtering happens here. The run
 * ends with one log line.
 */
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
        private readonly ILogger _logger;
        private readonly SupportRequestsMessageTokenProvider _messageTokenProvider;
        private readonly IWorkflowMessageService _workflowMessageService;

        #endregion

        #region Ctor

        public InformCustomerPaymentDueDate(IElevArtContractValueService elevArtContractValueService,
            ILogger logger,
            SupportRequestsMessageTokenProvider messageTokenProvider,
            IWorkflowMessageService workflowMessageService)
        {
            _elevArtContractValueService = elevArtContractValueService;
            _logger = logger;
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
            foreach (var due in await _elevArtContractValueService.InformCustomerPaymentDueDate())
            {
                // Items with no customer or an empty email are passed over instead of failing the
                // run.
                if (string.IsNullOrEmpty(due.Customer?.Email))
                    continue;

                var tokens = new List<Token>();
                // The provider finds the contract again from the detail and does not read the
                // contract number passed in. ContractNum reaches the message only through the text
                // below.
                await _messageTokenProvider.AddContractValueDetailDueDateExpirTokensAsync(tokens, due.ContractValueDetail, due.ContractNum);
                // The language id falls back to 0 when the customer has none.
                await _workflowMessageService.SendEevatorMessageAsync(EevatorDefaults.NOTIFY_CUSTOMER_TO_PAY_DUEDATED_INSTALMENT_TEMPLATE, due.Customer.Email, $"{due.Customer.FirstName} {due.Customer.LastName}",
                    $"Contract #{due.ContractNum}: the instalment {due.ContractValueDetail.Name} of {due.Instalment:0.00} falls due on {due.DueDate:yyyy-MM-dd}.", due.Customer.LanguageId ?? 0, tokens);
            }

            // Logged once per run, regardless of how many items were sent.
            await _logger.InformationAsync($"{nameof(InformCustomerPaymentDueDate)} ran");
        }
        #endregion
    }
}
