/*
 * An internal plate record with a name, a description and an integer product identifier.
 * nopCommerce's BaseEntity supplies its Id.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    /// <summary>
    /// Represents internal_plate
    /// </summary>
    public partial class elev_gen_internal_plate : BaseEntity, ILocalizedEntity
    {
        public string Name { get; set; }
        public int ProductId { get; set; }
        public string Description { get; set; }
    }
}
