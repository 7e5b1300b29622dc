// Stand-in for the host platform: members that the changed-parts assay, status report, dismissal notice and receipt
// report areas call (the product pickers, the grid's empty answer, the resource lookup), written from how they call them.
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Vendors;
using Nop.Core.Infrastructure;
using Nop.Data;

namespace Nop.Core.Domain.Catalog
{
    public partial class Product
    {
        public int ProductTypeId { get; set; } = (int)ProductType.SimpleProduct;

        /// <summary>The grouped product this product belongs to; 0 for a product that stands on its own.</summary>
        public int ParentGroupedProductId { get; set; }

        public int VendorId { get; set; }
    }
}

namespace Nop.Services.Catalog
{
    public partial interface IProductService
    {
        Task<IPagedList<Product>> SearchProductsAsync(int manufacturerId, int pageIndex = 0, int pageSize = int.MaxValue, IList<int> categoryIds = null,
            int storeId = 0, int vendorId = 0, ProductType? productType = null, string keywords = null, bool showHidden = false);
    }

    public partial class ProductService
    {
        /// <summary>The search by one manufacturer (the older form of the call).</summary>
        public Task<IPagedList<Product>> SearchProductsAsync(int manufacturerId, int pageIndex = 0, int pageSize = int.MaxValue, IList<int> categoryIds = null,
            int storeId = 0, int vendorId = 0, ProductType? productType = null, string keywords = null, bool showHidden = false) =>
            SearchProductsAsync(pageIndex, pageSize, categoryIds, new List<int> { manufacturerId }, storeId, vendorId, 0, productType, keywords, showHidden: showHidden);
    }
}

namespace Nop.Services.Localization
{
    public partial interface ILocalizationService
    {
        Task<string> GetResourceStringAsync(string resourceKey);
    }

    public partial class LocalizationService
    {
        /// <summary>The resource's text in the working language (the key itself when there is none).</summary>
        public Task<string> GetResourceStringAsync(string resourceKey) => GetResourceAsync(resourceKey);
    }
}

namespace Nop.Web.Framework.Models.DataTables
{
    public partial class DataTablesModel
    {
        /// <summary>Where a row's edited values are posted.</summary>
        public DataUrl UrlUpdate { get; set; }
    }

    public partial class ColumnProperty
    {
        /// <summary>Whether the column's value is edited in the row.</summary>
        public bool Editable { get; set; }
    }
}
