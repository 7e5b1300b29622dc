using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Domain.DTO;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// Plugin elev art contract value service
    /// </summary>
    public partial interface IElevArtContractValueService
    {
        /// <summary>
        /// Gets the rows for payment due date notices, one InformCustomerPaymentDueDateDto per
        /// entry. It takes no filter, store or paging arguments, so each call builds the whole
        /// result in one pass. Unlike the other members it has no Async suffix, but it still
        /// returns a task that callers must await.
        /// </summary>
        Task<IList<InformCustomerPaymentDueDateDto>> InformCustomerPaymentDueDate();

        /// <summary>
        /// Inserts a elev art contract value
        /// </summary>
        /// <param name="elevArtContractValue">ElevArtContractValue</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        Task InsertElevArtContractValueAsync(elev_art_contract_value elevArtContractValue);

        /// <summary>
        /// Updates the elev art contract value
        /// </summary>
        /// <param name="elevArtContractValue">ElevArtContractValue</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        Task UpdateElevArtContractValueAsync(elev_art_contract_value elevArtContractValue);

        /// <summary>
        /// Deletes a elev art contract value
        /// </summary>
        /// <param name="elevArtContractValue">Elev art contract value</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        Task DeleteElevArtContractValueAsync(elev_art_contract_value elevArtContractValue);

        /// <summary>
        /// Gets a elev art contract value 
        /// </summary>
        /// <param name="elevArtContractValueId">Elev art contract value identifier</param>
        /// <returns>ElevArtContractValue</returns>
        Task<elev_art_contract_value> GetElevArtContractValueByIdAsync(int elevArtContractValueId);

        /// <summary>
        /// Gets all elev art contract values
        /// </summary>
        /// <returns>Elev art contract values</returns>
        Task<IPagedList<elev_art_contract_value>> GetAllElevArtContractValuesAsync(
            string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Gets elev art contract value details
        /// </summary>
        /// <param name="elevArtContractValueId">elev art contract value identifier</param>
        /// <returns>elev art contract value details</returns>
        Task<IList<elev_art_contract_value_detail>> GetElevArtContractValueDetailsByElevArtContractValueIdAsync(int elevArtContractValueId);

        /// <summary>
        /// Inserts a elev art contract value detail
        /// </summary>
        /// <param name="elevArtContractValueDetail">Elev art contract value detail</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        Task InsertElevArtContractValueDetailAsync(elev_art_contract_value_detail elevArtContractValueDetail);

        /// <summary>
        /// Updates the elev art contract value detail
        /// </summary>
        /// <param name="elevArtContractValueDetail">Elev art contract value detail</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        Task UpdateElevArtContractValueDetailAsync(elev_art_contract_value_detail elevArtContractValueDetail);

        /// <summary>
        /// Deletes a elev art contract value detail
        /// </summary>
        /// <param name="elevArtContractValueDetail">Elev art contract value detail</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        Task DeleteElevArtContractValueDetailAsync(elev_art_contract_value_detail elevArtContractValueDetail);

        /// <summary>
        /// Gets a elev art contract value detail
        /// </summary>
        /// <param name="elevArtContractValueDetailId">elevArtContractValueDetail identifier</param>
        /// <returns>elevArtContractValueDetail</returns>
        Task<elev_art_contract_value_detail> GetElevArtContractValueDetailByIdAsync(int elevArtContractValueDetailId);

        /// <summary>
        /// Gets elev art contract value details of a customer
        /// </summary>
        /// <param name="customerId">Customer identifier</param>
        /// <returns>ElevArtContractValueDetails</returns>
        Task<IList<elev_art_contract_value_detail>> GetElevArtContractValueDetailsByCustomerIdAsync(int customerId);

        /// <summary>
        /// Gets the elev art contract value detail of a customer that is ready to be paid
        /// </summary>
        /// <param name="customerId">Customer identifier</param>
        /// <returns>ElevArtContractValueDetail</returns>
        Task<elev_art_contract_value_detail> GetReadyToPaidContractValueDetailByCustomerIdAsync(int customerId);
    }
}
