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
    }
}
