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
    public enum ProductType
    {
        SimpleProduct = 5,
        GroupedProduct = 10
    }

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
        Task<IPagedList<Product>> SearchProductsAsync(int pageIndex = 0, int pageSize = int.MaxValue, IList<int> categoryIds = null,
            IList<int> manufacturerIds = null, int storeId = 0, int vendorId = 0, ProductType? productType = null, string keywords = null,
            bool showHidden = false);

        Task<IPagedList<Product>> SearchProductsAsync(int pageIndex = 0, int pageSize = int.MaxValue, IList<int> categoryIds = null,
            int manufacturerId = 0, int storeId = 0, int vendorId = 0, ProductType? productType = null, string keywords = null,
            bool showHidden = false);
    }

    public partial class ProductService
    {
        /// <summary>
        /// Searches the catalog. The stand-in keeps no category or manufacturer mappings and limits no product to a
        /// store, so a category or manufacturer filter other than 0 matches nothing and the store filter passes all.
        /// </summary>
        public async Task<IPagedList<Product>> SearchProductsAsync(int pageIndex = 0, int pageSize = int.MaxValue, IList<int> categoryIds = null,
            IList<int> manufacturerIds = null, int storeId = 0, int vendorId = 0, ProductType? productType = null, string keywords = null,
            bool showHidden = false)
        {
            if (categoryIds?.Any(id => id != 0) == true || manufacturerIds?.Any(id => id != 0) == true)
                return new PagedList<Product>(new List<Product>(), pageIndex, pageSize);

            var query = _productRepository.Table.Where(p => !p.Deleted);
            if (!showHidden)
                query = query.Where(p => p.Published);
            if (vendorId > 0)
                query = query.Where(p => p.VendorId == vendorId);
            if (productType.HasValue)
                query = query.Where(p => p.ProductTypeId == (int)productType.Value);
            if (!string.IsNullOrWhiteSpace(keywords))
                query = query.Where(p => p.Name.Contains(keywords) || p.Sku.Contains(keywords));

            return await query.OrderBy(p => p.DisplayOrder).ThenBy(p => p.Id).ToPagedListAsync(pageIndex, pageSize);
        }

        public Task<IPagedList<Product>> SearchProductsAsync(int pageIndex = 0, int pageSize = int.MaxValue, IList<int> categoryIds = null,
            int manufacturerId = 0, int storeId = 0, int vendorId = 0, ProductType? productType = null, string keywords = null,
            bool showHidden = false) =>
            SearchProductsAsync(pageIndex, pageSize, categoryIds, new List<int> { manufacturerId }, storeId, vendorId, productType, keywords, showHidden);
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

namespace Nop.Web.Framework.Mvc
{
    /// <summary>An empty JSON answer: what a grid's update and delete calls get back.</summary>
    public partial class NullJsonResult : JsonResult
    {
        public NullJsonResult() : base(null) { }
    }
}

namespace Nop.Web.Areas.Admin.Factories
{
    public partial interface IBaseAdminModelFactory
    {
        Task PrepareCategoriesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);
        Task PrepareManufacturersAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);
        Task PrepareVendorsAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);
        Task PrepareProductTypesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);
    }

    public partial class BaseAdminModelFactory
    {
        /// <summary>The stand-in keeps no categories: only the default item.</summary>
        public Task PrepareCategoriesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null) =>
            PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);

        /// <summary>The stand-in keeps no manufacturers: only the default item.</summary>
        public Task PrepareManufacturersAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null) =>
            PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);

        public async Task PrepareVendorsAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            ArgumentNullException.ThrowIfNull(items);
            foreach (var vendor in await EngineContext.Current.Resolve<IRepository<Vendor>>().GetAllAsync(q => q.OrderBy(v => v.Name)))
                items.Add(new SelectListItem { Value = vendor.Id.ToString(), Text = vendor.Name });
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        public async Task PrepareProductTypesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            ArgumentNullException.ThrowIfNull(items);
            foreach (var productType in Enum.GetValues<ProductType>())
                items.Add(new SelectListItem { Value = ((int)productType).ToString(), Text = await _localizationService.GetLocalizedEnumAsync(productType) });
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }
    }
}

namespace Nop.Services.Helpers
{
    public partial interface IDateTimeHelper
    {
        Task<TimeZoneInfo> GetCurrentTimeZoneAsync();
        DateTime ConvertToUtcTime(DateTime dt, TimeZoneInfo sourceTimeZone);
    }

    public partial class DateTimeHelper
    {
        /// <summary>The stand-in's users all keep UTC time.</summary>
        public Task<TimeZoneInfo> GetCurrentTimeZoneAsync() => Task.FromResult(TimeZoneInfo.Utc);

        public DateTime ConvertToUtcTime(DateTime dt, TimeZoneInfo sourceTimeZone) =>
            TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(dt, DateTimeKind.Unspecified), sourceTimeZone);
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
