using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// Contract service interface
    /// </summary>
    public partial interface IElevContractService
    {
        /// <summary>
        /// Generate contract number
        /// </summary>
        Task<string> GenerateContractNumberAsync();

        /// <summary>
        /// Insert elevContract
        /// </summary>
        /// <param name="elevContract">elevContract</param>
       Task InsertElevContractAsync(elev_contract elevContract);

        /// <summary>
        /// Update the elevContract
        /// </summary>
        /// <param name="elevContract">elevContract</param>
       Task UpdateElevContractAsync(elev_contract elevContract);

        /// <summary>
        /// Delete elevContract
        /// </summary>
        /// <param name="elevContract">elevContract</param>
       Task DeleteElevContractAsync(elev_contract elevContract);

        /// <summary>
        /// Delete elevContracts older than the specified number of years
        /// </summary>
        /// <returns>A task that represents the asynchronous operation</returns>
        Task DeleteOldElevContractsBeforeYearsAsync(int years);

        /// <summary>
        /// Gets a elevContract
        /// </summary>
        /// <param name="elevContractId">The elevContract identifier</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the td result
       Task<elev_contract> GetElevContractByIdAsync(int elevContractId);

        /// <summary>
        /// Get ElevContract by customer id.
        /// </summary>
        /// <param name="customerId">Customer id</param>
        /// <returns>ElevContract</returns>
        /// The task result contains the td result
        Task<IList<elev_contract>> GetElevContractsByCustomerIdAsync(int customerId);

        /// <summary>
        /// Get latest contract ready for sign
        /// </summary>
        /// <param name="customerId">Customer id</param>
        /// <returns>Contract</returns>
        Task<elev_contract> GetLatestContractReadyForSignByCustomerIdAsync(int customerId);

        /// <summary>
        /// Get ElevContract by contractValue id.
        /// </summary>
        /// <param name="contractValueId">ContractValue id</param>
        /// <returns>ElevContract</returns>
        /// The task result contains the td result
        Task<elev_contract> GetElevContractByContractValueIdAsync(int contractValueId);

        /// <summary>
        /// Get contract by num.
        /// </summary>
        /// <param name="contractNum">Contract num</param>
        /// <returns>Contract</returns>
        Task<elev_contract> GetContractByContractNumAsync(string contractNum);

        /// <summary>
        /// Get Contract by quote id.
        /// </summary>
        /// <param name="quoteId">Quote id</param>
        /// <returns>Contract</returns>
        Task<elev_contract> GetContractByQuoteIdAsync(int quoteId);

        /// <summary>
        /// Gets all elevContracts
        /// </summary>
        /// <param name="customerId">Load records allocated to a specified customer; pass 0 to load all records</param>
        /// <param name="contractNum">contract Number</param>
        /// <param name="quoteId">Quote Id</param>
        /// <param name="createdFromUtc">Item creation from; null to load all records</param>
        /// <param name="createdToUtc">Item creation to; null to load all records</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the elevContracts
        Task<IPagedList<elev_contract>> GetAllElevContractsAsync(
            int customerId = 0,
            string contractNum = null,
            int quoteId = 0,
            DateTime? createdFromUtc = null,
            DateTime? createdToUtc = null,
            string searchText = null,
            int storeId = 0,
            int pageIndex = 0,
            int pageSize = int.MaxValue,
            bool? overrideApprovedByCustomer = null,
            bool? overrideApprovedByOwner = null);

        /// <summary>
        /// Gets a elevArtOpening
        /// </summary>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the td result
        Task<elev_art_opening> GetDefaultElevArtOpeningAsync();

        /// <summary>
        /// Gets a elevArtIntroduction
        /// </summary>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the td result
        Task<elev_art_introduction> GetDefaultElevArtIntroDuctionAsync();

        /// <summary>
        /// Gets a elevArtPurposeOfContract
        /// </summary>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the td result
        Task<elev_art_purposeofcontract> GetDefaultElevArtPurposeOfContractAsync();

        /// <summary>
        /// Gets a elevArtContractValue
        /// </summary>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the td result
        Task<elev_art_contract_value> GetDefaultElevArtContractValueAsync();

        /// <summary>
        /// Gets a elevArtGeneralCondition
        /// </summary>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the td result
        Task<elev_art_generalcondition> GetDefaultElevArtGeneralConditionAsync();

        /// <summary>
        /// Gets a elevArtContractCopy
        /// </summary>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the td result
        Task<elev_art_contract_copy> GetDefaultElevArtContractCopyAsync();
    }
}
