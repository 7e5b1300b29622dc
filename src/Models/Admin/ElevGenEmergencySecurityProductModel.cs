/*
 * One row of the product grid for an emergency security entry: the product's id, name and SKU plus
 * the id of the owning entry. ElevGenEmergencySecurityProductListModel collects these rows for
 * paged display.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

public record ElevGenEmergencySecurityProductModel
    : BaseNopEntityModel
{
    #region Properties

    /// <summary>
    ///     Product Id 
    /// </summary>
    [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.ProductId")]
    public int ProductId { get; set; }

    /// <summary>
    ///     Product Name
    /// </summary>
    [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.ProductName")]
    public string ProductName { get; set; }

    /// <summary>
    ///     Product Sku
    /// </summary>
    [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.ProductSku")]
    public string ProductSku { get; set; }

    /// <summary>
    /// Id of the owning entry, the same value the product search model carries.
    /// </summary>
    public int ElevGenEmergencySecurityId { get; set; }

    #endregion
}
