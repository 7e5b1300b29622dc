using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// Service for customer quotes.
    /// </summary>
    public interface IElevQuoteService
    {
        Task<string> GenerateQuoteNumberAsync();
        Task InsertElevQuoteAsync(elev_quote elevQuote);
        Task UpdateElevQuoteAsync(elev_quote elevQuote);

        /// <summary>
        /// Sets the quote's status (EevatorDefaults "Quote Statuses") and saves it.
        /// </summary>
        Task ChangeStatusAsync(elev_quote elevQuote, string status);

        /// <summary>
        /// The quote that the contract was made from (the contract's QuoteId).
        /// </summary>
        Task<elev_quote> GetElevQuoteByContractIdAsync(int elevContractId);

        /// <summary>
        /// Moves the contract's quote on: it is under contract and keeps the contract's signatures.
        /// </summary>
        Task UpdateElevQuoteAsync(elev_contract elevContract);

        /// <summary>
        /// Saves the contract's quote with the contract's signatures.
        /// </summary>
        Task UpdateElevQuoteAsync(elev_contract elevContract, elev_quote elevQuote);
        Task DeleteElevQuoteAsync(elev_quote elevQuote);
        /// <summary>
        /// Takes an age in years instead of specific quotes, so quotes older than that cutoff are
        /// acted on together.
        /// </summary>
        Task DeleteOldElevQuotesBeforeYearsAsync(int years);
        Task<elev_quote> GetElevQuoteByIdAsync(int elevQuoteId);

        /// <summary>
        /// Takes the quote's string identifier, not the integer database id used by
        /// GetElevQuoteByIdAsync.
        /// </summary>
        Task<elev_quote> GetQuoteByQuoteIdAsync(string elevQuoteId);

        
        Task<IList<elev_quote>> GetElevQuotesByCustomerIdAsync(int customerId);
        Task<elev_quote> GetLatestQuoteReadyForSignByCustomerIdAsync(int customerId);

        Task<IPagedList<elev_quote>> GetAllElevQuotesAsync(
            int customerId = 0,
            string quoteId = null,
            DateTime? createdFromUtc = null,
            DateTime? createdToUtc = null,
            string searchText = null,
            int storeId = 0,
            int pageIndex = 0,
            int pageSize = int.MaxValue,
            bool? overrideApprovedByCustomer = null, bool? overrideApprovedByOwner = null);
    }
}
