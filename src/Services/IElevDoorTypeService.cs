using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// ElevDoorType service interface
    /// </summary>
    public partial interface IElevDoorTypeService
    {
        /// <summary>
        /// Insert elevDoorType
        /// </summary>
        /// <param name="elevDoorType">elevDoorType</param>
        Task InsertElevDoorTypeAsync(elev_door_type elevDoorType);

        /// <summary>
        /// Update the elevDoorType
        /// </summary>
        /// <param name="elevDoorType">elevDoorType</param>
        Task UpdateElevDoorTypeAsync(elev_door_type elevDoorType);

        /// <summary>
        /// Delete elevDoorType
        /// </summary>
        /// <param name="elevDoorType">elevDoorType</param>
        Task DeleteElevDoorTypeAsync(elev_door_type elevDoorType);

        /// <summary>
        /// Gets a elevDoorType
        /// </summary>
        /// <param name="elevDoorTypeId">The elevDoorType identifier</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the td result
        Task<elev_door_type> GetElevDoorTypeByIdAsync(int elevDoorTypeId);

        /// <summary>
        /// Gets all elevDoorTypes
        /// </summary>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the elevDoorTypes
        Task<IPagedList<elev_door_type>> GetAllElevDoorTypesAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Get ElevDoorType mappings by door type identifier
        /// </summary>
        /// <param name="elevDoorTypeId">Door type identifier</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the Product collection
        Task<IList<int>> GetProductsOfElevDoorTypeAsync(int? elevDoorTypeId);


        /// <summary>
        /// Gets a product elevDoorType mappings by product identifier
        /// </summary>
        /// <param name="productId">The product identifier</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the product elevDoorType mapping collection
        Task<IList<elev_product_door_type>> GetProductElevDoorTypesByProductIdAsync(int productId);

        /// <summary>
        /// Gets a product elevDoorType mapping by elevDoorType identifier
        /// </summary>
        /// <param name="elevDoorTypeId">The elevDoorType identifier</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the product collection
        Task<IPagedList<elev_product_door_type>> GetProductElevDoorTypesByElevDoorTypeIdAsync(int elevDoorTypeId,
            int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Gets a product elevDoorType mapping 
        /// </summary>
        /// <param name="productElevDoorTypeId">Product elevDoorType mapping identifier</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the product elevDoorType mapping
        Task<elev_product_door_type> GetProductElevDoorTypeByIdAsync(int productElevDoorTypeId);

        /// <summary>
        /// Finds a product elevDoorType mapping with the specified parameters
        /// </summary>
        /// <param name="source">Product elevDoorType mapping collection to search</param>
        /// <param name="productId">Product identifier</param>
        /// <param name="elevDoorTypeId">ElevDoorType identifier</param>
        /// <returns>Product elevDoorType mapping</returns>
        elev_product_door_type FindProductElevDoorType(IList<elev_product_door_type> source,
            int productId, int elevDoorTypeId);

        /// <summary>
        /// Updates the product elevDoorType mapping 
        /// </summary>
        /// <param name="productElevDoorType">>Product elevDoorType mapping</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        Task UpdateProductElevDoorTypeAsync(elev_product_door_type productElevDoorType);

        /// <summary>
        /// Inserts a product elevDoorType mapping
        /// </summary>
        /// <param name="productElevDoorType">>Product elevDoorType mapping</param>
        Task InsertProductElevDoorTypeAsync(elev_product_door_type productElevDoorType);

        /// <summary>
        /// Deletes a product elevDoorType mapping
        /// </summary>
        /// <param name="productElevDoorType">Product elevDoorType mapping</param>
        Task DeleteProductElevDoorTypeAsync(elev_product_door_type productElevDoorType);
    }
}
