/*
 * Sends the plug-in's quote and contract notification e-mails as extension methods on the host's
 * workflow message service. Each public sender does the same three things. It builds one sentence
 * naming the contract, collects the contract's tokens through the support-requests token provider,
 * and passes both to SendEevatorMessageAsync. That method resolves the template, the sending
 * account and the current store from the engine's service container, adds the common tokens and
 * queues the e-mail. The services are resolved on each call, since a static class has no
 * constructor to inject them.
 */
using Nop.Core;
using Nop.Core.Domain.Messages;
using Nop.Core.Infrastructure;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Services.Configuration;
using Nop.Services.Messages;

namespace Nop.Plugin.FenriNia.Eevator.Services;

/// <summary>
/// The quote and contract e-mails. Each queues one of the plug-in's message templates (EevatorDefaults
/// "Message Templates") through the host's workflow message service; the text of the e-mail fills the
/// template's %Eevator.Message% token.
/// </summary>
public static class ElevWorkflowMessageServiceExtensions
{
    /// <summary>
    /// Queues the active template of that name to one address, with the tokens of the record it is about
    /// that its sender adds. Returns the queued e-mail's id, or 0 when there is no address or no such active template.
    /// </summary>
    public static async Task<int> SendEevatorMessageAsync(this IWorkflowMessageService workflowMessageService, string templateName,
        string toEmail, string toName, string message, int languageId = 0, IList<Token> recordTokens = null)
    {
        // When several templates share the name, the first active one in the returned order is
        // used. Inactive ones are skipped.
        var engine = EngineContext.Current;
        var template = (await engine.Resolve<IMessageTemplateService>().GetMessageTemplatesByNameAsync(templateName)).FirstOrDefault(t => t.IsActive);
        if (template == null || string.IsNullOrWhiteSpace(toEmail))
            return 0;

        // The sending account is chosen in three steps: the template's own account, then the
        // default account from EmailAccountSettings, then the first of all accounts. Each ?? runs
        // its lookup only when the step before gave null.
        var emailAccountService = engine.Resolve<IEmailAccountService>();
        var emailAccount = await emailAccountService.GetEmailAccountByIdAsync(template.EmailAccountId)
            ?? await emailAccountService.GetEmailAccountByIdAsync((await engine.Resolve<ISettingService>().LoadSettingAsync<EmailAccountSettings>()).DefaultEmailAccountId)
            ?? (await emailAccountService.GetAllEmailAccountsAsync()).FirstOrDefault();
        // The store name token takes the current store's name. Without a store, its value is null.
        var store = await engine.Resolve<IStoreContext>().GetCurrentStoreAsync();

        // The common tokens come first. Eevator.Message is created with true as the third
        // argument, which in nopCommerce's Token marks the value as never HTML-encoded, so the
        // message text goes in as written.
        var tokens = new List<Token>
        {
            new("Store.Name", store?.Name),
            new("Customer.FullName", toName),
            new("Customer.Email", toEmail),
            new("Eevator.Message", message, true)
        };
        // Record tokens are appended after the common ones, and a null list adds nothing. A record
        // token with the same key as a common one becomes a second token; it does not replace the
        // first.
        tokens.AddRange(recordTokens ?? new List<Token>());

        // languageId stays 0 unless the caller passes one, which among these senders only
        // SendResendContractRequestToOwnerAsync does.
        return await workflowMessageService.SendNotificationAsync(template, emailAccount, languageId, tokens, toEmail, toName);
    }

    /// <summary>
    /// Example: contract number 42 titled Lift A gives "Contract #42 (Lift A)". Every sender's
    /// message begins with this text.
    /// </summary>
    private static string ContractName(elev_contract elevContract) => $"Contract #{elevContract.ContractNum} ({elevContract.Title})";

    /// <summary>
    /// Builds a new token list on each call and lets the support-requests token provider fill it
    /// for the contract. Each sender awaits this before sending, so the tokens are complete when
    /// the e-mail is assembled.
    /// </summary>
    private static async Task<IList<Token>> ContractTokensAsync(elev_contract elevContract)
    {
        var tokens = new List<Token>();
        await EngineContext.Current.Resolve<SupportRequestsMessageTokenProvider>().AddContractTokensAsync(tokens, elevContract);
        return tokens;
    }

