using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    /// <summary>
    /// Represents a elev_additionalwork_detail
    /// </summary>
    public class elev_additionalwork_detail : BaseEntity, ILocalizedEntity
    {
        /// <summary>
        /// Gets or sets the Name
        /// </summary>
        ///<example>Faucet Withproduct Lock</example>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the Description
        /// </summary>
        ///<example>هزينه بسته کاري جابجايي را محاسبه کرده و بر اساس تعداد پرسنل و مدت زمان احداث هزينه را محاسبه نموده و با جمع هزينه هاي محاسبه شده هزينه کل بسته کاري جابجايي را به دست مي اوريم.</example>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the CostWithTax
        /// </summary>
        ///<example>100000</example>
        public decimal CostWithTax { get; set; }

        /// <summary>
        /// Gets or sets the DisplayOrder
        /// </summary>
        ///<example>10</example>
        public int? DisplayOrder { get; set; }

        /// <summary>
        /// Id of the owning elev_additional_work record. Each detail row holds one priced item of
        /// that additional work.
        /// </summary>
        public int ElevAdditionalWorkId { get; set; }
    }
}
