using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain;

/// <summary>
/// Represents a elev_status_report_changed_item entity.
/// </summary>
public class elev_status_report_changed_item : BaseEntity, ILocalizedEntity
{
    #region Properties

    /// <summary>
    /// Gets or sets the product identifier.
    /// </summary>
    public int ProductId { get; set; }

    /// <summary>
    /// Gets or sets the unit price.
    /// </summary>
    public decimal? UnitPrice { get; set; }

    /// <summary>
    /// Gets or sets the quantity.
    /// </summary>
    public decimal? Quantity { get; set; }

    /// <summary>
    /// Gets or sets the total.
    /// </summary>
    public decimal? Total { get; set; }

    /// <summary>
    /// Gets or sets the elev status report identifier.
    /// </summary>
    public int ElevStatusReportId { get; set; }

    #endregion
}
