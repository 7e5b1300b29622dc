// Stands in for the host platform: members that the elevator-specification screens (elevators, their parts,
// door, stop and stage types) call, written from how they are called.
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

    public enum ProductSortingEnum
    {
        Position = 0,
        NameAsc = 5,
        NameDesc = 6,
        PriceAsc = 10,
        PriceDesc = 11,
        CreatedOn = 15
    }

    public partial class Product
    {
        public ProductType ProductType
        {
            get => (ProductType)ProductTypeId;
            set => ProductTypeId = (int)value;
        }
    }
}

namespace Nop.Services.Catalog
{
    public partial interface IProductService
    {
        Task<IPagedList<Product>> SearchProductsAsync(int pageIndex = 0, int pageSize = int.MaxValue, IList<int> categoryIds = null,
            IList<int> manufacturerIds = null, int storeId = 0, int vendorId = 0, int warehouseId = 0, ProductType? productType = null, string keywords = null,
            ProductSortingEnum orderBy = ProductSortingEnum.Position, bool showHidden = false, bool? overridePublished = null);

        Task<int> GetTotalStockQuantityAsync(Product product, bool useReservedQuantity = true, int warehouseId = 0);
    }

    /// <summary>
    /// The stand-in keeps no category, manufacturer or vendor links of products: a search asking for one of them
    /// finds nothing, and a product shows in every store.
    /// </summary>
    public partial class ProductService
    {
        /// <summary>
        /// warehouseId is ignored here, so a warehouse filter still returns every matching product;
        /// the platform keeps only products stocked in that warehouse.
        /// </summary>
        public async Task<IPagedList<Product>> SearchProductsAsync(int pageIndex = 0, int pageSize = int.MaxValue, IList<int> categoryIds = null,
            IList<int> manufacturerIds = null, int storeId = 0, int vendorId = 0, int warehouseId = 0, ProductType? productType = null, string keywords = null,
            ProductSortingEnum orderBy = ProductSortingEnum.Position, bool showHidden = false, bool? overridePublished = null)
        {
            var query = _productRepository.Table.Where(p => !p.Deleted);
            if (categoryIds?.Any(id => id > 0) == true || manufacturerIds?.Any(id => id > 0) == true)
                query = query.Where(p => false);
            if (vendorId > 0)
                query = query.Where(p => p.VendorId == vendorId);
            if (overridePublished.HasValue)
                query = query.Where(p => p.Published == overridePublished.Value);
            else if (!showHidden)
                query = query.Where(p => p.Published);
            if (productType.HasValue)
                query = query.Where(p => p.ProductTypeId == (int)productType.Value);
            if (!string.IsNullOrWhiteSpace(keywords))
                query = query.Where(p => p.Name.Contains(keywords) || p.Sku == keywords);

            query = orderBy switch
            {
                ProductSortingEnum.NameAsc => query.OrderBy(p => p.Name),
                ProductSortingEnum.NameDesc => query.OrderByDescending(p => p.Name),
                ProductSortingEnum.PriceAsc => query.OrderBy(p => p.Price),
                ProductSortingEnum.PriceDesc => query.OrderByDescending(p => p.Price),
                ProductSortingEnum.CreatedOn => query.OrderByDescending(p => p.CreatedOnUtc),
                _ => query.OrderBy(p => p.DisplayOrder).ThenBy(p => p.Id)
            };

            return await query.ToPagedListAsync(pageIndex, pageSize);
        }

        /// <summary>
        /// useReservedQuantity and warehouseId are ignored and StockQuantity comes back as it is;
        /// for a product kept in several warehouses the platform sums the warehouse stock rows,
        /// less reserved stock when asked.
        /// </summary>
        public Task<int> GetTotalStockQuantityAsync(Product product, bool useReservedQuantity = true, int warehouseId = 0)
        {
            ArgumentNullException.ThrowIfNull(product);
            return Task.FromResult(product.StockQuantity);
        }
    }
}

namespace Nop.Services.Seo
{
    public partial interface IUrlRecordService
    {
        Task<string> GetSeNameAsync<T>(T entity, int? languageId = null, bool returnDefaultValue = true, bool ensureTwoPublishedLanguages = true) where T : BaseEntity;
    }

