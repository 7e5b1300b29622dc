using Nop.Plugin.FenriNia.Eevator.Domain;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// Elev additional work detail service
    /// </summary>
    public partial interface IElevAdditionalWorkDetailService
    {
        /// <summary>
        /// Deletes a elev additional work detail
        /// </summary>
        /// <param name="aWorkDetail">Elev additional work detail</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        Task DeleteElevAdditionalWorkDetailAsync(elev_additionalwork_detail aWorkDetail);

        /// <summary>
        /// Deletes elev additional work details
        /// </summary>
        /// <returns>A task that represents the asynchronous operation</returns>
        Task DeleteAdditionalWorkDetailsAsync(int elevAdditionalWork);

        /// <summary>
        /// Gets a elev additional work detail
        /// </summary>
        /// <param name="elevAdditionalWorkDetailId">Elev additional work detail identifier</param>
        /// <returns>Elev additional work detail</returns>
        Task<elev_additionalwork_detail> GetElevAdditionalWorkDetailByIdAsync(int elevAdditionalWorkDetailId);

        /// <summary>
        /// Gets elev additional work details
        /// </summary>
        /// <param name="elevAdditionalWorkId">Elev additional work identifier</param>
        /// <returns>Elev additional work details</returns>
        Task<IList<elev_additionalwork_detail>> GetElevAdditionalWorkDetailsByElevAdditionalWorkIdAsync(int elevAdditionalWorkId);

        /// <summary>
        /// Gets all elev additional work details
        /// </summary>
        /// <returns>Elev additional work details</returns>
        Task<IList<elev_additionalwork_detail>> GetElevAdditionalWorkDetailsAsync();

        /// <summary>
        /// Inserts a elev additional work detail
        /// </summary>
        /// <param name="aWorkDetail">Elev additional work detail</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        Task InsertElevAdditionalWorkDetailAsync(elev_additionalwork_detail aWorkDetail);

        /// <summary>
        /// Updates the elev additional work detail
        /// </summary>
        /// <param name="aWorkDetail">Elev additional work detail</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        Task UpdateElevAdditionalWorkDetailAsync(elev_additionalwork_detail aWorkDetail);
    }
}
