using System;
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    /// <summary>
    /// Represents a elev_art_maintenance
    /// </summary>
    public class elev_art_maintenance : BaseEntity, ILocalizedEntity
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
        /// Gets or sets the Body
        /// </summary>
        ///<example>Nulla facilisi. Vestibulum sit amet fermentum orci. Aliquam faucibus tortor sed nulla imperdiet pulvinar. Vestibulum leo lacus, placerat vel blandit et, ullamcorper et ligula. Quisque est dui.</example>
        public string Body { get; set; }

        /// <summary>
        /// Gets or sets the DefaultRecord
        /// </summary>
        ///<example>FALSE</example>
        public bool? DefaultRecord { get; set; }

        /// <summary>
        /// Gets or sets the MaintenanceStartDateUtc
        /// </summary>
        ///<example>2017-12-04 12:45:21 AM</example>
        public DateTime? MaintenanceStartDateUtc { get; set; }

        /// <summary>
        /// Gets or sets the MaintenanceEndDateUtc
        /// </summary>
        ///<example>2017-12-04 12:45:21 AM</example>

        public DateTime? MaintenanceEndDateUtc { get; set; }
        /// <summary>
        /// Gets or sets the MaintenanceMonths
        /// </summary>
        ///<example>61</example>
        public int? MaintenanceMonths { get; set; }

        /// <summary>
        /// Gets or sets the MaintenanceFinished
        /// </summary>
        ///<example>FALSE</example>
        public bool? MaintenanceFinished { get; set; }

        /// <summary>
        /// Gets or sets the customer and store that last saved the record, and when (in that
        /// customer's local time)
        /// </summary>
        public int nop_user_id { get; set; }
        public int nop_store_id { get; set; }
        public DateTime? sent_date { get; set; }
    }
}
