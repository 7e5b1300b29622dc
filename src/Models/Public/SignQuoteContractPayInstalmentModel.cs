/*
 * Gathers, for one item the customer still has to sign or pay, the ids of the quote, contracts,
 * value details, receipt and visit it concerns, together with the payment terms to display. Most
 * amounts arrive as decimals, but the installation fee, the amount after deductions and the first
 * instalment are plain strings.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Public
{
    /// <summary>
    /// Represents what the customer has to sign or pay, shown on the public home page
    /// </summary>
    public record SignQuoteContractPayInstalmentModel : BaseNopEntityModel
    {
        public string RadioLink { get; set; }
        /// <summary>
        /// Each id is an int that stays 0 when it is not set.
        /// </summary>
        public int ElevMaintenanceContractId { get; set; }
        public int ElevContractId { get; set; }
        public int ElevQuoteId { get; set; }
        public int ElevArtContractValueDetailAndMaintenanceValueId { get; set; }
        public int ElevMaintenanceContractValueDetailId { get; set; }
        public int ElevReceiptReportId { get; set; }
        public int ElevMaintenanceCardVisitsId { get; set; }
        public bool TypeMaintenance { get; set; }
        public bool TypeArt { get; set; }
        public string OperationalCapacity { get; set; }
        public string TypeElevMaintenanceContractChangeDetail { get; set; }
        public string InitialSecurityDepositTypeDetail { get; set; }
        /// <summary>
        /// Nullable, so a deposit answer can be yes, no, or not given at all.
        /// </summary>
        public bool? InitialSecurityDepositDetail { get; set; }
        public decimal DepositPaymentAsPercentageDetail { get; set; }
        public DateTime? NatureOfPaymentCheckDate { get; set; }
        public int NatureOfPaymentNumberOfMonths { get; set; }
        public decimal NatureOfPaymentNumberOfMonthsDetail { get; set; }
        public string NatureOfPaymentTypeAnd { get; set; }
        public string NatureOfPaymentTypeCheck { get; set; }
        public decimal PurchaseFeeDetail { get; set; }
        public int NumberFridaysIncluded { get; set; }
        public int NumberOfYears { get; set; }
        public string MaintenanceTypeDetail { get; set; }
        public string ArtContractTypeDetail { get; set; }
        public string ProductId { get; set; }
        /// <summary>
        /// These three amounts are text and are shown as they were set, with no formatting applied
        /// here.
        /// </summary>
        public string installation_feesAmount { get; set; }
        public string AmountAfterDeductions { get; set; }
        public string FirstInstalment { get; set; }
    }
}
