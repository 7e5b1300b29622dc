/*
 * A persisted cabin record with text fields and integer references. nopCommerce's BaseEntity
 * supplies its Id, and ILocalizedEntity marks it for localized values.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    /// <summary>
    /// Represents general cabin
    /// </summary>
    public partial class elev_gen_cabin : BaseEntity, ILocalizedEntity
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public int ProductId { get; set; }
        public string InternalSize { get; set; }
        public int ElevManufactureOfId { get; set; }
        public string EmergencyLighting { get; set; }
    }
}
