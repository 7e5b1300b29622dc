// Stand-in for more of the host platform's services (Nop.Services.*) that the plug-in names: only what it calls,
// each doing its work on the host's tables.
using LinqToDB;
using LinqToDB.Async;
using Microsoft.Extensions.DependencyInjection;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Common;
using Nop.Core.Domain.Directory;
using Nop.Core.Domain.Media;
using Nop.Core.Domain.Stores;
using Nop.Data;

namespace Nop.Services.Helpers
{
    public partial interface IDateTimeHelper
    {
        Task<DateTime> ConvertToUserTimeAsync(DateTime dt, DateTimeKind sourceDateTimeKind);
        Task<DateTime> ConvertToUserTimeAsync(DateTime dt);
        DateTime ConvertToUtcTime(DateTime dt);
        DateTime ConvertToUtcTime(DateTime dt, DateTimeKind sourceDateTimeKind);
    }

    /// <summary>The stand-in's users all keep UTC time.</summary>
    public partial class DateTimeHelper : IDateTimeHelper
    {
        public Task<DateTime> ConvertToUserTimeAsync(DateTime dt, DateTimeKind sourceDateTimeKind) =>
            Task.FromResult(DateTime.SpecifyKind(sourceDateTimeKind == DateTimeKind.Local ? dt.ToUniversalTime() : dt, DateTimeKind.Unspecified));

        public Task<DateTime> ConvertToUserTimeAsync(DateTime dt) => ConvertToUserTimeAsync(dt, dt.Kind);

        public DateTime ConvertToUtcTime(DateTime dt) => ConvertToUtcTime(dt, dt.Kind);

        public DateTime ConvertToUtcTime(DateTime dt, DateTimeKind sourceDateTimeKind) =>
            DateTime.SpecifyKind(sourceDateTimeKind == DateTimeKind.Local ? dt.ToUniversalTime() : dt, DateTimeKind.Utc);
    }
}

namespace Nop.Services.Catalog
{
    public partial interface IProductService
    {
        Task<Product> GetProductByIdAsync(int productId);
        Task<IList<Product>> GetProductsByIdsAsync(int[] productIds);
    }

    public partial class ProductService : IProductService
    {
        protected readonly IRepository<Product> _productRepository;

        public ProductService(IRepository<Product> productRepository)
        {
            _productRepository = productRepository;
        }

        public Task<Product> GetProductByIdAsync(int productId) => _productRepository.GetByIdAsync(productId);

        public Task<IList<Product>> GetProductsByIdsAsync(int[] productIds) => _productRepository.GetByIdsAsync(productIds);

    }
}

namespace Nop.Services.Stores
{
    public partial interface IStoreService
    {
        Task<IList<Store>> GetAllStoresAsync();
        Task<Store> GetStoreByIdAsync(int storeId);
    }

    public partial class StoreService : IStoreService
    {
        protected readonly IRepository<Store> _storeRepository;

        public StoreService(IRepository<Store> storeRepository)
        {
            _storeRepository = storeRepository;
        }

        public Task<IList<Store>> GetAllStoresAsync() => _storeRepository.GetAllAsync(q => q.OrderBy(s => s.DisplayOrder).ThenBy(s => s.Id));

        public Task<Store> GetStoreByIdAsync(int storeId) => _storeRepository.GetByIdAsync(storeId);
    }
}

namespace Nop.Services.Common
{
    public partial interface IGenericAttributeService
    {
        Task<TPropType> GetAttributeAsync<TEntity, TPropType>(TEntity entity, string key, int storeId = 0, TPropType defaultValue = default) where TEntity : BaseEntity;
        Task SaveAttributeAsync<TPropType>(BaseEntity entity, string key, TPropType value, int storeId = 0);
    }

    /// <summary>Attributes are rows keyed by the entity's class name, id and the key.</summary>
    public partial class GenericAttributeService : IGenericAttributeService
    {
        protected readonly IRepository<GenericAttribute> _genericAttributeRepository;

        public GenericAttributeService(IRepository<GenericAttribute> genericAttributeRepository)
        {
            _genericAttributeRepository = genericAttributeRepository;
        }

