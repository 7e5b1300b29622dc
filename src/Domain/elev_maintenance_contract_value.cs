/*
 * Holds a named price record: a sum without tax, the tax, the total with tax and the price written
 * out as text, plus a block of descriptive fields with one expiry date. BaseEntity supplies the
 * integer Id, and ILocalizedEntity lets nopCommerce store per-language values for its properties.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    public class elev_maintenance_contract_value : BaseEntity, ILocalizedEntity
    { 
        public string Name { get; set;} 
        /// <summary>
        /// All three amounts are nullable, and nothing in this class derives TotalWithTax from
        /// SumWithoutTax and Tax, so each is set on its own.
        /// </summary>
        public decimal? SumWithoutTax { get; set;}
        public decimal? Tax { get; set; }
        public decimal? TotalWithTax { get; set; }
        /// <summary>
        /// Free text with no tie enforced to the numeric amounts above.
        /// </summary>
        public string WrittenPrice { get; set; }

        #region Message tokens

        public string brand_type { get; set; }
        public string cps_type { get; set; }
        public string department_name { get; set; }
        /// <summary>
        /// All the other fields in this region are strings; this one is a nullable date, so an
        /// unset expiry stays null rather than a default date.
        /// </summary>
        public DateTime? due_date_expir { get; set; }
        public string generator_type { get; set; }
        public string machine_room_type { get; set; }
        public string machinery_type { get; set; }
        public string mfc_type { get; set; }
        public string miscelleneous_items_type { get; set; }
        public string model_type { get; set; }
        public string protective_package_type { get; set; }
        public string service_agreement_type { get; set; }
        public string speed_governor_type { get; set; }
        public string traction_system_gear_type { get; set; }
        public string undefined_items_type { get; set; }
        public string vfa_type { get; set; }

        #endregion
    }
}
