using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Services.Events;
using Nop.Plugin.FenriNia.Eevator.Services;

namespace Nop.Plugin.FenriNia.Eevator.Services;


public partial class ElevStageTypeService : IElevStageTypeService
{
    #region Fields

    private readonly INopDataProvider _dataProvider;
    private readonly IRepository<elev_stage_type> _repository;
    private readonly IRepository<elev_product_stage_type> _repository2;
    private readonly SqlQueryBuilder _sb;

    #endregion

    #region Ctor

    public ElevStageTypeService(INopDataProvider dataProvider,
                                IRepository<elev_stage_type> repository,
                                IRepository<elev_product_stage_type> repository2,
                                SqlQueryBuilder sb)
    {
        _dataProvider = dataProvider;
        _repository = repository;
        _repository2 = repository2;
        _sb = sb;
    }

    #endregion


    #region methods

    /// <summary>
    /// Gets the product identifiers mapped to an elev stage type
    /// </summary>
    /// <param name="elevStageTypeId">Elev stage type identifier</param>
    /// <returns>Product identifier collection</returns>
    public virtual async Task<IList<int>> GetProductsOfElevStageTypeAsync(int elevStageTypeId)
    {
        // Only ProductId is selected, so the other properties of the returned entities keep their
        // default values and only the identifiers are handed back.
        var builder = _sb.AddSelect<elev_product_stage_type>(e => new { e.ProductId })
            .From<elev_product_stage_type>()
            .Where(e => e.ElevStageTypeId == elevStageTypeId);

        var elevPSTquery = await _dataProvider.QueryAsync<elev_product_stage_type>(builder.ToString(), builder.Parameters);
        // The list is empty when no product is linked to the stage type.
        return elevPSTquery.Select(m => m.ProductId).ToList();
    }

    public virtual async Task<IList<elev_product_stage_type>> GetProductElevStageTypesByProductIdAsync(int productId)
    {
        // Only these four columns are filled on the returned mappings, and the list is empty when
        // the product has no mappings.
        var builder = _sb.AddSelect<elev_product_stage_type>(e => new { e.Id, e.ProductId, e.ElevStageTypeId, e.DisplayOrder })
            .From<elev_product_stage_type>()
            .Where(e => e.ProductId == productId);

        var elevPSTquery = await _dataProvider.QueryAsync<elev_product_stage_type>(builder.ToString(), builder.Parameters);
        return elevPSTquery.ToList();
    }

    /// <summary>
    /// Gets product elev stage type mappings by elev stage type ID
    /// </summary>
    /// <param name="elevStageTypeId">Elev stage type identifier</param>
    /// <param name="pageIndex">Page index</param>
    /// <param name="pageSize">Page size</param>
    /// <returns>Product elev stage type mapping collection</returns>
    public virtual async Task<IPagedList<elev_product_stage_type>> GetProductElevStageTypesByElevStageTypeIdAsync(int elevStageTypeId, int pageIndex = 0, int pageSize = int.MaxValue)
    {
        var builder = _sb.AddSelect<elev_product_stage_type>(e => new { e.Id, e.ProductId, e.ElevStageTypeId, e.DisplayOrder })
            .From<elev_product_stage_type>()
            .Where(e => e.ElevStageTypeId == elevStageTypeId);

        var elevPSTquery = await _dataProvider.QueryAsync<elev_product_stage_type>(builder.ToString(), builder.Parameters);
        // The query loads every matching mapping before paging, and PagedList then cuts out the
        // requested page in memory. With the default pageSize of int.MaxValue, all rows come back
        // as a single page.
        return new PagedList<elev_product_stage_type>(elevPSTquery, pageIndex, pageSize);
    }

    /// <summary>
    /// Gets a product elev stage type mapping
    /// </summary>
    /// <param name="productElevStageTypeId">Product elev stage type mapping identifier</param>
    /// <returns>Product elev stage type mapping</returns>
    public virtual async Task<elev_product_stage_type> GetProductElevStageTypeByIdAsync(int productElevStageTypeId)
    {
        var builder = _sb.AddSelect<elev_product_stage_type>(e => new { e.Id, e.ProductId, e.ElevStageTypeId, e.DisplayOrder })
            .From<elev_product_stage_type>()
            .Where(e => e.Id == productElevStageTypeId);

        var query = await _dataProvider.QueryAsync<elev_product_stage_type>(builder.ToString(), builder.Parameters);
        // Returns null when no mapping has this identifier.
        return query.FirstOrDefault();
    }

    /// <summary>
    /// Inserts a product elev stage type mapping
    /// </summary>
    /// <param name="productElevStageType">Product elev stage type mapping</param>
    public virtual async Task InsertProductElevStageTypeAsync(elev_product_stage_type productElevStageType)
    {
        ArgumentNullException.ThrowIfNull(productElevStageType);

        await _repository2.InsertAsync(productElevStageType);
    }

