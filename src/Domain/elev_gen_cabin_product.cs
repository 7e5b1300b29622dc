/*
 * A link row pairing two integer identifiers. Its DisplayOrder is nullable, so a row may carry no
 * order at all.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    /// <summary>
    ///  Represents gen_cabin_product
    /// </summary>
    public partial class elev_gen_cabin_product : BaseEntity, ILocalizedEntity
    {
        public int ProductId { get; set; }
        public int ElevGenCabinId { get; set; }
        public int? DisplayOrder { get; set; }
    }
}
