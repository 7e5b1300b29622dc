/*
 * A machine type record with a name, a description and an integer product identifier. BaseEntity
 * supplies the Id.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    /// <summary>
    /// Represents machine type
    /// </summary>
    public partial class elev_machine_type : BaseEntity , ILocalizedEntity
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public int ProductId { get; set; }
    }
}
