/*
 * Stores a warranty article with separate terms for the machine and for other parts, each with its
 * own length, end date and finished flag. The machine length is counted in years and the
 * other-parts length in months, so 2 and 24 describe the same span.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;
using System;

namespace Nop.Plugin.FenriNia.Eevator.Domain;

public class elev_art_warrenty : BaseEntity, ILocalizedEntity
{
    public string Name { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
    public string Body { get; set; } = string.Empty;
    public bool? DefaultRecord { get; set; } = false;
    public DateTime? WarrentyStartDateUtc { get; set; }
    public int? WarrentyOnMachineYears { get; set; }
    public int? WarrentyOnOtherPartsMonths { get; set; }
    public DateTime? WarrentyMachineEndDateUtc { get; set; }
    public DateTime? WarrentyOtherPartsEndDateUtc { get; set; }
    public bool? WarrentyOnMachineFinished { get; set; } = false;
    public bool? WarrentyOnOtherPartsFinished { get; set; } = false;
}
