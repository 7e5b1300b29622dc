using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Filters the pledge grid down to a single parent report.
    /// </summary>
    public record ElevReceiptReportPledgeSearchModel : BaseSearchModel
    {
        /// <summary>
        /// Gets or sets the receipt report identifier.
        /// </summary>
        public int ElevReceiptReportId { get; set; }
    }
}
