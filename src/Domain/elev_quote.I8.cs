using System;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    /// <summary>
    /// Where the quote stands in its approval steps (EevatorDefaults "Quote Statuses").
    /// </summary>
    public partial class elev_quote
    {
        public string Status { get; set; }

        /// <summary>
        /// The role whose approval the quote took last (the owner's, when the owner accepted it).
        /// </summary>
        public string LastApprovedByRole { get; set; }

        /// <summary>
        /// When the quote was last sent on: to the manager for approval, or back by the customer.
        /// </summary>
        public DateTime? SubmitDate { get; set; }
    }
}
