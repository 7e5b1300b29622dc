/*
 * Manages elevator door types and the rows that link products to door types, using one repository
 * for each and sharing the static cache and event publisher between them. Lookups of links by door
 * type feed two callers: the product-id listing and the door-type delete. The delete uses the
 * links it finds to remove each link's by-id cache entry. Inserting a link first loads the
 * product's existing links and skips the write when the same pair is already present. Link writes
 * clear the whole link cache prefix and publish entity events, while door-type insert, update and
 * delete each clear a different set of cache entries.
 */
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Services.Events;

namespace Nop.Plugin.FenriNia.Eevator.Services;

public partial class ElevDoorTypeService : IElevDoorTypeService
{
    #region Fields

    private readonly IRepository<elev_door_type> _elevDoorTypeRepository;
    private readonly IEventPublisher _eventPublisher;
    private readonly IRepository<elev_product_door_type> _productElevDoorTypeRepository;
    /// <summary>
    /// Shared cache; writes remove entries from it by entity prefix and by by-id key, and reads of
    /// single entities go through keys built from it.
    /// </summary>
    private readonly IStaticCacheManager _staticCacheManager;

    #endregion

    #region Ctor

    public ElevDoorTypeService(IRepository<elev_door_type> elevDoorTypeRepository,
                               IEventPublisher eventPublisher,
                               IRepository<elev_product_door_type> productElevDoorTypeRepository,
                               IStaticCacheManager staticCacheManager)
    {
        _elevDoorTypeRepository = elevDoorTypeRepository;
        _eventPublisher = eventPublisher;
        _productElevDoorTypeRepository = productElevDoorTypeRepository;
        _staticCacheManager = staticCacheManager;
    }

    #endregion

    #region Product door types

    /// <summary>
    /// A null id becomes 0, which the called method treats as "no filter", so the result is the
    /// product id of every link row rather than an empty list. For example, links (product 5, type
    /// 2) and (product 7, type 3) give [5, 7]. A product linked to several types appears once per
    /// link.
    /// </summary>
    public virtual async Task<IList<int>> GetProductsOfElevDoorTypeAsync(int? elevDoorTypeId)
    {
        var productElevDoorTypes = await GetProductElevDoorTypesByElevDoorTypeIdAsync(elevDoorTypeId.GetValueOrDefault());
        return productElevDoorTypes.Select(p => p.ProductId).ToList();
    }

    public virtual async Task<IList<Domain.elev_product_door_type>> GetProductElevDoorTypesByProductIdAsync(int productId)
    {
        // Id 0 returns an empty list without querying. Otherwise every link of the product is
        // loaded with no paging, which the duplicate check in the insert needs in order to see all
        // existing pairs.
        if (productId == 0)
            return new List<Domain.elev_product_door_type>();

        var query = from pdot in _productElevDoorTypeRepository.Table
                    where pdot.ProductId == productId
                    select pdot;
        return await query.ToListAsync();
    }

    public virtual async Task<IPagedList<Domain.elev_product_door_type>> GetProductElevDoorTypesByElevDoorTypeIdAsync(int elevDoorTypeId,
        int pageIndex = 0, int pageSize = int.MaxValue)
    {
        // Id 0 means unfiltered, so every link row is paged; with the default page size of
        // int.MaxValue a single page holds them all.
        if (elevDoorTypeId == 0)
            return await _productElevDoorTypeRepository.GetAllPagedAsync(query => query, pageIndex, pageSize);

        var query = from pdot in _productElevDoorTypeRepository.Table
                    where pdot.ElevDoorTypeId == elevDoorTypeId
                    select pdot;

        // The filtered query is built from the table directly, and the lambda ignores the query it
        // is handed and returns this one instead.
        return await _productElevDoorTypeRepository.GetAllPagedAsync(_ => query, pageIndex, pageSize);
    }

    public virtual async Task<Domain.elev_product_door_type> GetProductElevDoorTypeByIdAsync(int productElevDoorTypeId)
    {
        if (productElevDoorTypeId == 0)
            return null;

        // Id 0 yields null without a lookup; other ids are read through a short-term cache key
        // built from the by-id template and the id.
        return await _productElevDoorTypeRepository.GetByIdAsync(productElevDoorTypeId, cache => cache.PrepareKeyForShortTermCache(NopEntityCacheDefaults<Domain.elev_product_door_type>.ByIdCacheKey, productElevDoorTypeId));
    }

    public virtual async Task InsertProductElevDoorTypeAsync(Domain.elev_product_door_type productElevDoorType)
    {
        ArgumentNullException.ThrowIfNull(productElevDoorType);

        // ensure that we have not used this elevDoorType for this product or elevDoorType before
        var foundedProductElevDoorType = FindProductElevDoorType(await GetProductElevDoorTypesByProductIdAsync(productElevDoorType.ProductId),
            productElevDoorType.ProductId, productElevDoorType.ElevDoorTypeId);
        // On a duplicate pair nothing is inserted, the cache is left alone and no event is raised,
        // and the caller gets no signal that the insert was skipped.
        if (foundedProductElevDoorType is not null)
            return;

        await _productElevDoorTypeRepository.InsertAsync(productElevDoorType);

        //cache 
        await _staticCacheManager.RemoveByPrefixAsync(NopEntityCacheDefaults<Domain.elev_product_door_type>.Prefix);

        //event notification
        await _eventPublisher.EntityInsertedAsync(productElevDoorType);
    }

