/*
 * One line of a changed-parts assay: a product with quantity, unit price, total and display order,
 * linked to its assay by ElevChangedPartsAssayId.
 */
using Nop.Core;

namespace Nop.Plugin.FenriNia.Eevator.Domain;

public partial class elev_changed_parts_assay_detail : BaseEntity
{
    public decimal? Quantity { get; set; }
    public decimal? UnitPrice { get; set; }
    public decimal? Total { get; set; }
    public int ProductId { get; set; }
    public int? DisplayOrder { get; set; }
    public int ElevChangedPartsAssayId { get; set; }
}
