/*
 * One line of a changed-parts assay: a product given by id and name, an optional quantity, unit
 * price and total, and a display order. ElevChangedPartsAssayId ties the line to its parent assay.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a changed parts assay detail model
    /// </summary>
    public record ElevChangedPartsAssayDetailModel : BaseNopEntityModel
    {
        #region Ctor

        #endregion

        #region Properties
        [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.ProductId")]
        public int ProductId { get; set; }
        [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.ProductName")]
        public string ProductName { get; set; }
        /// <summary>
        /// Quantity, UnitPrice and Total are each nullable, and Total is carried as its own value;
        /// nothing here derives it from Quantity times UnitPrice.
        /// </summary>
        [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.Quantity")]
        public decimal? Quantity { get; set; }
        [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.UnitPrice")]
        public decimal? UnitPrice { get; set; }
        [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.Total")]
        public decimal? Total { get; set; }
        [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.DisplayOrder")]
        public int DisplayOrder { get; set; }
        public int ElevChangedPartsAssayId { get; set; }
        public int ElevChangedPartsAssayDetailId { get; set; }
        #endregion
    }
}