    /// <summary>
    /// Updates the product elev stage type mapping
    /// </summary>
    /// <param name="productElevStageType">Product elev stage type mapping</param>
    public virtual async Task UpdateProductElevStageTypeAsync(elev_product_stage_type productElevStageType)
    {
        ArgumentNullException.ThrowIfNull(productElevStageType);

        await _repository2.UpdateAsync(productElevStageType);
    }

    /// <summary>
    /// Finds Product elev stage type
    /// </summary>
    /// <param name="source">Source</param>
    /// <param name="productId">Product identifier</param>
    /// <param name="elevStageTypeId">Elev stage type identifier</param>
    /// <returns>Found mapping, or null</returns>
    public virtual elev_product_stage_type FindProductElevStageType(IList<elev_product_stage_type> source, int productId, int elevStageTypeId)
    {
        // The source list must not be null. An empty list simply yields null.
        if (source == null)
            throw new ArgumentNullException(nameof(source));

        // The first mapping matching both product and stage type wins, so any later duplicates in
        // the list are ignored.
        foreach (var productElevStageType in source)
            if (productElevStageType.ProductId == productId && productElevStageType.ElevStageTypeId == elevStageTypeId)
                return productElevStageType;

        // Null means the product is not linked to this stage type within the given list.
        return null;
    }

    /// <summary>
    /// Deletes a product elev stage type mapping
    /// </summary>
    /// <param name="productElevStageType">Product elev stage type mapping</param>
    public virtual async Task DeleteProductElevStageTypeAsync(elev_product_stage_type productElevStageType)
    {
        ArgumentNullException.ThrowIfNull(productElevStageType);

        await _repository2.DeleteAsync(productElevStageType);
    }

    /// <summary>
    /// Deletes an elev stage type together with its product mappings.
    /// </summary>
    /// <param name="elevStageType">Elev stage type</param>
    public virtual async Task DeleteElevStageTypeAsync(elev_stage_type elevStageType)
    {
        ArgumentNullException.ThrowIfNull(elevStageType);

        // Every product mapping that points at this stage type is removed first, so that no
        // mapping is left referring to a stage type that no longer exists.
        var ElevProductTypes = _repository2.Table.Where(x => x.ElevStageTypeId == elevStageType.Id).AsEnumerable();
        // Each mapping is deleted one at a time with its own await, so a stage type with many
        // products costs one delete call per mapping.
        foreach (var elevProductType in ElevProductTypes)
            await _repository2.DeleteAsync(elevProductType);

        // The stage type itself goes last; if a mapping delete throws partway, the stage type and
        // the remaining mappings stay in place.
        await _repository.DeleteAsync(elevStageType);
    }



    /// <summary>
    /// Gets all elev stage types
    /// </summary>
    /// <param name="searchText">Type Name</param>
    /// <param name="pageIndex">Page index</param>
    /// <param name="pageSize">Page size</param>
    /// <returns>Elev stage type collection</returns>
    public virtual async Task<IPagedList<elev_stage_type>> GetAllElevStageTypesAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
    {
        var builder = _sb.AddSelect<elev_stage_type>(e => new { e.Id, e.Name, e.FullDescription })
            .From<elev_stage_type>();

        // A null or empty search text adds no filter, so every stage type is returned.
        if (!string.IsNullOrEmpty(searchText))
            builder.Where(e => e.Name
            .Contains(searchText));

        var elevTSquery = await _dataProvider.QueryAsync<elev_stage_type>(builder.ToString(), builder.Parameters);
        // Paging happens in memory over the full result. For example, pageIndex 1 with pageSize 20
        // over 45 rows returns rows 21 to 40.
        return new PagedList<elev_stage_type>(elevTSquery, pageIndex, pageSize);
    }

    /// <summary>
    /// Gets an elev stage type
    /// </summary>
    /// <param name="elevStageTypeId">Elev stage type identifier</param>
    /// <returns>Elev stage type</returns>
    public virtual async Task<elev_stage_type> GetElevStageTypeByIdAsync(int elevStageTypeId)
    {
        var builder = _sb.AddSelect<elev_stage_type>(e => new { e.Id, e.Name, e.FullDescription })
            .From<elev_stage_type>()
            .Where(e => e.Id == elevStageTypeId);

        var query = await _dataProvider.QueryAsync<elev_stage_type>(builder.ToString(), builder.Parameters);
        // Returns null when no stage type has this identifier.
        return query.FirstOrDefault();
    }

    /// <summary>
    /// Inserts an elev stage type
    /// </summary>
    /// <param name="elevStageType">Elev stage type</param>
    public virtual async Task InsertElevStageTypeAsync(elev_stage_type elevStageType)
    {
        ArgumentNullException.ThrowIfNull(elevStageType);

        await _repository.InsertAsync(elevStageType);
    }

    /// <summary>
    /// Updates the elev stage type
    /// </summary>
    /// <param name="elevStageType">Elev stage type</param>
    public virtual async Task UpdateElevStageTypeAsync(elev_stage_type elevStageType)
    {
        ArgumentNullException.ThrowIfNull(elevStageType);

        await _repository.UpdateAsync(elevStageType);
    }

    #endregion

}
