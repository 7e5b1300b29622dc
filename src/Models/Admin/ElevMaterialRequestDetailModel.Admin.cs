/*
 * Describes one item line of a material request: which product, how much, at what price and total,
 * whether it comes from the store, and where it sorts among the lines. ElevMaterialRequestId ties
 * the line to its parent, the same id the detail search model filters on.
 */
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents a ElevMaterialRequestDetail model
/// </summary>
public partial record ElevMaterialRequestDetailModel : BaseNopEntityModel
{
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_material_request.ProductId")]
    public int ProductId { get; set; }

    /// <summary>
    /// Carries no display-name attribute, unlike ProductId.
    /// </summary>
    public string ProductName { get; set; }

    /// <summary>
    /// Quantity, UnitPrice and Total are nullable, so a line may leave them unset; nothing here
    /// computes Total from Quantity and UnitPrice.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_material_request.Quantity")]
    public decimal? Quantity { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_material_request.UnitPrice")]
    public decimal? UnitPrice { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_material_request.Total")]
    public decimal? Total { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_material_request.FromStore")]
    public bool FromStore { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_material_request.DisplayOrder")]
    public int DisplayOrder { get; set; }

    /// <summary>
    /// A non-nullable int, so an unbound value is 0 rather than null.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_material_request.ElevMaterialRequestId")]
    public int ElevMaterialRequestId { get; set; }
}
