/*
 * Scheduled reminder for maintenance-contract instalments. For each due item the value service
 * reports, it finds that customer's earliest instalment line falling due by this time tomorrow and
 * resolves the contract number. It then fills the due-date tokens through
 * SupportRequestsMessageTokenProvider and sends the reminder template by email. Items whose
 * customer is missing, has no email, or has nothing due by the cutoff are skipped, and one log
 * line records the run.
 */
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

        private readonly IElevMaintenanceContractService _elevMaintenanceContractService;
        private readonly IElevMaintenanceContractValueService _elevMaintenanceContractValueService;
        private readonly ILogger _logger;
        private readonly SupportRequestsMessageTokenProvider _messageTokenProvider;
        private readonly IWorkflowMessageService _workflowMessageService;

        #endregion

        #region Ctor

        public InformCustomerMaintenancePaymentDueDate(IElevMaintenanceContractService elevMaintenanceContractService,
            IElevMaintenanceContractValueService elevMaintenanceContractValueService,
            ILogger logger,
            SupportRequestsMessageTokenProvider messageTokenProvider,
            IWorkflowMessageService workflowMessageService)
        {
            _elevMaintenanceContractService = elevMaintenanceContractService;
            _elevMaintenanceContractValueService = elevMaintenanceContractValueService;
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
            // The cutoff is the run time plus 24 hours in UTC. A run at 08:00 catches lines due up
            // to 08:00 the next day, including any whose date has already passed, since there is
            // no lower bound.
            var dueBy = DateTime.UtcNow.AddDays(1);
            foreach (var due in await _elevMaintenanceContractValueService.InformCustomerMaintenancePaymentDueDate())
            {
                // The null-conditional also skips items with no customer at all, so the email,
                // name and id reads below never see a null customer.
                if (string.IsNullOrEmpty(due.Customer?.Email))
                    continue;

                //the customer's unpaid instalment that falls due by tomorrow, the earliest first
                var detail = due.DueDate > dueBy ? null : (await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueDetailsByCustomerIdAsync(due.Customer.Id))
                    .Where(line => line.DueDate <= dueBy).OrderBy(line => line.DueDate).FirstOrDefault();
                // The detail is null either when the item's own DueDate is past the cutoff, in
                // which case the per-customer lookup is never made, or when none of the customer's
                // lines is due by then.
                if (detail == null)
                    continue;

                // When no contract matches, contractNum is null, and the interpolated text below
                // shows nothing after the '#'.
                var contractNum = (await _elevMaintenanceContractService.GetElevMaintenanceContractByMaintenanceContractValueIdAsync(detail.ElevMaintenanceContractValueId))?.MaintenanceContractNum;
                var tokens = new List<Token>();
                // The tokens are built from the chosen detail line; the provider finds the
                // contract again on its own.
                await _messageTokenProvider.AddMaintenanceContractValueDetailDueDateExpirTokensAsync(tokens, detail, contractNum);
                // A customer with no LanguageId is sent the template with language id 0.
                await _workflowMessageService.SendEevatorMessageAsync(EevatorDefaults.NOTIFY_CUSTOMER_TO_PAY_DUEDATED_MAINTENANCE_INSTALMENT_TEMPLATE, due.Customer.Email, $"{due.Customer.FirstName} {due.Customer.LastName}",
                    $"Maintenance contract #{contractNum}: the instalment {detail.Name} of {detail.Payment ?? 0:0.00} falls due on {detail.DueDate:yyyy-MM-dd}.", due.Customer.LanguageId ?? 0, tokens);
            }

            // Logged once per run, whether or not any reminder went out.
            await _logger.InformationAsync($"{nameof(InformCustomerMaintenancePaymentDueDate)} ran");
        }
        #endregion
    }
}
