/*
 * A link row holding only two integer identifiers besides the Id that nopCommerce's BaseEntity
 * supplies. It carries no display order.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    /// <summary>
    /// Represents gen_emergency_security_product
    /// </summary>
    public partial class elev_gen_emergency_security_product : BaseEntity, ILocalizedEntity
    {
        public int ProductId { get; set; }
        public int ElevGenEmergencySecurityId { get; set; }
    }
}
