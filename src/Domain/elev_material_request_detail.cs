using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    /// <summary>
    /// One line of a material request, linked through ElevMaterialRequestId.
    /// </summary>
    public class elev_material_request_detail : BaseEntity, ILocalizedEntity
    {
        public int? ProductId { get; set; }
        public decimal? Quantity { get; set; }
        public decimal? UnitPrice { get; set; }
        /// <summary>
        /// Stored value, not derived here from Quantity and UnitPrice.
        /// </summary>
        public decimal? Total { get; set; }
        public int? DisplayOrder { get; set; }  
        public int ElevMaterialRequestId { get; set; }

        /// <summary>
        /// Gets or sets how much of the quantity is taken from stock and how much is ordered
        /// </summary>
        public decimal? QuantityFromStock { get; set; }
        public decimal? QuantityOrdered { get; set; }

        /// <summary>
        /// Gets or sets the line's description (HTML: the product name and its full description)
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the date and time of the last update
        /// </summary>
        public System.DateTime? UpdatedOnUtc { get; set; }
    }
}
