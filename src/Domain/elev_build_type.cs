/*
 * Lookup entity for a building type: a name and a full description.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain;

public class elev_build_type : BaseEntity, ILocalizedEntity
{
    public string Name { get; set; }
    public string FullDescription { get; set; }
}
