// Stand-in for the host platform's e-mail services (Nop.Services.Messages): tokens, the tokenizer, e-mail accounts
// and the workflow message service. Sending queues a QueuedEmail row, as the host does; nothing leaves the machine.
using System.Net;
using LinqToDB;
using Nop.Core.Domain.Messages;
using Nop.Data;

namespace Nop.Services.Messages
{
    public sealed partial class Token
    {
        public Token(string key, object value, bool neverHtmlEncoded = false)
        {
            Key = key;
            Value = value;
            NeverHtmlEncoded = neverHtmlEncoded;
        }

        public string Key { get; }
        public object Value { get; }
        public bool NeverHtmlEncoded { get; }

        public override string ToString() => $"{Key}: {Value}";
    }

    public partial interface ITokenizer
    {
        string Replace(string template, IEnumerable<Token> tokens, bool htmlEncode);
    }

    /// <summary>Replaces each %Key% with its token's value.</summary>
    public partial class Tokenizer : ITokenizer
    {
        /// <summary>
        /// Matching of %Key% is always case-insensitive here, and %if ... endif% conditional blocks
        /// are left as written. The host tokenizer takes case sensitivity from a message template
        /// setting and evaluates those blocks.
        /// </summary>
        public string Replace(string template, IEnumerable<Token> tokens, bool htmlEncode)
        {
            if (string.IsNullOrEmpty(template))
                return template;
            foreach (var token in tokens)
            {
                var value = token.Value?.ToString() ?? string.Empty;
                template = template.Replace($"%{token.Key}%", htmlEncode && !token.NeverHtmlEncoded ? WebUtility.HtmlEncode(value) : value, StringComparison.InvariantCultureIgnoreCase);
            }
            return template;
        }
    }

    public partial interface IEmailAccountService
    {
        Task<EmailAccount> GetEmailAccountByIdAsync(int emailAccountId);
        Task<IList<EmailAccount>> GetAllEmailAccountsAsync();
    }

    public partial class EmailAccountService : IEmailAccountService
    {
        private readonly IRepository<EmailAccount> _emailAccountRepository;

        public EmailAccountService(IRepository<EmailAccount> emailAccountRepository)
        {
            _emailAccountRepository = emailAccountRepository;
        }

        public Task<EmailAccount> GetEmailAccountByIdAsync(int emailAccountId) => _emailAccountRepository.GetByIdAsync(emailAccountId);

        public Task<IList<EmailAccount>> GetAllEmailAccountsAsync() => _emailAccountRepository.GetAllAsync(q => q.OrderBy(a => a.Id));
    }

    public partial interface IWorkflowMessageService
    {
        Task<int> SendNotificationAsync(MessageTemplate messageTemplate, EmailAccount emailAccount, int languageId, IList<Token> tokens,
            string toEmailAddress, string toName, string attachmentFilePath = null, string attachmentFileName = null,
            string replyToEmailAddress = null, string replyToName = null, string fromEmail = null, string fromName = null, string subject = null);
    }

    /// <summary>Fills the template's subject and body from the tokens and queues the e-mail.</summary>
    public partial class WorkflowMessageService : IWorkflowMessageService
    {
        protected readonly ITokenizer _tokenizer;
        protected readonly IQueuedEmailService _queuedEmailService;

        public WorkflowMessageService(ITokenizer tokenizer, IQueuedEmailService queuedEmailService)
        {
            _tokenizer = tokenizer;
            _queuedEmailService = queuedEmailService;
        }

        /// <summary>
        /// languageId is ignored, so the template's own Subject and Body are used. The host first
        /// reads their localized values for that language.
        /// </summary>
        public async Task<int> SendNotificationAsync(MessageTemplate messageTemplate, EmailAccount emailAccount, int languageId, IList<Token> tokens,
            string toEmailAddress, string toName, string attachmentFilePath = null, string attachmentFileName = null,
            string replyToEmailAddress = null, string replyToName = null, string fromEmail = null, string fromName = null, string subject = null)
        {
            ArgumentNullException.ThrowIfNull(messageTemplate);
            ArgumentNullException.ThrowIfNull(emailAccount);
            var email = new QueuedEmail
            {
                PriorityId = 5,
                From = string.IsNullOrEmpty(fromEmail) ? emailAccount.Email : fromEmail,
                FromName = string.IsNullOrEmpty(fromName) ? emailAccount.DisplayName : fromName,
                To = toEmailAddress,
                ToName = toName,
                ReplyTo = replyToEmailAddress,
                ReplyToName = replyToName,
                Bcc = messageTemplate.BccEmailAddresses,
                Subject = _tokenizer.Replace(string.IsNullOrEmpty(subject) ? messageTemplate.Subject : subject, tokens, false),
                Body = _tokenizer.Replace(messageTemplate.Body, tokens, true),
                AttachmentFilePath = attachmentFilePath,
                AttachmentFileName = attachmentFileName,
                AttachedDownloadId = messageTemplate.AttachedDownloadId,
                CreatedOnUtc = DateTime.UtcNow,
                EmailAccountId = emailAccount.Id
            };
            await _queuedEmailService.InsertQueuedEmailAsync(email);
            return email.Id;
        }
    }
}

namespace Nop.Services.Messages
{
    public static partial class TokenGroupNames
    {
        public static string StoreTokens => "Store tokens";
        public static string CustomerTokens => "Customer tokens";
        /// <summary>Member of the forked host core that the plug-in was written for.</summary>
        public static string SupportRequestToken => "Support request tokens";
    }

    /// <summary>The host's tokens of a customer (name, e-mail); plug-ins add their own on top.</summary>
    public partial class MessageTokenProvider
    {
        protected readonly Customers.ICustomerService _customerService;

        public MessageTokenProvider(Customers.ICustomerService customerService)
        {
            _customerService = customerService;
        }

        public virtual async Task AddCustomerTokensAsync(IList<Token> tokens, Core.Domain.Customers.Customer customer)
        {
            if (customer == null)
                return;
            tokens.Add(new Token("Customer.Email", customer.Email));
            tokens.Add(new Token("Customer.Username", customer.Username));
            tokens.Add(new Token("Customer.FullName", await _customerService.GetCustomerFullNameAsync(customer)));
            tokens.Add(new Token("Customer.FirstName", customer.FirstName));
            tokens.Add(new Token("Customer.LastName", customer.LastName));
        }

        /// <summary>
        /// The same two groups come back for any template, while the host picks the groups by the
        /// template's name.
        /// </summary>
        public virtual IEnumerable<string> GetTokenGroups(MessageTemplate messageTemplate) =>
            new[] { TokenGroupNames.StoreTokens, TokenGroupNames.CustomerTokens };
    }
}