    public virtual async Task UpdateProductElevDoorTypeAsync(Domain.elev_product_door_type productElevDoorType)
    {
        if (productElevDoorType == null)
            throw new ArgumentNullException(nameof(productElevDoorType));

        await _productElevDoorTypeRepository.UpdateAsync(productElevDoorType);

        //cache 
        await _staticCacheManager.RemoveByPrefixAsync(NopEntityCacheDefaults<Domain.elev_product_door_type>.Prefix);
        await _staticCacheManager.RemoveAsync(_staticCacheManager.PrepareKey(NopEntityCacheDefaults<Domain.elev_product_door_type>.ByIdCacheKey, productElevDoorType.Id));

        //event notification
        await _eventPublisher.EntityUpdatedAsync(productElevDoorType);
    }

    /// <summary>
    /// Searches the given list in memory without touching the database and returns the first link
    /// matching both ids, or null. The list must not be null.
    /// </summary>
    public virtual Domain.elev_product_door_type FindProductElevDoorType(IList<Domain.elev_product_door_type> source, int productId, int elevDoorTypeId)
    {
        return source.FirstOrDefault(p => p.ElevDoorTypeId == elevDoorTypeId && p.ProductId == productId);
    }

    public virtual async Task DeleteProductElevDoorTypeAsync(Domain.elev_product_door_type productElevDoorType)
    {
        if (productElevDoorType is null)
            throw new ArgumentNullException(nameof(productElevDoorType));

        await _productElevDoorTypeRepository.DeleteAsync(productElevDoorType);

        //cache 
        await _staticCacheManager.RemoveByPrefixAsync(NopEntityCacheDefaults<Domain.elev_product_door_type>.Prefix);
        await _staticCacheManager.RemoveAsync(_staticCacheManager.PrepareKey(NopEntityCacheDefaults<Domain.elev_product_door_type>.ByIdCacheKey, productElevDoorType.Id));

        //event notification
        await _eventPublisher.EntityDeletedAsync(productElevDoorType);
    }

    #endregion

    #region ElevDoorTypes

    public virtual async Task DeleteElevDoorTypeAsync(Domain.elev_door_type elevDoorType)
    {
        if (elevDoorType == null)
            throw new ArgumentNullException(nameof(elevDoorType));

        await _elevDoorTypeRepository.DeleteAsync(elevDoorType);

        //cache 
        await _staticCacheManager.RemoveByPrefixAsync(NopEntityCacheDefaults<Domain.elev_door_type>.Prefix);
        await _staticCacheManager.RemoveAsync(_staticCacheManager.PrepareKey(NopEntityCacheDefaults<Domain.elev_door_type>.ByIdCacheKey, elevDoorType.Id));
        // The links are queried after the door type is deleted and are not removed here; only
        // their by-id cache entries are dropped, one per link found. With the default paging,
        // every link of the type comes back in one page.
        foreach (var item in await GetProductElevDoorTypesByElevDoorTypeIdAsync(elevDoorType.Id))
        {
            await _staticCacheManager.RemoveAsync(_staticCacheManager.PrepareKey(NopEntityCacheDefaults<Domain.elev_product_door_type>.ByIdCacheKey, item.Id));
        }
        //event notification
        await _eventPublisher.EntityDeletedAsync(elevDoorType);
    }

    /// <summary>
    /// A non-empty search text filters by substring of Name; null or empty returns every door type.
    /// </summary>
    public virtual async Task<IPagedList<Domain.elev_door_type>> GetAllElevDoorTypesAsync(string searchText = null,
        int pageIndex = 0, int pageSize = int.MaxValue)
    {
        return await _elevDoorTypeRepository.GetAllPagedAsync(async query =>
        {
            if (!string.IsNullOrEmpty(searchText))
                query = query.Where(x => x.Name.Contains(searchText));

            // Newest first, by id. This ordering is applied after the name filter, so paging stays stable
            // across pages.
            query = query.OrderByDescending(x => x.Id);
            return query;
        }, pageIndex, pageSize);
    }
    public virtual async Task<Domain.elev_door_type> GetElevDoorTypeByIdAsync(int elevDoorTypeId)
    {
        if (elevDoorTypeId == 0)
            return null;

        // This key is built for the default cache, while single-link lookups use the short-term
        // cache.
        var key = _staticCacheManager.PrepareKeyForDefaultCache(NopEntityCacheDefaults<Domain.elev_door_type>.ByIdCacheKey, elevDoorTypeId);

        return await _elevDoorTypeRepository.GetByIdAsync(elevDoorTypeId, cache => key);
    }

    public virtual async Task InsertElevDoorTypeAsync(Domain.elev_door_type elevDoorType)
    {
        if (elevDoorType == null)
            throw new ArgumentNullException(nameof(elevDoorType));

        // Unlike delete, insert here clears no cache and publishes no event; update clears only
        // the by-id cache entry.
        await _elevDoorTypeRepository.InsertAsync(elevDoorType);
    }

    public virtual async Task UpdateElevDoorTypeAsync(Domain.elev_door_type elevDoorType)
    {
        if (elevDoorType == null)
            throw new ArgumentNullException(nameof(elevDoorType));

        await _elevDoorTypeRepository.UpdateAsync(elevDoorType);

        //cache 
        await _staticCacheManager.RemoveAsync(_staticCacheManager.PrepareKey(NopEntityCacheDefaults<Domain.elev_door_type>.ByIdCacheKey, elevDoorType.Id));
    }
    #endregion
}
