using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    /// <summary>
    /// Represents a elev_art_preparationwork_detail
    /// </summary>
    public class elev_art_preparationwork_detail : BaseEntity, ILocalizedEntity
    {
        /// <summary>
        /// Id of the owning elev_art_preparationwork record. Items under it are ordered by the
        /// nullable DisplayOrder, so rows without an order need a defined place when sorting.
        /// </summary>
        public int ElevArtPreparationWorkId { get; set; }

        /// <summary>
        /// Gets or sets the DisplayOrder
        /// </summary>
        ///<example>10</example>
        public int? DisplayOrder { get; set; }
        /// <summary>
        /// Gets or sets the PreprationWork
        /// </summary>
        ///<example>Faucet Withproduct Lock</example>
        public string PreprationWork { get; set; }

        /// <summary>
        /// Gets or sets whether the line is in use; deleting a line retires it by clearing the flag
        /// </summary>
        public bool IsActive { get; set; } = true;
    }
}
