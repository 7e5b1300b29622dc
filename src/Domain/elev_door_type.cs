using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    /// <summary>
    /// Represents door type
    /// </summary>
    public partial class elev_door_type : BaseEntity , ILocalizedEntity
    {
        /// <summary>
        /// Name and FullDescription are localizable because the type implements ILocalizedEntity.
        /// </summary>
        public string Name { get; set; }
        public string FullDescription { get; set; }

        /// <summary>
        /// Whether the door type is offered to the public and to the corporate buyer group.
        /// </summary>
        public bool AvailableToPublicGroup { get; set; }
        public bool AvailableToCorporateGroup { get; set; }
    }
}
