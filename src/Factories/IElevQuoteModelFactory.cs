using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Models.Public;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elev quote model factory
    /// </summary>
    public partial interface IElevQuoteModelFactory
    {
        /// <summary>
        /// Prepare elev quote search model
        /// </summary>
        /// <param name="searchModel">Elev quote search model</param>
        /// <returns>Elev quote search model</returns>
        Task<ElevQuoteSearchModel> PrepareElevQuoteSearchModelAsync(ElevQuoteSearchModel searchModel);

        /// <summary>
        /// Prepare elev quote list model
        /// </summary>
        /// <param name="searchModel">Elev quote search model</param>
        /// <returns>Elev quote list model</returns>
        Task<ElevQuoteListModel> PrepareElevQuoteListModelAsync(ElevQuoteSearchModel searchModel);

        /// <summary>
        /// Prepare elev quote model
        /// </summary>
        /// <param name="model">Elev quote model</param>
        /// <param name="elevQuote">Elev quote</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>Elev quote model</returns>
        Task<ElevQuoteModel> PrepareElevQuoteModelAsync(ElevQuoteModel model, elev_quote elevQuote, bool excludeProperties = false);

        /// <summary>
        /// Prepare customer mini model
        /// </summary>
        /// <param name="model">Customer mini model</param>
        /// <param name="elevQuote">Elev quote</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>Customer mini model</returns>
        Task<CustomerMiniModel> PrepareCustomerMiniModelAsync(CustomerMiniModel model, elev_quote elevQuote, bool excludeProperties = false);

        /// <summary>
        /// Prepare the model of a new quote from its first values, with where its form goes back to
        /// </summary>
        Task<ElevQuoteModel> PrepareCreateQuoteModel(elev_quote elevQuote, string returnUrl, bool excludeProperties = false);

        /// <summary>
        /// Prepare the model of the quote form: its lists, and its values from the quote where one is given
        /// </summary>
        Task<ElevQuoteModel> PrepareCreateQuoteModel(ElevQuoteModel model, elev_quote elevQuote, bool excludeProperties = false);

        /// <summary>
        /// Whether a new quote can be saved
        /// </summary>
        Task<bool> ValidateCreateQuotation(ElevQuoteModel model);

        /// <summary>
        /// Prepare the quote model of the customer's approval form
        /// </summary>
        Task<ElevQuoteModel> PrepareElevQuoteForCustomerModelAsync(ElevQuoteModel model, elev_quote elevQuote);
    }
}
