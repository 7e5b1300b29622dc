using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// ElevFinishing service interface
    /// </summary>
    public partial interface IElevFinishingService
    {
        /// <summary>
        /// Insert elevFinishing
        /// </summary>
        /// <param name="elevFinishing">elevFinishing</param>
        Task InsertElevFinishingAsync(elev_finishing elevFinishing);

        /// <summary>
        /// Update the elevFinishing
        /// </summary>
        /// <param name="elevFinishing">elevFinishing</param>
        Task UpdateElevFinishingAsync(elev_finishing elevFinishing);

        /// <summary>
        /// Delete elevFinishing
        /// </summary>
        /// <param name="elevFinishing">elevFinishing</param>
        Task DeleteElevFinishingAsync(elev_finishing elevFinishing);

        /// <summary>
        /// Gets a elevFinishing
        /// </summary>
        /// <param name="elevFinishingId">The elevFinishing identifier</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the td result
        Task<elev_finishing> GetElevFinishingByIdAsync(int elevFinishingId);

        /// <summary>
        /// Gets all elevFinishings
        /// </summary>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the elevFinishings
        Task<IPagedList<elev_finishing>> GetAllElevFinishingsAsync(string searchText = null,
            int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