        public async Task<TPropType> GetAttributeAsync<TEntity, TPropType>(TEntity entity, string key, int storeId = 0, TPropType defaultValue = default) where TEntity : BaseEntity
        {
            ArgumentNullException.ThrowIfNull(entity);
            var group = entity.GetType().Name;
            var attribute = await _genericAttributeRepository.Table.FirstOrDefaultAsync(a => a.EntityId == entity.Id && a.KeyGroup == group && a.Key == key && a.StoreId == storeId);
            if (attribute == null || string.IsNullOrEmpty(attribute.Value))
                return defaultValue;
            var type = Nullable.GetUnderlyingType(typeof(TPropType)) ?? typeof(TPropType);
            return (TPropType)System.ComponentModel.TypeDescriptor.GetConverter(type).ConvertFromInvariantString(attribute.Value);
        }

        public async Task SaveAttributeAsync<TPropType>(BaseEntity entity, string key, TPropType value, int storeId = 0)
        {
            ArgumentNullException.ThrowIfNull(entity);
            var group = entity.GetType().Name;
            var text = value == null ? string.Empty : System.ComponentModel.TypeDescriptor.GetConverter(value.GetType()).ConvertToInvariantString(value);
            var attribute = await _genericAttributeRepository.Table.FirstOrDefaultAsync(a => a.EntityId == entity.Id && a.KeyGroup == group && a.Key == key && a.StoreId == storeId);
            if (attribute == null)
            {
                if (!string.IsNullOrWhiteSpace(text))
                    await _genericAttributeRepository.InsertAsync(new GenericAttribute
                    { EntityId = entity.Id, KeyGroup = group, Key = key, Value = text, StoreId = storeId, CreatedOrUpdatedDateUTC = DateTime.UtcNow });
            }
            else if (string.IsNullOrWhiteSpace(text))
                await _genericAttributeRepository.DeleteAsync(attribute);
            else
            {
                attribute.Value = text;
                attribute.CreatedOrUpdatedDateUTC = DateTime.UtcNow;
                await _genericAttributeRepository.UpdateAsync(attribute);
            }
        }
    }

    public partial interface IAddressService
    {
        Task<Address> GetAddressByIdAsync(int addressId);
        Task InsertAddressAsync(Address address);
    }

    public partial class AddressService : IAddressService
    {
        protected readonly IRepository<Address> _addressRepository;

        public AddressService(IRepository<Address> addressRepository)
        {
            _addressRepository = addressRepository;
        }

        public Task<Address> GetAddressByIdAsync(int addressId) => _addressRepository.GetByIdAsync(addressId);

        /// <summary>
        /// A CreatedOnUtc that is already set is kept, and zero country or state ids stay zero.
        /// nopCommerce always stamps the current time and turns zero CountryId and StateProvinceId
        /// into null.
        /// </summary>
        public Task InsertAddressAsync(Address address)
        {
            if (address.CreatedOnUtc == default)
                address.CreatedOnUtc = DateTime.UtcNow;
            return _addressRepository.InsertAsync(address);
        }

    }
}

namespace Nop.Services.Media
{
    public partial interface IPictureService
    {
        Task<Picture> GetPictureByIdAsync(int pictureId);
        Task<(string Url, Picture Picture)> GetPictureUrlAsync(int pictureId, int targetSize = 0, bool showDefaultPicture = true, string storeLocation = null);
        Task<string> GetPictureUrlAsync(Picture picture, int targetSize = 0, bool showDefaultPicture = true, string storeLocation = null);
    }

    /// <summary>Pictures are rows with their bytes; a picture's URL is a data URL of them.</summary>
    public partial class PictureService : IPictureService
    {
        protected readonly IRepository<Picture> _pictureRepository;

        public PictureService(IRepository<Picture> pictureRepository)
        {
            _pictureRepository = pictureRepository;
        }

        public Task<Picture> GetPictureByIdAsync(int pictureId) => _pictureRepository.GetByIdAsync(pictureId);

        public async Task<(string Url, Picture Picture)> GetPictureUrlAsync(int pictureId, int targetSize = 0, bool showDefaultPicture = true, string storeLocation = null)
        {
            var picture = await GetPictureByIdAsync(pictureId);
            return (await GetPictureUrlAsync(picture, targetSize, showDefaultPicture, storeLocation), picture);
        }

        /// <summary>
        /// targetSize, showDefaultPicture and storeLocation are ignored. A missing picture or one
        /// without bytes gives an empty string even when showDefaultPicture is true, where
        /// nopCommerce gives the default image's URL.
        /// </summary>
        public Task<string> GetPictureUrlAsync(Picture picture, int targetSize = 0, bool showDefaultPicture = true, string storeLocation = null) =>
            Task.FromResult(picture?.BinaryData == null ? string.Empty : $"data:{picture.MimeType};base64,{Convert.ToBase64String(picture.BinaryData)}");
    }

