/*
 * Holds one line item of a status report for the admin grid: a product reference with its name, an
 * optional quantity, unit price and total, and the id of the status report it belongs to.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents a elev status report changed item model
/// </summary>
public record ElevStatusReportChangedItemModel : BaseNopEntityModel
{
    #region Properties

    [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.ProductId")]
    public int ProductId { get; set; }

    [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.ProductName")]
    public string ProductName { get; set; }

    /// <summary>
    /// Quantity, unit price and total are nullable decimals, so each of them can be absent on its
    /// own.
    /// </summary>
    [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.Quantity")]
    public decimal? Quantity { get; set; }

    [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.UnitPrice")]
    public decimal? UnitPrice { get; set; }

    [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.Total")]
    public decimal? Total { get; set; }

    public int ElevStatusReportId { get; set; }
    #endregion
}
