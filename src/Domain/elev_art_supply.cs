using Nop.Core;
using Nop.Core.Domain.Localization;
using System;

namespace Nop.Plugin.FenriNia.Eevator.Domain;

/// <summary>
/// A supply clause; its start date, period in days and end date are stored separately and never
/// recomputed here.
/// </summary>
public class elev_art_supply : BaseEntity, ILocalizedEntity
{
    public string Name { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
    public string Body { get; set; } = string.Empty;
    public bool? DefaultRecord { get; set; } = false;
    /// <summary>
    /// Start, period and end are each nullable, so any of them may be absent.
    /// </summary>
    public DateTime? SupplyStartDateUtc { get; set; }
    public int? SupplyPeriodDays { get; set; }
    public DateTime? SupplyEndDateUtc { get; set; }
    public bool? SupplyFinished { get; set; } = false;

    /// <summary>
    /// Warranty of the supplied equipment: the installation date plus warrantyDuration months
    /// (-1 for no end) gives warrantyDueDate; warrantyDueDateDescriptive holds the duration text
    /// and the expiry text built from them.
    /// </summary>
    public DateTime? InstallationDate { get; set; }
    public int? warrantyDuration { get; set; }
    public string warrantyDurationDescriptive { get; set; }
    public DateTime? warrantyDueDate { get; set; }
    public string warrantyDueDateDescriptive { get; set; }
}
