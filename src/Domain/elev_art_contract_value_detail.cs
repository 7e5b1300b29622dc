using System;
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    /// <summary>
    /// Represents a elev_art_contract_value_detail
    /// </summary>
    public class elev_art_contract_value_detail : BaseEntity, ILocalizedEntity
    {
        /// <summary>
        /// Gets or sets the Name
        /// </summary>
        ///<example>Faucet Withproduct Lock</example>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the PaymentPercentage
        /// </summary>
        ///<example>100</example>
        public decimal? PaymentPercentage { get; set; }

        /// <summary>
        /// Gets or sets the Payment
        /// </summary>
        ///<example>787</example>
        public decimal? Payment { get; set; }

        /// <summary>
        /// Gets or sets the PaymentCondition
        /// </summary>
        ///<example>هزينه بسته کاري جابجايي را محاسبه کرده و بر اساس تعداد پرسنل و مدت زمان احداث هزينه را محاسبه نموده و با جمع هزينه هاي محاسبه شده هزينه کل بسته کاري جابجايي را به دست مي اوريم.</example>
        public string PaymentCondition { get; set; }

        /// <summary>
        /// Gets or sets the ElevArtContractValueId
        /// </summary>
        ///<example>654</example>
        public int ElevArtContractValueId { get; set; }

        /// <summary>
        /// Gets or sets the ElevStageId
        /// </summary>
        ///<example>654</example>
        public int ElevStageId { get; set; }

        /// <summary>
        /// Gets or sets the ElevStageDetailId
        /// </summary>
        ///<example>654</example>
        public int ElevStageDetailId { get; set; }

        /// <summary>
        /// Gets or sets the PayOffDate
        /// </summary>
        ///<example>2017-12-05 12:45:21 AM</example>
        public DateTime PayOffDate { get; set; }

        /// <summary>
        /// Gets or sets the DueDate
        /// </summary>
        ///<example>2017-12-05 12:45:21 AM</example>
        public DateTime DueDate { get; set; }

        /// <summary>
        /// Gets or sets the PaidOff
        /// </summary>
        ///<example>FALSE</example>
        public bool PaidOff { get; set; }

        /// <summary>
        /// Gets or sets the PaymentReceiptNumber
        /// </summary>
        ///<example>All-In-One E4 Sperm ETSC Lock 2</example>
        public string PaymentReceiptNumber { get; set; }

        /// <summary>
        /// Gets or sets the PayOrder
        /// </summary>
        public int PayOrder { get; set; }

        /// <summary>
        /// Gets or sets the PictureId
        /// </summary>
        ///<example>654</example>
        public int PictureId { get; set; }

        public decimal AmountAfterDeductions { get; set; }

        public decimal FirstInstalment { get; set; }

        /// <summary>
        /// Gets or sets the virtual path of the PDF (localized per language)
        /// </summary>
        public string virtual_physical_path { get; set; }

        /// <summary>
        /// Gets or sets the virtual path of the signed PDF (localized per language)
        /// </summary>
        public string signed_virtual_physical_path { get; set; }

        #region Message tokens

        public string brand_type { get; set; }
        public string contact_counter_type { get; set; }
        public string control_panel_terminal_type { get; set; }
        public string cps_type { get; set; }
        public string department_name { get; set; }
        public string driver_system_type { get; set; }
        public string generator_type { get; set; }
        public string lifting_accessories_type { get; set; }
        public string machine_room_type { get; set; }
        public string mfc_display_type { get; set; }
        public string mfc_type { get; set; }
        public string model_type { get; set; }
        public string operating_system_type { get; set; }
        public string others_type { get; set; }
        public string package_type { get; set; }
        public decimal? total_after_discount { get; set; }
        public decimal? total_before_discount { get; set; }
        public string traction_system_type { get; set; }
        public string undefined_item { get; set; }
        public string undefined_line { get; set; }
        public string value_type { get; set; }

        #endregion
    }
}
