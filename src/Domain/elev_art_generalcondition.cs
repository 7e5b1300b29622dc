using System;
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    /// <summary>
    /// Represents a elev_art_generalcondition
    /// </summary>
    public class elev_art_generalcondition : BaseEntity, ILocalizedEntity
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
        /// Gets or sets the DefaultRecord
        /// </summary>
        ///<example>FALSE</example>
        public bool? DefaultRecord { get; set; }

        /// <summary>
        /// Gets or sets when the record was created and last updated (server local time)
        /// </summary>
        public DateTime? Createdat { get; set; }
        public DateTime? Updatedat { get; set; }

        /// <summary>
        /// Gets or sets whether the record is marked deleted, and why; the reason is kept only
        /// while the flag is set
        /// </summary>
        public bool Deleted { get; set; }
        public string Deletedreason { get; set; }
    }
}
