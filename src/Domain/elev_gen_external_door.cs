/*
 * An external door record with descriptive text, a decimal width and height, and integer
 * identifiers for a product and a door type, stored without navigation properties.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    /// <summary>
    /// Represents external_door
    /// </summary>
    public partial class elev_gen_external_door : BaseEntity,ILocalizedEntity
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public int ProductId { get; set; }
        public string BuildOf { get; set; }
        public decimal Width { get; set; }
        public decimal Height { get; set; }
        public int ElevDoorTypeId { get; set; }
    }
}
