using System;
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    /// <summary>
    /// Represents a elev_art_install
    /// </summary>
    public class elev_art_install : BaseEntity, ILocalizedEntity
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
        /// Gets or sets the InstallStartDateUtc
        /// </summary>
        ///<example>2017-12-05 12:45:21 AM</example>
        public DateTime? InstallStartDateUtc { get; set; }

        /// <summary>
        /// Gets or sets the InstallEndDateUtc
        /// </summary>
        ///<example>2017-12-05 12:45:21 AM</example>
        public DateTime? InstallEndDateUtc { get; set; }

        /// <summary>
        /// Gets or sets the InstallPeriodDays
        /// </summary>
        ///<example>97</example>
        public int? InstallPeriodDays { get; set; }

        /// <summary>
        /// Gets or sets the InstallFinished
        /// </summary>
        ///<example>FALSE</example>
        public bool? InstallFinished { get; set; }

        /// <summary>
        /// Gets or sets when the record was created and last updated (UTC)
        /// </summary>
        public DateTime? created_date { get; set; }
        public DateTime? updated_date { get; set; }
    }
}
