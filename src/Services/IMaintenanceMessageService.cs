using System.Collections.Generic;
using System.Threading.Tasks;
using Nop.Core.Domain.Customers;
using Nop.Services.Messages;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// Queues the plug-in's maintenance e-mails (message templates named in EevatorDefaults) to customers
    /// </summary>
    public partial interface IMaintenanceMessageService
    {
        /// <summary>
        /// Queues the template's e-mail to the customer; the parameters become its tokens and its message text,
        /// the tokens of the record it is about follow
        /// </summary>
        /// <returns>The queued e-mail's identifier; 0 when nothing was queued (no customer, e-mail or active template)</returns>
        Task<int> SendToCustomerAsync(string templateName, Customer customer, IDictionary<string, string> parameters, IList<Token> recordTokens = null);

        /// <summary>
        /// Queues the template's e-mail to each of the customers
        /// </summary>
        /// <returns>The number of e-mails queued</returns>
        Task<int> SendToCustomersAsync(string templateName, IEnumerable<int> customerIds, IDictionary<string, string> parameters);
    }
}
