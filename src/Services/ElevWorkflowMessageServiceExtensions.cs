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
    /// Queues the active template of that name to one address. Returns the queued e-mail's id, or 0
    /// when there is no address or no such active template.
    /// </summary>
    public static async Task<int> SendEevatorMessageAsync(this IWorkflowMessageService workflowMessageService, string templateName,
        string toEmail, string toName, string message, int languageId = 0)
    {
        var engine = EngineContext.Current;
        var template = (await engine.Resolve<IMessageTemplateService>().GetMessageTemplatesByNameAsync(templateName)).FirstOrDefault(t => t.IsActive);
        if (template == null || string.IsNullOrWhiteSpace(toEmail))
            return 0;

        var emailAccountService = engine.Resolve<IEmailAccountService>();
        var emailAccount = await emailAccountService.GetEmailAccountByIdAsync(template.EmailAccountId)
            ?? await emailAccountService.GetEmailAccountByIdAsync((await engine.Resolve<ISettingService>().LoadSettingAsync<EmailAccountSettings>()).DefaultEmailAccountId)
            ?? (await emailAccountService.GetAllEmailAccountsAsync()).FirstOrDefault();
        var store = await engine.Resolve<IStoreContext>().GetCurrentStoreAsync();

        var tokens = new List<Token>
        {
            new("Store.Name", store?.Name),
            new("Customer.FullName", toName),
            new("Customer.Email", toEmail),
            new("Eevator.Message", message, true)
        };

        return await workflowMessageService.SendNotificationAsync(template, emailAccount, languageId, tokens, toEmail, toName);
    }

    private static string ContractName(elev_contract elevContract) => $"Contract #{elevContract.ContractNum} ({elevContract.Title})";

    public static Task<int> SendSignContractRequestToOwnerAsync(this IWorkflowMessageService workflowMessageService, elev_contract elevContract,
        string toEmail, string toName, int customerId) =>
        workflowMessageService.SendEevatorMessageAsync(EevatorDefaults.NOTIFY_OWNERGROUP_THAT_CUSTOMER_SIGN_CONTRACT_TEMPLATE, toEmail, toName,
            $"{ContractName(elevContract)} has been signed by the customer.");

    public static Task<int> SendSignContractRequestToContractCustomeAsync(this IWorkflowMessageService workflowMessageService, elev_contract elevContract,
        string toEmail, string toName, int customerId) =>
        workflowMessageService.SendEevatorMessageAsync(EevatorDefaults.NOTIFY_CONTRACTGROUP_THAT_CUSTOMER_SIGNCONTRACT_TEMPLATE, toEmail, toName,
            $"{ContractName(elevContract)} has been signed by the customer.");

    public static Task<int> SendSignContractRequestToInstallCustomeAsync(this IWorkflowMessageService workflowMessageService, elev_contract elevContract,
        string toEmail, string toName, int customerId) =>
        workflowMessageService.SendEevatorMessageAsync(EevatorDefaults.NOTIFY_INSTALLGROUP_THAT_CUSTOMER_SIGN_CONTRACT_TEMPLATE, toEmail, toName,
            $"{ContractName(elevContract)} has been signed by the customer; the installation can be planned.");

    public static Task<int> SendSignContractNotificationToCustomerForOwnerApproveAsync(this IWorkflowMessageService workflowMessageService, elev_contract elevContract,
        string toEmail, string toName, int customerId) =>
        workflowMessageService.SendEevatorMessageAsync(EevatorDefaults.NOTIFY_CUSTOMER_THAT_OWNER_SIGNCONTRACT_MESSAGE_TEMPLATE, toEmail, toName,
            $"{ContractName(elevContract)} has been approved by us and waits for your signature.");

    /// <summary>
    /// The resent contract goes to the store's own address (the e-mail account's).
    /// </summary>
    public static async Task<int> SendResendContractRequestToAdminAsync(this IWorkflowMessageService workflowMessageService, elev_contract elevContract,
        int emailAccountId)
    {
        var emailAccount = await EngineContext.Current.Resolve<IEmailAccountService>().GetEmailAccountByIdAsync(emailAccountId);
        return await workflowMessageService.SendEevatorMessageAsync(EevatorDefaults.CUSTOMER_RECIEVE_CONTRACT_FOR_APPROVE_MESSAGE_TEMPLATE,
            emailAccount?.Email, emailAccount?.DisplayName, $"{ContractName(elevContract)} has been resent for approval.");
    }

    public static Task<int> SendResendContractRequestToOwnerAsync(this IWorkflowMessageService workflowMessageService, elev_contract elevContract,
        int storeId, string toEmail, string toName, int languageId) =>
        workflowMessageService.SendEevatorMessageAsync(EevatorDefaults.CUSTOMER_RECIEVE_CONTRACT_FOR_APPROVE_MESSAGE_TEMPLATE, toEmail, toName,
            $"{ContractName(elevContract)} has been resent for approval.", languageId);

    /// <summary>
    /// Asks a member of the installation group to bill the customer of the carried-out contract.
    /// </summary>
    public static Task<int> SendCustomerRequestForBill(this IWorkflowMessageService workflowMessageService, elev_contract elevContract,
        string toEmail, string toName) =>
        workflowMessageService.SendEevatorMessageAsync(EevatorDefaults.NOTIFY_INSTALLGROUP_THAT_CUSTOMER_PAY_INSTALMENT_TEMPLATE, toEmail, toName,
            $"{ContractName(elevContract)} has been carried out; please bill the customer.");
}
