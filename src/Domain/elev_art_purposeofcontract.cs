/*
 * Entity for a purpose-of-contract article: a name, description and body text, plus a nullable
 * default flag that starts as false.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain;

public class elev_art_purposeofcontract : BaseEntity, ILocalizedEntity
{
    public string Name { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
    public string Body { get; set; } = string.Empty;
    public bool? DefaultRecord { get; set; } = false;
}
