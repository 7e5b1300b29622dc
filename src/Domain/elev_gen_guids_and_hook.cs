/*
 * A named record with a description. BaseEntity supplies the Id, and ILocalizedEntity marks it for
 * localized text.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    /// <summary>
    /// Represents guids and hook
    /// </summary>
    public partial class elev_gen_guids_and_hook : BaseEntity, ILocalizedEntity
    {
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
