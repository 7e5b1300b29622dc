namespace Nop.Plugin.FenriNia.Eevator
{
    public partial class EevatorDefaults
    {
        #region Quote Statuses

        /// <summary>
        /// A quote's statuses in the order of its approval steps: made, sent to the owner for approval,
        /// accepted by the owner, printed for the customer's signature, back from the customer signed;
        /// then under contract, closed or archived as its contract goes.
        /// </summary>
        public const string StatusPending = "Pending";
        public const string StatusWaitingApprovalOwner = "WaitingApprovalOwner";
        public const string StatusAcceptedByOwner = "AcceptedByOwner";
        public const string StatusWaiting_for_signature = "Waiting_for_signature";
        public const string StatusBackFromCustomer = "BackFromCustomer";
        public const string StatusContracted = "Contracted";
        public const string StatusClosed = "Closed";
        public const string StatusArchived = "Archived";

        /// <summary>
        /// The role recorded on a quote the owner accepted.
        /// </summary>
        public static string QuoteApprovalRoleOwner => OwnerRoleName;

        /// <summary>
        /// Where the quote forms go back to: the list of quotes.
        /// </summary>
        public const string PendingQuotationPage = "/Admin/ElevQuote/List";

        #endregion
    }
}
