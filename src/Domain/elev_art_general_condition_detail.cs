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
    }
}
