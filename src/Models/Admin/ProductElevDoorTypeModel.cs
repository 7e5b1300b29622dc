using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a product elevDoorType model
    /// </summary>
    public partial record ProductElevDoorTypeModel : BaseNopEntityModel
    {
        #region Properties

        /// <summary>
        /// Gets or sets the elevDoorType identifier
        /// </summary>
        public int ElevDoorTypeId { get; set; }

        /// <summary>
        /// Gets or sets the product identifier
        /// </summary>
        public int ProductId { get; set; }

        [NopResourceDisplayName("Admin.Catalog.ElevDoorTypes.Products.Fields.Product")]
        public string ProductName { get; set; }

        /// <summary>
        /// FromWarehouse and FromOutside are separate flags, so nothing in this model stops both
        /// being set or both being cleared.
        /// </summary>
        [NopResourceDisplayName("Admin.Catalog.ElevDoorTypes.Products.Fields.FromWarehouse")]
        public bool FromWarehouse { get; set; }

        [NopResourceDisplayName("Admin.Catalog.ElevDoorTypes.Products.Fields.FromOutside")]
        public bool FromOutside { get; set; }

        /// <summary>
        /// This is a plain int with a default of 0, so rows saved without a value share the same
        /// order.
        /// </summary>
        [NopResourceDisplayName("Admin.Catalog.ElevDoorTypes.Products.Fields.DisplayOrder")]
        public int DisplayOrder { get; set; }

        /// <summary>
        /// Whether the product is in stock
        /// </summary>
        public bool Published { get; set; }

        #endregion
    }
}
