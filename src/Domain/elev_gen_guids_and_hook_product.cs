/*
 * A link row of two integer identifiers beside BaseEntity's Id, with no ordering or other data.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    /// <summary>
    /// Represents gen_guids_and_hook_product
    /// </summary>
    public partial class elev_gen_guids_and_hook_product : BaseEntity, ILocalizedEntity
    {
        public int ProductId { get; set; }
        public int ElevGenGuidsAndHookId { get; set; }
    }
}
