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
