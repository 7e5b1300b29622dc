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

        #region Ctor

        #endregion

        #region Methods

        /// <summary>
        /// Executes a task
        /// </summary>
        public virtual async Task ExecuteAsync()
        {
        }
        #endregion
    }
}
