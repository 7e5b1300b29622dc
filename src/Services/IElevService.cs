using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// Door-type and product-link operations; each write is saved to the database before it
    /// returns.
    /// </summary>
    public interface IElevService
    {
        #region ElevDoorType
        /// <summary>
        /// Delete a ELevDoorType
        /// </summary>
        /// <param name="elevDoorType">ELevDoorType</param>
        Task DeleteElevDoorTypeAsync(elev_door_type elevDoorType);

        /// <summary>
        /// Gets all elevDoorType
        /// </summary>
        Task<IList<elev_door_type>> GetElevDoorTypeListAsync();

        /// <summary>
        /// Gets a elevDoorType
        /// </summary>
        /// <param name="elevDoorTypeId">ELevDoorType identifier</param>
        Task<elev_door_type> GetElevDoorTypeByIdAsync(int elevDoorTypeId);

        /// <summary>
        /// Insert a elevDoorType
        /// </summary>
        /// <param name="elevDoorType">ELevDoorType</param>
        Task InsertElevDoorTypeAsync(elev_door_type elevDoorType);

        /// <summary>
        /// Updates the ELevDoorType
        /// </summary>
        /// <param name="elevDoorType">ELevDoorType</param>
        Task UpdateElevDoorTypeAsync(elev_door_type elevDoorType);
        #endregion

        #region ElevProductDoorType
        /// <summary>
        /// Deletes an elev door type option
        /// </summary>
        /// <param name="option">Elev door type option identifier</param>
        Task DeleteElevDoorTypeOptionAsync(int option);

        /// <summary>
        /// Gets the elev door type options of a door type
        /// </summary>
        /// <param name="elevDoorTypeId">ELevDoorType identifier</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        Task<IPagedList<elev_product_door_type>> GetElevDoorTypeOptionsAsync(int elevDoorTypeId, int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Inserts an elevDoorTypeOption
        /// </summary>
        /// <param name="elevDoorTypeOption">ElevDoorTypeOption</param>
        Task InsertElevDoorTypeOptionAsync(elev_product_door_type elevDoorTypeOption);

        /// <summary>
        /// Updates the elevDoorTypeOption
        /// </summary>
        /// <param name="elevDoorTypeOption">elevDoorTypeOption</param>
        Task UpdateElevDoorTypeOptionAsync(elev_product_door_type elevDoorTypeOption);
        #endregion
    }
}
