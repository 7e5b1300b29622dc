using Nop.Core; 

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    /// <summary>
    /// Link row tying a product to one stop type, with its position in that product's list.
    /// </summary>
    public class elev_product_stop_type : BaseEntity 
    { 
        public int ProductId { get; set; }
         
        public int ElevStopTypeId { get; set; }
         
        public int DisplayOrder { get; set; }

        /// <summary>
        /// Value of the product for the stop type
        /// </summary>
        public decimal ElevValue { get; set; }
    }
}
