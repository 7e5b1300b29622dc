using System;
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    /// <summary>
    /// Represents a elev_art_general_condition_detail
    /// </summary>
    public class elev_art_general_condition_detail : BaseEntity, ILocalizedEntity
    {
        /// <summary>
        /// Text of one general condition clause, listed under its parent by DisplayOrder.
        /// </summary>
        public string GeneralCondition { get; set; }

        /// <summary>
        /// Gets or sets the DisplayOrder
        /// </summary>
        ///<example>10</example>
        public int? DisplayOrder { get; set; }

        /// <summary>
        /// Id of the owning elev_art_generalcondition record.
        /// </summary>
        public int ElevArtGeneralConditionId { get; set; }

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
