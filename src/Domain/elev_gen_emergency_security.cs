using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    /// <summary>
    /// Represents emergency security
    /// </summary>
    public partial class elev_gen_emergency_security : BaseEntity, ILocalizedEntity
    {
        /// <summary>
        /// Name and Description are localizable because the type implements ILocalizedEntity.
        /// </summary>
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// الوصلات الكهربائية 
        /// </summary>
        public string ElectricalConnectionsName { get; set; }
        
        /// <summary>
        /// ملاحظات الوصلات الكهربائية
        /// </summary>
        public string ElectricalConnectionsNameDescription { get; set; }
    }
}
