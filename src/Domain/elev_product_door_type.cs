/*
 * Joins a product id to a door type id, with an integer display order.
 */
using Nop.Core; 

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    public class elev_product_door_type : BaseEntity
    { 
        public int ProductId { get; set; }

        public int ElevDoorTypeId { get; set; }

        public int DisplayOrder { get; set; }
    }
}
