/*
 * A lookup record holding a name and a full description, localizable through ILocalizedEntity,
 * with BaseEntity supplying the Id.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    /// <summary>
    /// Represents machine_position
    /// </summary>
    public partial class elev_machine_position : BaseEntity, ILocalizedEntity
    {
        public string Name { get; set; }
        public string FullDescription { get; set; }
    }
}
