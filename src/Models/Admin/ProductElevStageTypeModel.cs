using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a product elevStageType model
    /// </summary>
    public partial record ProductElevStageTypeModel : BaseNopEntityModel
    {
        #region Properties

        /// <summary>
        /// Gets or sets the elevStageType identifier
        /// </summary>
        public int ElevStageTypeId { get; set; }

        /// <summary>
        /// Gets or sets the product identifier
        /// </summary>
        public int ProductId { get; set; }

        [NopResourceDisplayName("Admin.Catalog.ElevStageTypes.Products.Fields.Product")]
        public string ProductName { get; set; }

        /// <summary>
        /// FromWarehouse and FromOutside are independent booleans, so this model allows both to be
        /// true or both to be false.
        /// </summary>
        [NopResourceDisplayName("Admin.Catalog.ElevStageTypes.Products.Fields.FromWarehouse")]
        public bool FromWarehouse { get; set; }

        [NopResourceDisplayName("Admin.Catalog.ElevStageTypes.Products.Fields.FromOutside")]
        public bool FromOutside { get; set; }

        /// <summary>
        /// This defaults to 0 when not posted, so rows without an explicit order share the same
        /// value.
        /// </summary>
        [NopResourceDisplayName("Admin.Catalog.ElevStageTypes.Products.Fields.DisplayOrder")]
        public int DisplayOrder { get; set; }

        #endregion
    }
}
