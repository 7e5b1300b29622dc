using Nop.Plugin.FenriNia.Eevator.Domain;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// Plugin elev art general condition detail service
    /// </summary>
    public partial interface IElevArtGeneralConditionDetailService
    {
        /// <summary>
        /// Deletes a elev art general condition detail
        /// </summary>
        /// <param name="aWorkDetail">Elev art general condition detail</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        Task DeleteElevArtGeneralConditionDetailAsync(elev_art_general_condition_detail aWorkDetail);

        /// <summary>
        /// Deletes elev art general condition details
        /// </summary>
        /// <returns>A task that represents the asynchronous operation</returns>
        Task DeleteElevArtGeneralConditionDetailsAsync(int elevArtGeneralCondition);

        /// <summary>
        /// Gets a elev art general condition detail
        /// </summary>
        /// <param name="elevArtGeneralConditionDetailId">Elev art general condition detail identifier</param>
        /// <returns>Elev art general condition detail</returns>
        Task<elev_art_general_condition_detail> GetElevArtGeneralConditionDetailByIdAsync(int elevArtGeneralConditionDetailId);

        /// <summary>
        /// Gets elev art general condition details
        /// </summary>
        /// <param name="elevArtGeneralConditionId">elev art general condition identifier</param>
        /// <returns>Elev art general condition details</returns>
        Task<IList<elev_art_general_condition_detail>> GetElevArtGeneralConditionDetailsByElevArtGeneralConditionIdAsync(int elevArtGeneralConditionId);

        /// <summary>
        /// Gets all elev art general condition details
        /// </summary>
        /// <returns>Elev art general condition details</returns>
        Task<IList<elev_art_general_condition_detail>> GetElevArtGeneralConditionDetailsAsync();

        /// <summary>
        /// Inserts a elev art general condition detail
        /// </summary>
        /// <param name="aWorkDetail">Elev art general condition detail</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        Task InsertElevArtGeneralConditionDetailAsync(elev_art_general_condition_detail aWorkDetail);

        /// <summary>
        /// Updates the elev art general condition detail
        /// </summary>
        /// <param name="aWorkDetail">Elev art general condition detail</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        Task UpdateElevArtGeneralConditionDetailAsync(elev_art_general_condition_detail aWorkDetail);
    }
}
