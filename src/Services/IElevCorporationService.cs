using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// ElevCorporation service interface
    /// </summary>
    public partial interface IElevCorporationService
    {
        /// <summary>
        /// Insert elevCorporation
        /// </summary>
        /// <param name="elevCorporation">elevCorporation</param>
        Task InsertElevCorporationAsync(elev_corporation elevCorporation);

        /// <summary>
        /// Update the elevCorporation
        /// </summary>
        /// <param name="elevCorporation">elevCorporation</param>
        Task UpdateElevCorporationAsync(elev_corporation elevCorporation);

        /// <summary>
        /// Delete elevCorporation
        /// </summary>
        /// <param name="elevCorporation">elevCorporation</param>
        Task DeleteElevCorporationAsync(elev_corporation elevCorporation);

        /// <summary>
        /// Gets a elevCorporation
        /// </summary>
        /// <param name="elevCorporationId">The elevCorporation identifier</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the td result
        Task<elev_corporation> GetElevCorporationByIdAsync(int elevCorporationId);

        /// <summary>
        /// Get ElevCorporation by customer id.
        /// </summary>
        /// <param name="customerId">Customer id</param>
        /// <returns>ElevCorporation</returns>
        /// The task result contains the td result
        Task<IList<elev_corporation>> GetElevCorporationsByCustomerIdAsync(int customerId);

        /// <summary>
        /// Gets all elevCorporations
        /// </summary>
        /// <param name="customerId">Load records allocated to a specified customerId; pass 0 to load all records</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the elevCorporations
        Task<IPagedList<elev_corporation>> GetAllElevCorporationsAsync(int customerId = 0, string searchText = null,
            int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
