/*
 * Carries one product row linked to an elevator stop type for the admin grid, and
 * ElevStopTypeProductListModel wraps these rows for paging. Each row pairs the two ids with the
 * product's name, the two source flags, display order and value.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;


namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents an elevator stop type product model
/// </summary>
public partial record ElevStopTypeProductModel : BaseNopEntityModel
{
    #region Properties

    /// <summary>
    /// ElevStopTypeId and ProductId together identify the link. Neither has a resource label, so
    /// they are not shown as captioned fields.
    /// </summary>
    public int ElevStopTypeId { get; set; }

    public int ProductId { get; set; }

    [NopResourceDisplayName("Admin.Catalog.ElevStopTypes.Products.Fields.Product")]
    public string ProductName { get; set; }

    [NopResourceDisplayName("Admin.Catalog.ElevStopTypes.Products.Fields.FromWarehouse")]
    public bool FromWarehouse { get; set; }

    [NopResourceDisplayName("Admin.Catalog.ElevStopTypes.Products.Fields.FromOutside")]
    public bool FromOutside { get; set; }

    [NopResourceDisplayName("Admin.Catalog.ElevStopTypes.Products.Fields.DisplayOrder")]
    public int DisplayOrder { get; set; }

    /// <summary>
    /// Value of the product for the stop type
    /// </summary>
    public decimal ElevValue { get; set; }

    public string ProductTypeName { get; set; }

    public string Decription { get; set; }

    public bool InStore { get; set; }

    #endregion
}
