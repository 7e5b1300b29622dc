/*
 * Queues the plug-in's maintenance e-mails to customers through the host's workflow message
 * service. SendToCustomerAsync checks the customer's address and finds the active template and a
 * sending account. It then turns the parameters into tokens plus a summary message and queues one
 * e-mail in the working language. SendToCustomersAsync loads the customers by id, calls
 * SendToCustomerAsync once for each, and counts the e-mails that were queued. The injected
 * services are only read, so no state is kept between calls.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Messages;
using Nop.Services.Configuration;
using Nop.Services.Customers;
using Nop.Services.Messages;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// Queues the plug-in's maintenance e-mails through the host's workflow message service
    /// </summary>
    public partial class MaintenanceMessageService : IMaintenanceMessageService
    {
        #region Fields

        private readonly ICustomerService _customerService;
        private readonly IEmailAccountService _emailAccountService;
        private readonly IMessageTemplateService _messageTemplateService;
        private readonly ISettingService _settingService;
        private readonly IStoreContext _storeContext;
        private readonly IWorkContext _workContext;
        private readonly IWorkflowMessageService _workflowMessageService;

        #endregion

        #region Ctor

        public MaintenanceMessageService(ICustomerService customerService,
            IEmailAccountService emailAccountService,
            IMessageTemplateService messageTemplateService,
            ISettingService settingService,
            IStoreContext storeContext,
            IWorkContext workContext,
            IWorkflowMessageService workflowMessageService)
        {
            _customerService = customerService;
            _emailAccountService = emailAccountService;
            _messageTemplateService = messageTemplateService;
            _settingService = settingService;
            _storeContext = storeContext;
            _workContext = workContext;
            _workflowMessageService = workflowMessageService;
        }

        #endregion

        #region Methods

        public virtual async Task<int> SendToCustomerAsync(string templateName, Customer customer, IDictionary<string, string> parameters, IList<Token> recordTokens = null)
        {
            // A null customer, or one with no e-mail address, ends here with 0, before any
            // template or account lookup.
            if (string.IsNullOrEmpty(customer?.Email))
                return 0;

            var messageTemplate = (await _messageTemplateService.GetMessageTemplatesByNameAsync(templateName)).FirstOrDefault(template => template.IsActive);
            if (messageTemplate == null)
                return 0;

            // The account falls back from the template's own account, to the default from
            // EmailAccountSettings, to the first account of all. Each ?? looks further only on
            // null.
            var emailAccount = await _emailAccountService.GetEmailAccountByIdAsync(messageTemplate.EmailAccountId)
                ?? await _emailAccountService.GetEmailAccountByIdAsync((await _settingService.LoadSettingAsync<EmailAccountSettings>()).DefaultEmailAccountId)
                ?? (await _emailAccountService.GetAllEmailAccountsAsync()).FirstOrDefault();
            // With no account at all, nothing is queued.
            if (emailAccount == null)
                return 0;

            //the parameters' keys are written "%Key%" or "Key"; the message text lists them all
            var values = (parameters ?? new Dictionary<string, string>()).ToDictionary(parameter => parameter.Key.Trim('%'), parameter => parameter.Value);
            var customerName = await _customerService.GetCustomerFullNameAsync(customer);
            // Example: the parameters {"%Floor%": "3", "Unit": "B2"} become the keys Floor and
            // Unit, so the message reads "Floor: 3, Unit: B2" in the dictionary's enumeration
            // order. Two keys that differ only by their % signs collide in ToDictionary and throw.
            var tokens = new List<Token>
            {
                new("Store.Name", (await _storeContext.GetCurrentStoreAsync())?.Name),
                new("Customer.FullName", customerName),
                new("Customer.Email", customer.Email),
                new("Eevator.Message", string.Join(", ", values.Select(value => $"{value.Key}: {value.Value}")))
            };
            // Each parameter also becomes its own token after the four common ones, and the record
            // tokens come last.
            tokens.AddRange(values.Select(value => new Token(value.Key, value.Value)));
            tokens.AddRange(recordTokens ?? new List<Token>());

            // The language is the current request's working language, not one stored on the
            // customer.
            var languageId = (await _workContext.GetWorkingLanguageAsync()).Id;

            return await _workflowMessageService.SendNotificationAsync(messageTemplate, emailAccount, languageId, tokens, customer.Email, customerName);
        }

        public virtual async Task<int> SendToCustomersAsync(string templateName, IEnumerable<int> customerIds, IDictionary<string, string> parameters)
        {
            var sent = 0;
            // Duplicate ids are removed before loading, so a customer listed twice gets one
            // e-mail. customerIds must not be null, since Distinct is called on it directly.
            foreach (var customer in await _customerService.GetCustomersByIdsAsync(customerIds.Distinct().ToArray()))
                if (await SendToCustomerAsync(templateName, customer, parameters) > 0)
                    sent++;

            // Only calls that returned an id above 0 are counted. Customers skipped for lack of an
            // address, template or account are not.
            return sent;
        }

        #endregion
    }
}
