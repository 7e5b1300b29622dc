/*
 * Maps two tables in the CUSTOMERCENTRAL schema: door types, and link rows that tie a product_id
 * to an elev_door_type_id. Each class maps its own auto-increment key, and its properties map one
 * to one to columns.
 */
using Nop.Core.Domain.Catalog;
using ServiceStack.DataAnnotations;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    /// <summary>
    /// Represents an elevator door type
    /// </summary>
    [Table("elev_door_type", Schema = "CUSTOMERCENTRAL")]
    public class elev_door_type
    {
        /// <summary>
        /// AutoIncrement marks the key as generated by the database, so new rows need no key value.
        /// </summary>
        [AutoIncrement]
        [PrimaryKey]
        [Column("elev_door_type_id")]
        public int elev_door_type_id { get; set; }
       
        [Column("name")]
        public string name { get; set; }

        [Column("desc")]
        public string desc { get; set; }

        [Column("is_editable")]
        public bool is_editable { get; set; }

        [Column("is_active")]
        public bool is_active { get; set; }

        [Column("is_in_stock")]
        public bool is_in_stock { get; set; }

        [Column("world")]
        public bool world { get; set; }   

        [Column("is_special_project")]
        public bool is_special_project { get; set; }     

        [Column("created_on")]
        public DateTime created_on { get; set; }
    }
    /// <summary>
    /// Link table between products and door types; a row holds one product id and one door type id.
    /// </summary>
    [Table("elev_product_door_type", Schema = "CUSTOMERCENTRAL")]
    public class elev_product_door_type
    {
        [AutoIncrement]
        [PrimaryKey]
        [Column("www_elev_product_door_type_id")]
        public int www_elev_product_door_type_id { get; set; }

        [Column("product_id")]
        public int product_id { get; set; }

        /// <summary>
        /// Holds the elev_door_type_id of the door type row that this link points to.
        /// </summary>
        [Column("elev_door_type_id")]
        public int elev_door_type_id { get; set; }      
    }
}
