using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// Plugin elev art contract value detail service
    /// </summary>
    public partial interface IElevArtContractValueDetailService
    {
        /// <summary>
        /// Gets all elev art contract value details
        /// </summary>
        /// <returns>elev art contract value details</returns>
        Task<IPagedList<elev_art_contract_value_detail>> GetAllElevArtContractValueDetailAsync(DateTime? createdFromUtc = null,
            DateTime? createdToUtc = null, int customerId = 0, int storeId = 0,
            string searchText = null, int searchStageId = 0, int searchCorporationId = 0,
            int pageIndex = 0, int pageSize = int.MaxValue, bool? overridePaidOrNot = null);

        /// <summary>
        /// Deletes a elev art contract value detail
        /// </summary>
        /// <param name="aWorkDetail">Elev art contract value detail</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        Task DeleteElevArtContractValueDetailAsync(elev_art_contract_value_detail aWorkDetail);

        /// <summary>
        /// Deletes elev art contract value details
        /// </summary>
        /// <returns>A task that represents the asynchronous operation</returns>
        Task DeleteElevArtContractValueDetailsAsync(int elevArtContractValue);

        /// <summary>
        /// Gets a elev art contract value detail
        /// </summary>
        /// <param name="elevArtContractValueDetailId">elevArtContractValueDetail identifier</param>
        /// <returns>elevArtContractValueDetail</returns>
        Task<elev_art_contract_value_detail> GetElevArtContractValueDetailByIdAsync(int elevArtContractValueDetailId);

        /// <summary>
        /// Gets elev art contract value details
        /// </summary>
        /// <param name="elevArtContractValueId">elev art contract value identifier</param>
        /// <returns>ElevArtContractValueDetails</returns>
        Task<IList<elev_art_contract_value_detail>> GetElevArtContractValueDetailsByElevArtContractValueIdAsync(int elevArtContractValueId);

        /// <summary>
        /// Gets all elev art contract value details
        /// </summary>
        /// <returns>ElevArtContractValueDetails</returns>
        Task<IList<elev_art_contract_value_detail>> GetElevArtContractValueDetailsAsync();

        /// <summary>
        /// Inserts a elev art contract value detail
        /// </summary>
        /// <param name="aWorkDetail">ElevArtContractValueDetail</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        Task InsertElevArtContractValueDetailAsync(elev_art_contract_value_detail aWorkDetail);

        /// <summary>
        /// Updates the elev art contract value detail
        /// </summary>
        /// <param name="aWorkDetail">ElevArtContractValueDetail</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        Task UpdateElevArtContractValueDetailAsync(elev_art_contract_value_detail aWorkDetail);

    }
}
