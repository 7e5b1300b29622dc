using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    /// <summary>
    /// Represents external_plate
    /// </summary>
    public partial class elev_gen_external_plate : BaseEntity, ILocalizedEntity
    {
        /// <summary>
        /// Name and Description are localizable because the type implements ILocalizedEntity.
        /// </summary>
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// ProductId ties the plate to a store product; the shape and stop fields that follow are
        /// free text.
        /// </summary>
        public int ProductId { get; set; }
        ///<summary>
        ///الشكل
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// الرئيسيه
        /// </summary>
        public string MainStop { get; set; }
        /// <summary>
        /// الطبقات الاخري
        /// </summary>
        public string OtherStops { get; set; }
    }
}
