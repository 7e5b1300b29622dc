using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services;

/// <summary>
/// Represents eLevator stop type service
/// </summary>
public partial class ElevStopTypeService : IElevStopTypeService
{
    #region Fields

    private readonly IRepository<elev_stop_type> _elevStopTypeRepository;
    private readonly IRepository<elev_product_stop_type> _productStopTypeRepository;

    #endregion

    #region Ctor

    public ElevStopTypeService(IRepository<elev_stop_type> elevStopTypeRepository,
                               IRepository<elev_product_stop_type> productStopTypeRepository)
    {
        _elevStopTypeRepository = elevStopTypeRepository;
        _productStopTypeRepository = productStopTypeRepository;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Gets Product IDs of elevator stop type
    /// </summary>
    /// <param name="elevStopTypeId">Elevator Stop Type Id</param>
    public virtual async Task<IList<int>> GetProductsOfElevStopTypeAsync(int? elevStopTypeId)
    {
        // A null stop type id is mapped to 0, so it is looked up like any other id; the default
        // page size of int.MaxValue means every linked product id is returned in a single page.
        return (await GetProductElevStopTypesByElevStopTypeIdAsync(elevStopTypeId ?? 0)).Select(p => p.ProductId).ToList();
    }

    /// <summary>
    /// Gets Elevator Product Stop Type relationship records by Product ID
    /// </summary>
    /// <param name="productId">Product Id</param>
    public virtual async Task<IList<elev_product_stop_type>> GetProductElevStopTypesByProductIdAsync(int productId)
    {
        // Ordering by id keeps the links of a product in insertion order, so callers see a stable
        // sequence across calls.
        var query = from pc in _productStopTypeRepository.Table
                    where pc.ProductId == productId
                    orderby pc.Id
                    select pc;

        return await query.ToListAsync();
    }

    /// <summary>
    /// Gets a elevator product stop type relationship records by elevator stop type ID
    /// </summary>
    /// <param name="elevStopTypeId">Elevator Stop Type Id</param>
    /// <param name="pageIndex">Page index</param>
    /// <param name="pageSize">Page size</param>
    /// <returns>ElevProductStopType</returns>
    public virtual async Task<IPagedList<elev_product_stop_type>> GetProductElevStopTypesByElevStopTypeIdAsync(int elevStopTypeId,
        int pageIndex = 0, int pageSize = int.MaxValue)
    {
        // The orderby on id is needed for paging: without a fixed order, consecutive pages could
        // repeat or skip records.
        var query = from pc in _productStopTypeRepository.Table
                    where pc.ElevStopTypeId == elevStopTypeId
                    orderby pc.Id
                    select pc;

        // With the default pageSize of int.MaxValue all matching links come back as one page; an
        // unknown stop type id gives an empty list, not null.
        return await query.ToPagedListAsync(pageIndex, pageSize);
    }

    /// <summary>
    /// Gets a elevator product stop type relationship record
    /// </summary>
    /// <param name="productElevStopTypeId">Product elevator stop type identifier</param>
    /// <returns>ElevProductStopType</returns>
    public virtual async Task<elev_product_stop_type> GetProductElevStopTypeByIdAsync(int productElevStopTypeId)
    {
        return await _productStopTypeRepository.GetByIdAsync(productElevStopTypeId);
    }

    /// <summary>
    /// Inserts a elevator product stop type relationship record
    /// </summary>
    /// <param name="productElevStopType">>Product elevator stop type</param>
    public virtual async Task InsertProductElevStopTypeAsync(elev_product_stop_type productElevStopType)
    {
        await _productStopTypeRepository.InsertAsync(productElevStopType);
    }

    /// <summary>
    /// Updates the product elevator stop type relationship record
    /// </summary>
    /// <param name="productElevStopType">>Product elevator stop type</param>
    public virtual async Task UpdateProductElevStopTypeAsync(elev_product_stop_type productElevStopType)
    {
        await _productStopTypeRepository.UpdateAsync(productElevStopType);
    }

    /// <summary>
    /// Returns a product elevator stop type relationship record that has the specified values
    /// </summary>
    /// <param name="source">Source</param>
    /// <param name="productId">Product identifier</param>
    /// <param name="elevStopTypeId">Elevator Stop Type identifier</param>
    /// <returns>ElevProductStopType</returns>
    public virtual elev_product_stop_type FindProductElevStopType(IList<elev_product_stop_type> source, int productId, int elevStopTypeId)
    {
        // This scans an already loaded list in memory and queries nothing; it returns the first
        // match in list order, so when a pair is duplicated the later copies are never returned.
        foreach (var productStopType in source)
        {
            if (productStopType.ProductId == productId && productStopType.ElevStopTypeId == elevStopTypeId)
            {
                return productStopType;
            }
        }

        // Null means no record in the given list matches both the product id and the stop type id.
        return null;
    }


    /// <summary>
    /// Deletes a product elevator stop type relationship record
    /// </summary>
    /// <param name="productElevStopType">Product elevator stop type</param>
    public virtual async Task DeleteProductElevStopTypeAsync(elev_product_stop_type productElevStopType)
    {
        await _productStopTypeRepository.DeleteAsync(productElevStopType);
    }

    /// <summary>
    /// Deletes an elevator stop type
    /// </summary>
    /// <param name="elevStopType">Elevator Stop Type</param>
    public virtual async Task DeleteElevStopTypeAsync(elev_stop_type elevStopType)
    {
        // Only the stop type row itself is passed to the repository; product links that point to
        // it are not removed by this method.
        await _elevStopTypeRepository.DeleteAsync(elevStopType);
    }

    /// <summary>
    /// Gets all elevator stop types
    /// </summary>
    /// <param name="searchText">Search in Elevator Stop Type Name and Description</param>
    /// <param name="pageIndex">Page index</param>
    /// <param name="pageSize">Page size</param>
    /// <returns>Elevator Stop Types</returns>
    public virtual async Task<IPagedList<elev_stop_type>> GetAllElevStopTypesAsync(string searchText = null,
        int pageIndex = 0, int pageSize = int.MaxValue)
    {
        var list = _elevStopTypeRepository.GetAllPagedAsync(query =>
        {
            // Blank or whitespace-only search text applies no filter, so every stop type is
            // listed.
            if (!string.IsNullOrWhiteSpace(searchText))
                query = query.Where(elevStopType => elevStopType.Name.Contains(searchText) || elevStopType.FullDescription.Contains(searchText));

            // Sorting by name is applied after the filter and before paging, so page boundaries
            // follow name order.
            query = query.OrderBy(elevStopType => elevStopType.Name);

            return query;
        }, pageIndex, pageSize);

        // The paged query is built first and awaited here, so no database work is done until this
        // point.
        return await list;
    }

    /// <summary>
    /// Gets a elevator stop type
    /// </summary>
    /// <param name="elevStopTypeId">Elevator stop type identifier</param>
    /// <returns>Elevator stop type</returns>
    public virtual async Task<elev_stop_type> GetElevStopTypeByIdAsync(int elevStopTypeId)
    {
        return await _elevStopTypeRepository.GetByIdAsync(elevStopTypeId);
    }

    /// <summary>
    /// Inserts an elevator stop type
    /// </summary>
    /// <param name="elevStopType">Elevator stop type</param>
    public virtual async Task InsertElevStopTypeAsync(elev_stop_type elevStopType)
    {
        await _elevStopTypeRepository.InsertAsync(elevStopType);
    }

    /// <summary>
    /// Updates the elevator stop type
    /// </summary>
    /// <param name="elevStopType">Elevator stop type</param>
    public virtual async Task UpdateElevStopTypeAsync(elev_stop_type elevStopType)
    {
        await _elevStopTypeRepository.UpdateAsync(elevStopType);
    }

    #endregion
}
