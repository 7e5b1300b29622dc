using System;
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    /// <summary>
    /// Represents a elev_art_introduction
    /// </summary>
    public class elev_art_introduction : BaseEntity, ILocalizedEntity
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
        /// Gets or sets the Body
        /// </summary>
        ///<example>هزينه بسته کاري جابجايي را محاسبه کرده و بر اساس تعداد پرسنل و مدت زمان احداث هزينه را محاسبه نموده و با جمع هزينه هاي محاسبه شده هزينه کل بسته کاري جابجايي را به دست مي اوريم.</example>
        public string Body { get; set; }

        /// <summary>
        /// Gets or sets the DefaultRecord
        /// </summary>
        ///<example>FALSE</example>
        public bool? DefaultRecord { get; set; }

        /// <summary>
        /// Gets or sets when the record was created and last updated (UTC)
        /// </summary>
        public DateTime? created_dt { get; set; }
        public DateTime? updated_dt { get; set; }
    }
}