    public partial interface IDownloadService { }

    public partial class DownloadService : IDownloadService { }
}

namespace Nop.Services.Directory
{
    public partial interface ICountryService { }

    public partial class CountryService : ICountryService { }
}

namespace Nop.Services.Events
{
    public partial interface IConsumer<T>
    {
        Task HandleEventAsync(T eventMessage);
    }

    public partial interface IEventPublisher
    {
        Task PublishAsync<TEvent>(TEvent @event);
    }

    /// <summary>Hands an event to every registered consumer of its type.</summary>
    public partial class EventPublisher : IEventPublisher
    {
        private readonly IServiceProvider _serviceProvider;

        public EventPublisher(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        /// <summary>
        /// Consumers run one after another, and an exception from one stops the rest and reaches
        /// the caller. nopCommerce catches and logs each consumer's exception and goes on to the
        /// next.
        /// </summary>
        public async Task PublishAsync<TEvent>(TEvent @event)
        {
            foreach (var consumer in _serviceProvider.GetServices<IConsumer<TEvent>>())
                await consumer.HandleEventAsync(@event);
        }
    }

    public partial class EntityInsertedEvent<T> where T : BaseEntity
    {
        public EntityInsertedEvent(T entity) => Entity = entity;
        public T Entity { get; }
    }

    public partial class EntityUpdatedEvent<T> where T : BaseEntity
    {
        public EntityUpdatedEvent(T entity) => Entity = entity;
        public T Entity { get; }
    }

    public partial class EntityDeletedEvent<T> where T : BaseEntity
    {
        public EntityDeletedEvent(T entity) => Entity = entity;
        public T Entity { get; }
    }

    public static partial class EventPublisherExtensions
    {
        public static Task EntityInsertedAsync<T>(this IEventPublisher eventPublisher, T entity) where T : BaseEntity =>
            eventPublisher.PublishAsync(new EntityInsertedEvent<T>(entity));

        public static Task EntityUpdatedAsync<T>(this IEventPublisher eventPublisher, T entity) where T : BaseEntity =>
            eventPublisher.PublishAsync(new EntityUpdatedEvent<T>(entity));

        public static Task EntityDeletedAsync<T>(this IEventPublisher eventPublisher, T entity) where T : BaseEntity =>
            eventPublisher.PublishAsync(new EntityDeletedEvent<T>(entity));
    }
}

namespace Nop.Services.Seo
{
    public partial interface IUrlRecordService { }

    public partial class UrlRecordService : IUrlRecordService { }
}

namespace Nop.Services.ExportImport
{
    public partial interface IExportManager { }

    public partial class ExportManager : IExportManager { }

    public partial interface IImportManager { }

    public partial class ImportManager : IImportManager { }
}

namespace Nop.Services.Orders
{
    public partial interface IOrderService { }

    public partial class OrderService : IOrderService { }
}

namespace Nop.Services.Tax
{
    public partial interface ITaxCategoryService { }

    public partial class TaxCategoryService : ITaxCategoryService { }
}

namespace Nop.Services.Vendors
{
    public partial interface IVendorService { }

    public partial class VendorService : IVendorService { }
}

namespace Nop.Services.Shipping
{
    public partial interface IShippingService { }

    public partial class ShippingService : IShippingService { }
}

namespace Nop.Services.Shipping.Date
{
    public partial interface IDateRangeService { }

    public partial class DateRangeService : IDateRangeService { }
}

namespace Nop.Services.Discounts
{
    public partial interface IDiscountService { }

    public partial class DiscountService : IDiscountService { }
}

namespace Nop.Services.Common
{
    public partial interface IAddressService
    {
        /// <summary>Member of the forked host core that the plug-in was written for: every address.</summary>
        Task<IList<Address>> GetAllAddressesAsync();
    }

    public partial class AddressService
    {
        public Task<IList<Address>> GetAllAddressesAsync() => _addressRepository.GetAllAsync(q => q.OrderBy(a => a.Id));
    }
}

namespace Nop.Services.Common
{
    public partial interface IGenericAttributeService
    {
        Task<TPropType> GetAttributeAsync<TPropType>(BaseEntity entity, string key, int storeId = 0, TPropType defaultValue = default);
    }

    public partial class GenericAttributeService
    {
        public Task<TPropType> GetAttributeAsync<TPropType>(BaseEntity entity, string key, int storeId = 0, TPropType defaultValue = default) =>
            GetAttributeAsync<BaseEntity, TPropType>(entity, key, storeId, defaultValue);
    }
}
