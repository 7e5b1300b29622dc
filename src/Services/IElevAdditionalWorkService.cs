using Nop.Plugin.FenriNia.Eevator.Domain;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// Elev additional work service
    /// </summary>
    public partial interface IElevAdditionalWorkService
    {
        /// <summary>
        /// Deletes a elev additional work
        /// </summary>
        /// <param name="elevAdditionalWork">Elev additional work</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        Task DeleteElevAdditionalWorkAsync(elev_additional_work elevAdditionalWork);

        /// <summary>
        /// Gets all elev additional works
        /// </summary>
        /// <returns>A task that represents the asynchronous operation</returns>
        Task<IList<elev_additional_work>> GetAllElevAdditionalWorksAsync();

        /// <summary>
        /// Gets a elev additional work
        /// </summary>
        /// <param name="elevAdditionalWorkId">Elev additional work identifier</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        Task<elev_additional_work> GetElevAdditionalWorkByIdAsync(int elevAdditionalWorkId);


        /// <summary>
        /// Gets elev additional works by identifier
        /// </summary>
        /// <param name="elevAdditionalWorkIds">Elev additional work identifiers</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        Task<IList<elev_additional_work>> GetElevAdditionalWorksByIdsAsync(int[] elevAdditionalWorkIds);

        /// <summary>
        /// Inserts a elev additional work
        /// </summary>
        /// <param name="elevAdditionalWork">Elev additional work</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        Task InsertElevAdditionalWorkAsync(elev_additional_work elevAdditionalWork);

        /// <summary>
        /// Updates the elev additional work
        /// </summary>
        /// <param name="elevAdditionalWork">Elev additional work</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        Task UpdateElevAdditionalWorkAsync(elev_additional_work elevAdditionalWork);
    }
}
