/*
 * Joins a product id to a stage type id, with an integer display order; not localizable.
 */
using Nop.Core;
 

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    public class elev_product_stage_type : BaseEntity 
    {  
        public int ProductId { get; set; }
         
        public int ElevStageTypeId { get; set; }
         
        public int DisplayOrder { get; set; }
    }
}
