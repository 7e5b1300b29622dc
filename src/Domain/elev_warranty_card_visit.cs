using System;
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain;

/// <summary>
/// Represents a elev_warranty_card_visit entity.
/// </summary>
public class elev_warranty_card_visit : BaseEntity, ILocalizedEntity
{
    #region Properties

    /// <summary>
    /// Gets or sets the visit date UTC.
    /// </summary>
    public DateTime? VisitDateUtc { get; set; }

    /// <summary>
    /// Gets or sets the technician signature.
    /// </summary>
    public bool TechnicianSignature { get; set; }

    /// <summary>
    /// Gets or sets the customer signature.
    /// </summary>
    public bool CustomerSignature { get; set; }

    /// <summary>
    /// Gets or sets the elev warranty card identifier.
    /// </summary>
    public int ElevWarrantyCardId { get; set; }

    /// <summary>
    /// Gets or sets the notes.
    /// </summary>
    public string Notes { get; set; }

    /// <summary>
    /// Gets or sets the created on UTC.
    /// </summary>
    public DateTime? CreatedOnUtc { get; set; }

    #endregion
}
