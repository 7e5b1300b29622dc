/*
 * One row in the paged grid of products linked to a record, showing the product's id, name and
 * SKU.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

public partial record ElevGenGuidsAndHookProductModel : BaseNopEntityModel
{
    [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.ProductId")]
    public int ProductId { get; set; }

    [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.ProductName")]
    public string ProductName { get; set; }

    [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.ProductSku")]
    public string ProductSku { get; set; }   
    
    /// <summary>
    /// Id of the owning record, which ties this row back to its parent.
    /// </summary>
    public int ElevGenGuidsAndHookId { get; set; }
}
