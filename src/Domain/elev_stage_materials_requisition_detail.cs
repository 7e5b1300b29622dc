using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain;

/// <summary>
/// Represents a elev_stage_materials_requisition_detail entity.
/// </summary>
public class elev_stage_materials_requisition_detail : BaseEntity, ILocalizedEntity
{
    #region Properties

    /// <summary>
    /// Gets or sets the product identifier.
    /// </summary>
    public int ProductId { get; set; }

    /// <summary>
    /// Gets or sets the elev stage materials requisition identifier.
    /// </summary>
    public int ElevStageMaterialsRequisitionId { get; set; }

    /// <summary>
    /// Gets or sets the unit price.
    /// </summary>
    public decimal UnitPrice { get; set; }

    /// <summary>
    /// Gets or sets the quantity.
    /// </summary>
    public decimal? Quantity { get; set; }

    /// <summary>
    /// Gets or sets the total.
    /// </summary>
    public decimal? Total { get; set; }

    /// <summary>
    /// Gets or sets the display order.
    /// </summary>
    public int? DisplayOrder { get; set; }

    /// <summary>
    /// Gets or sets whether the line was planned from the stage (true) or added by hand (false)
    /// </summary>
    public bool Planned { get; set; }

    /// <summary>
    /// Gets or sets the line's status flag; a new line starts false
    /// </summary>
    public bool Status { get; set; }

    public System.DateTime? CreatedOnUtc { get; set; }
    #endregion
}