    /// <summary>
    /// This sender and the next two tell different groups (owner, contract, install) about the
    /// customer's signature. They differ only in template and, for the install group, in the
    /// sentence.
    /// </summary>
    public static async Task<int> SendSignContractRequestToOwnerAsync(this IWorkflowMessageService workflowMessageService, elev_contract elevContract,
        string toEmail, string toName, int customerId) =>
        await workflowMessageService.SendEevatorMessageAsync(EevatorDefaults.NOTIFY_OWNERGROUP_THAT_CUSTOMER_SIGN_CONTRACT_TEMPLATE, toEmail, toName,
            $"{ContractName(elevContract)} has been signed by the customer.", recordTokens: await ContractTokensAsync(elevContract));

    public static async Task<int> SendSignContractRequestToContractCustomeAsync(this IWorkflowMessageService workflowMessageService, elev_contract elevContract,
        string toEmail, string toName, int customerId) =>
        await workflowMessageService.SendEevatorMessageAsync(EevatorDefaults.NOTIFY_CONTRACTGROUP_THAT_CUSTOMER_SIGNCONTRACT_TEMPLATE, toEmail, toName,
            $"{ContractName(elevContract)} has been signed by the customer.", recordTokens: await ContractTokensAsync(elevContract));

    public static async Task<int> SendSignContractRequestToInstallCustomeAsync(this IWorkflowMessageService workflowMessageService, elev_contract elevContract,
        string toEmail, string toName, int customerId) =>
        await workflowMessageService.SendEevatorMessageAsync(EevatorDefaults.NOTIFY_INSTALLGROUP_THAT_CUSTOMER_SIGN_CONTRACT_TEMPLATE, toEmail, toName,
            $"{ContractName(elevContract)} has been signed by the customer; the installation can be planned.", recordTokens: await ContractTokensAsync(elevContract));

    /// <summary>
    /// Goes the other way from the signature notices: it tells the customer that the contract has
    /// been approved and waits for their signature.
    /// </summary>
    public static async Task<int> SendSignContractNotificationToCustomerForOwnerApproveAsync(this IWorkflowMessageService workflowMessageService, elev_contract elevContract,
        string toEmail, string toName, int customerId) =>
        await workflowMessageService.SendEevatorMessageAsync(EevatorDefaults.NOTIFY_CUSTOMER_THAT_OWNER_SIGNCONTRACT_MESSAGE_TEMPLATE, toEmail, toName,
            $"{ContractName(elevContract)} has been approved by us and waits for your signature.", recordTokens: await ContractTokensAsync(elevContract));

    /// <summary>
    /// The resent contract goes to the store's own address (the e-mail account's).
    /// </summary>
    public static async Task<int> SendResendContractRequestToAdminAsync(this IWorkflowMessageService workflowMessageService, elev_contract elevContract,
        int emailAccountId)
    {
        // The address and display name come from the e-mail account with that id. When no account
        // has that id, both are null, and SendEevatorMessageAsync returns 0 without queuing.
        var emailAccount = await EngineContext.Current.Resolve<IEmailAccountService>().GetEmailAccountByIdAsync(emailAccountId);
        return await workflowMessageService.SendEevatorMessageAsync(EevatorDefaults.CUSTOMER_RECIEVE_CONTRACT_FOR_APPROVE_MESSAGE_TEMPLATE,
            emailAccount?.Email, emailAccount?.DisplayName, $"{ContractName(elevContract)} has been resent for approval.", recordTokens: await ContractTokensAsync(elevContract));
    }

    /// <summary>
    /// Uses the same template and text as the admin resend, but sends to a given address and in the
    /// given language.
    /// </summary>
    public static async Task<int> SendResendContractRequestToOwnerAsync(this IWorkflowMessageService workflowMessageService, elev_contract elevContract,
        int storeId, string toEmail, string toName, int languageId) =>
        await workflowMessageService.SendEevatorMessageAsync(EevatorDefaults.CUSTOMER_RECIEVE_CONTRACT_FOR_APPROVE_MESSAGE_TEMPLATE, toEmail, toName,
            $"{ContractName(elevContract)} has been resent for approval.", languageId, await ContractTokensAsync(elevContract));

    /// <summary>
    /// Asks a member of the installation group to bill the customer of the carried-out contract.
    /// </summary>
    public static async Task<int> SendCustomerRequestForBill(this IWorkflowMessageService workflowMessageService, elev_contract elevContract,
        string toEmail, string toName) =>
        await workflowMessageService.SendEevatorMessageAsync(EevatorDefaults.NOTIFY_INSTALLGROUP_THAT_CUSTOMER_PAY_INSTALMENT_TEMPLATE, toEmail, toName,
            $"{ContractName(elevContract)} has been carried out; please bill the customer.", recordTokens: await ContractTokensAsync(elevContract));
}
