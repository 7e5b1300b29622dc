using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    /// <summary>
    /// Represents elev_dismissal_notice_detail
    /// </summary>
    public partial class elev_dismissal_notice_detail : BaseEntity,ILocalizedEntity
    {
        /// <summary>
        /// Each line links one product to one dismissal notice through ElevDismissalNoticeId, so a
        /// notice can hold many products.
        /// </summary>
        public int ProductId { get; set; }
        public int ElevDismissalNoticeId { get; set; }
        /// <summary>
        /// UnitPrice and Total may be null; Total is stored, not computed here, so it can drift
        /// from UnitPrice times Quantity.
        /// </summary>
        public decimal? UnitPrice { get; set; }
        public int Quantity { get; set; }
        public decimal? Total { get; set; }
        public int? DisplayOrder { get; set; }
        /// <summary>
        /// The product's stock when the line was added, the unit of the quantity and the
        /// receiver's comments.
        /// </summary>
        public int StockQuantity { get; set; }
        public int ProductUnitId { get; set; }
        public string ReceivingComments { get; set; }
    }
}
