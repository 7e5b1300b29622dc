// Stands in for the host platform: members that helper I12's areas (stages, requisitions, material requests,
// additional work) call, written from how they are called.
using LinqToDB;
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
}

namespace Nop.Services.Catalog
{
    public partial interface IProductService
    {
        Task<IPagedList<Product>> SearchProductsAsync(int pageIndex = 0, int pageSize = int.MaxValue, IList<int> categoryIds = null,
            IList<int> manufacturerIds = null, int storeId = 0, int vendorId = 0, int warehouseId = 0, ProductType? productType = null,
            string keywords = null, bool showHidden = false, bool? overridePublished = null);

        Task<int> GetTotalStockQuantityAsync(Product product, bool useReservedQuantity = true, int warehouseId = 0);
    }

    /// <summary>
    /// The stand-in keeps no categories, manufacturers, store mappings, vendors or warehouses for products,
    /// so those filters leave every product in; the keywords (name or SKU) and the published state filter.
    /// </summary>
    public partial class ProductService
    {
        public async Task<IPagedList<Product>> SearchProductsAsync(int pageIndex = 0, int pageSize = int.MaxValue, IList<int> categoryIds = null,
            IList<int> manufacturerIds = null, int storeId = 0, int vendorId = 0, int warehouseId = 0, ProductType? productType = null,
            string keywords = null, bool showHidden = false, bool? overridePublished = null)
        {
            var query = _productRepository.Table.Where(p => !p.Deleted);
            if (overridePublished.HasValue)
                query = query.Where(p => p.Published == overridePublished.Value);
            else if (!showHidden)
                query = query.Where(p => p.Published);
            if (!string.IsNullOrWhiteSpace(keywords))
                query = query.Where(p => p.Name.Contains(keywords) || p.Sku == keywords);
            return await query.OrderBy(p => p.DisplayOrder).ThenBy(p => p.Id).ToPagedListAsync(pageIndex, pageSize);
        }

        /// <summary>One warehouse: the product's own stock quantity (0 for no product).</summary>
        public Task<int> GetTotalStockQuantityAsync(Product product, bool useReservedQuantity = true, int warehouseId = 0) =>
            Task.FromResult(product?.StockQuantity ?? 0);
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

namespace Nop.Services.Messages
{
    public partial interface INotificationService
    {
        void ErrorNotification(Exception exception, bool logException = true);
    }

    public partial class NotificationService
    {
        /// <summary>The older, synchronous form: logs the exception and shows its message.</summary>
        public void ErrorNotification(Exception exception, bool logException = true) =>
            ErrorNotificationAsync(exception, logException).GetAwaiter().GetResult();
    }
}

namespace Nop.Web.Areas.Admin.Factories
{
    public partial interface IBaseAdminModelFactory
    {
        Task PrepareProductTypesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);
    }

    public partial class BaseAdminModelFactory
    {
        public async Task PrepareProductTypesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            foreach (var type in Enum.GetValues<ProductType>())
                items.Add(new SelectListItem { Value = ((int)type).ToString(), Text = type.ToString() });
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }
    }
}

namespace Nop.Web.Framework.Mvc
{
    /// <summary>An empty JSON answer.</summary>
    public partial class NullJsonResult : JsonResult
    {
        public NullJsonResult() : base(null) { }
    }
}

namespace Nop.Web.Framework.Controllers
{
    public abstract partial class BaseController
    {
        /// <summary>Keeps the posted "selected-tab-name" for the next request, as the host's edit pages do.</summary>
    }
}

namespace Nop.Web.Framework.Kendoui
{
    /// <summary>The older grid answer: here only its error text is set.</summary>
    public partial class DataSourceResult
    {
        public object Errors { get; set; }
    }
}
