/*
 * Holds one payment entry of a contract value. It is linked to its parent record by
 * ElevMaintenanceContractValueId and ordered by PayOrder. It keeps a percentage and an amount, due
 * and pay-off dates, a paid flag with a receipt number and a picture id, and an amount after
 * deductions. It also carries a block of descriptive fields and discount amounts.
 */
using System;
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    public class elev_maintenance_contract_value_detail : BaseEntity, ILocalizedEntity
    {
        public string Name { get; set; }
        /// <summary>
        /// PaymentPercentage and Payment are both nullable and stored separately; neither is
        /// computed from the other here.
        /// </summary>
        public decimal? PaymentPercentage { get; set; }  
        public decimal? Payment { get; set; }
        public string PaymentCondition { get; set; }
        public int ElevMaintenanceContractValueId { get; set; }
        /// <summary>
        /// PayOffDate and DueDate are not nullable, so an unset value reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime PayOffDate { get; set; }
        public DateTime DueDate { get; set; }
        public bool PaidOff { get; set; }
        public string PaymentReceiptNumber { get; set; }
        public int PayOrder { get; set; }
        /// <summary>
        /// A plain int, so it reads 0 when no picture has been assigned.
        /// </summary>
        public int PictureId { get; set; }

        /// <summary>
        /// Unlike the other amounts it is not nullable, so it is 0 until set.
        /// </summary>
        public decimal AmountAfterDeductions { get; set; }

        #region Message tokens

        public string brand_type { get; set; }
        public string cps_type { get; set; }
        public string department_name { get; set; }
        public string generator_type { get; set; }
        public string machine_room_type { get; set; }
        public string machinery_type { get; set; }
        public string mfc_type { get; set; }
        public string miscelleneous_items_type { get; set; }
        public string model_type { get; set; }
        public string protective_package_type { get; set; }
        public string service_agreement_type { get; set; }
        public string speed_governor_type { get; set; }
        /// <summary>
        /// Amounts before and after discount are held side by side, both nullable, with no relation
        /// between them enforced in this class.
        /// </summary>
        public decimal? total_after_discount { get; set; }
        public decimal? total_before_discount { get; set; }
        public string traction_system_gear_type { get; set; }
        public string undefined_items_type { get; set; }
        public string undefined_line { get; set; }
        public decimal? undefined_value { get; set; }
        public string vfa_type { get; set; }

        #endregion
    }
}
