using System;
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    /// <summary>
    /// One payment instalment of a contract value, linked through ElevMaintenanceContractValueId.
    /// </summary>
    public class elev_maintenance_contract_value_detail : BaseEntity, ILocalizedEntity
    {
        public string Name { get; set; }
        public decimal? PaymentPercentage { get; set; }  
        public decimal? Payment { get; set; }
        public string PaymentCondition { get; set; }
        public int ElevMaintenanceContractValueId { get; set; }
        /// <summary>
        /// Non-nullable, so an unpaid instalment still holds a date, default(DateTime) if never
        /// set.
        /// </summary>
        public DateTime PayOffDate { get; set; }
        public DateTime DueDate { get; set; }
        public bool PaidOff { get; set; }
        public string PaymentReceiptNumber { get; set; }
        /// <summary>
        /// Plain int ordering of instalments; nothing here keeps values unique per contract value.
        /// </summary>
        public int PayOrder { get; set; }
        /// <summary>
        /// Non-nullable; zero is the default when no picture is attached.
        /// </summary>
        public int PictureId { get; set; }

        public decimal AmountAfterDeductions { get; set; }
    }
}
