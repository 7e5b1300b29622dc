/*
 * Describes one line of a dismissal notice: a product with its quantity, unit, unit price, total,
 * display order and receiving comments. ElevDismissalNoticeId is the same field that
 * ElevDismissalNoticeDetailSearchModel carries.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public partial record ElevDismissalNoticeDetailModel : BaseNopEntityModel
    {
        #region Properties

        [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.ProductId")]
        public int ProductId { get; set; }

        [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.ProductName")]
        public string ProductName { get; set; }

        /// <summary>
        /// Quantity, UnitPrice and Total are nullable, so a blank value stays null instead of
        /// becoming 0. Total is held as given and is not computed from the other two here.
        /// </summary>
        [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.Quantity")]
        public decimal? Quantity { get; set; }
        
        [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.UnitPrice")]
        public decimal? UnitPrice { get; set; }
        
        [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.Total")]
        public decimal? Total { get; set; }
        
        [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.DisplayOrder")]
        public int DisplayOrder { get; set; }
        
        public int ElevDismissalNoticeId { get; set; }

        /// <summary>
        /// The unit of the quantity and the receiver's comments on the line.
        /// </summary>
        public int ProductUnitId { get; set; }

        public string ReceivingComments { get; set; }

        #endregion
    }
}
