/*
 * Maps the CUSTOMERCENTRAL link table that pairs an elev_ins_id with a product_id, with its own
 * auto-increment key.
 */
using ServiceStack.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    [Table("www_elev_product_ins", Schema = "CUSTOMERCENTRAL")]
    public class www_elev_product_ins
    {
        [AutoIncrement]
        [PrimaryKey]
        [Column("www_elev_product_ins_id")]
        public int www_elev_product_ins_id { get; set; }

        [Column("elev_ins_id")]
        public int elev_ins_id { get; set; }

        [Column("product_id")]
        public int product_id { get; set; }       
    }
}
