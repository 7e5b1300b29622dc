using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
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
    }
}
