/*
 * One row of the products linked to a cabin, carrying the product's id, name and SKU, its display
 * order and the owning cabin's id.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a product cabin model
    /// </summary>
    public record ElevGenCabinProductModel : BaseNopEntityModel
    {
        #region Properties

        [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.ProductId")]
        public int ProductId { get; set; }

        [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.ProductName")]
        public string ProductName { get; set; }

        [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.ProductSku")]
        public string ProductSku { get; set; }

        /// <summary>
        /// A plain int with no range check here, which reads 0 when nothing sets it.
        /// </summary>
        [NopResourceDisplayName("admin.catalog.products.fields.displayorder")]
        public int DisplayOrder { get; set; }

        /// <summary>
        /// Ties the row back to its parent cabin.
        /// </summary>
        public int ElevGenCabinId { get; set; }

        #endregion
    }
}
