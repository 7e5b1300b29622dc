using System;
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    /// <summary>
    /// Represents a elev_additional_work
    /// </summary>
    public class elev_additional_work : BaseEntity, ILocalizedEntity
    {
        /// <summary>
        /// Gets or sets the Name
        /// </summary>
        ///<example>All-In-One E4 Sperm ETSC Lock 2</example>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the Description
        /// </summary>
        ///<example>Nulla facilisi. Vestibulum sit amet fermentum orci. Aliquam faucibus tortor sed nulla imperdiet pulvinar. Vestibulum leo lacus, placerat vel blandit et, ullamcorper et ligula.</example>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the FullDescription
        /// </summary>
        ///<example>Nulla facilisi. Vestibulum sit amet fermentum orci. Aliquam faucibus tortor sed nulla imperdiet pulvinar. Vestibulum leo lacus, placerat vel blandit et, ullamcorper et ligula. Quisque est dui.</example>
        public string FullDescription { get; set; }

        /// <summary>
        /// Gets or sets the PaymentCondition
        /// </summary>
        ///<example>هزينه بسته کاري جابجايي را محاسبه کرده و بر اساس تعداد پرسنل و مدت زمان احداث هزينه را محاسبه نموده و با جمع هزينه هاي محاسبه شده هزينه کل بسته کاري جابجايي را به دست مي اوريم.</example>
        public string PaymentCondition { get; set; }       

        /// <summary>
        /// Creation time in UTC, in line with the Utc suffix used for dates in this plugin. Convert
        /// to local time only when displaying.
        /// </summary>
        public DateTime CreatedOnUtc { get; set; }

        /// <summary>
        /// Gets or sets the label offered first when one of the work's details is picked; empty
        /// uses the common "select one" text
        /// </summary>
        public string Prompt { get; set; }
    }
}