    /// <summary>The stand-in keeps no slugs: the search engine name is made from the entity's name.</summary>
    public partial class UrlRecordService
    {
        public Task<string> GetSeNameAsync<T>(T entity, int? languageId = null, bool returnDefaultValue = true, bool ensureTwoPublishedLanguages = true) where T : BaseEntity
        {
            ArgumentNullException.ThrowIfNull(entity);
            var name = typeof(T).GetProperty("Name")?.GetValue(entity) as string ?? string.Empty;
            var slug = new string(name.Trim().ToLowerInvariant().Select(c => char.IsLetterOrDigit(c) ? c : '-').ToArray());
            while (slug.Contains("--"))
                slug = slug.Replace("--", "-");
            return Task.FromResult(slug.Trim('-'));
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
        /// <summary>
        /// Every caller gets UTC here; the platform gives the current customer's chosen zone or the
        /// store's default zone.
        /// </summary>
        public Task<TimeZoneInfo> GetCurrentTimeZoneAsync() => Task.FromResult(TimeZoneInfo.Utc);

        public DateTime ConvertToUtcTime(DateTime dt, TimeZoneInfo sourceTimeZone) =>
            dt.Kind == DateTimeKind.Utc ? dt : TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(dt, DateTimeKind.Unspecified), sourceTimeZone);
    }
}

namespace Nop.Web.Areas.Admin.Models.Catalog
{
    public partial record ProductModel
    {
        public string SeName { get; set; }
        public string ProductTypeName { get; set; }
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
            ArgumentNullException.ThrowIfNull(items);
            foreach (var productType in Enum.GetValues<ProductType>())
                items.Add(new SelectListItem { Value = ((int)productType).ToString(), Text = await _localizationService.GetLocalizedEnumAsync(productType) });
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }
    }
}

namespace Nop.Web.Framework.Mvc
{
    /// <summary>An empty JSON reply (grids only need the call to succeed).</summary>
    public partial class NullJsonResult : JsonResult
    {
        public NullJsonResult() : base(null) { }
    }
}

namespace Nop.Web.Framework.Controllers
{
    public abstract partial class BaseController
    {
        /// <summary>Keeps the tab the posted form names as selected, for the next request or this one.</summary>
        protected virtual Task SaveSelectedTabNameAsync(string tabName = "", bool persistForTheNextRequest = true) =>
            SaveSelectedTabAsync("selected-tab-name", tabName, persistForTheNextRequest);

        /// <summary>Keeps the tab index the posted form names as selected, for the next request or this one.</summary>
        protected virtual Task SaveSelectedTabIndexAsync(int? index = null, bool persistForTheNextRequest = true) =>
            SaveSelectedTabAsync("selected-tab-index", index?.ToString(), persistForTheNextRequest);

        private Task SaveSelectedTabAsync(string key, string value, bool persistForTheNextRequest)
        {
            if (string.IsNullOrEmpty(value) && Request.HasFormContentType)
                value = Request.Form[key];
            if (string.IsNullOrEmpty(value))
                return Task.CompletedTask;
            if (persistForTheNextRequest)
                TempData[$"nop.{key}"] = value;
            else
                ViewData[$"nop.{key}"] = value;
            return Task.CompletedTask;
        }
    }
}

namespace Nop.Core.Domain.Stores
{
    /// <summary>Limits an entity to a store; an entity with no mapping shows in every store.</summary>
    public partial class StoreMapping : BaseEntity
    {
        public int EntityId { get; set; }
        public string EntityName { get; set; }
        public int StoreId { get; set; }
    }
}

namespace Nop.Services.Stores
{
    public partial interface IStoreMappingService
    {
        Task<IList<Core.Domain.Stores.StoreMapping>> GetStoreMappingsAsync<TEntity>(TEntity entity) where TEntity : BaseEntity;
    }

    public partial class StoreMappingService : IStoreMappingService
    {
        protected readonly IRepository<Core.Domain.Stores.StoreMapping> _storeMappingRepository;

        public StoreMappingService(IRepository<Core.Domain.Stores.StoreMapping> storeMappingRepository)
        {
            _storeMappingRepository = storeMappingRepository;
        }

        public async Task<IList<Core.Domain.Stores.StoreMapping>> GetStoreMappingsAsync<TEntity>(TEntity entity) where TEntity : BaseEntity
        {
            ArgumentNullException.ThrowIfNull(entity);
            var entityName = entity.GetType().Name;
            return await _storeMappingRepository.GetAllAsync(query => query.Where(sm => sm.EntityId == entity.Id && sm.EntityName == entityName));
        }
    }
}
