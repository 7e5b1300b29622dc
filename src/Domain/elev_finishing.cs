using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    /// <summary>
    /// Represents finishing
    /// </summary>
    public partial class elev_finishing : BaseEntity, ILocalizedEntity
    {
        /// <summary>
        /// Name and FullDescription are localizable because the type implements ILocalizedEntity.
        /// </summary>
        public string Name { get; set; }
        public string FullDescription { get; set; }

        /// <summary>
        /// The finishing's options, separated by '|', and its price.
        /// </summary>
        public string Input { get; set; } = string.Empty;
        public decimal Price { get; set; }
    }
}
