/*
 * Maps two tables in the CUSTOMERCENTRAL schema: operation rows with a long description, and
 * selection rows that carry an operation id and an order_ID.
 */
using ServiceStack.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    [Table("elev_oper", Schema = "CUSTOMERCENTRAL")]
    public class elev_oper
    {
        [AutoIncrement]
        [PrimaryKey]
        [Column("elev_oper_id")]
        public int elev_oper_id { get; set; }

        [Column("long_desc")]
        public string long_desc { get; set; }
    }
    /// <summary>
    /// Represents a elev_oper_select
    /// </summary>
    [Table("elev_oper_select", Schema = "CUSTOMERCENTRAL")]
    public class elev_oper_select
    {
        /// <summary>
        /// The selection row's key column is named elev_ins_id.
        /// </summary>
        [AutoIncrement]
        [PrimaryKey]
        [Column("elev_ins_id")]
        public int elev_ins_id { get; set; }

        /// <summary>
        /// Holds the elev_oper_id of the operation row that was selected.
        /// </summary>
        [Column("elev_oper_id")]
        public int elev_oper_id { get; set; }

        [Column("order_ID")]
        public int order_ID { get; set; }
    }
}
