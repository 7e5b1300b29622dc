using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// ElevGenGuidsAndHookProduct service interface
    /// </summary>
    public partial interface IElevGenGuidsAndHookProductService
    {
        /// <summary>
        /// Delete ElevGenGuidsAndHookProduct
        /// </summary>
        /// <param name="aWorkDetail">ElevGenGuidsAndHookProduct</param>
        Task DeleteElevGenGuidsAndHookProductAsync(elev_gen_guids_and_hook_product aWorkDetail);

        /// <summary>
        /// Delete ElevGenGuidsAndHookProduct by ElevGenGuidsAndHookId
        /// </summary>
        /// <param name="elevGenGuidsAndHook">ElevGenGuidsAndHook</param>
        Task DeleteElevGenGuidsAndHookProductsAsync(int elevGenGuidsAndHook);

        /// <summary>
        /// Gets a ElevGenGuidsAndHookProduct
        /// </summary>
        /// <param name="elevGenGuidsAndHookProductId">The ElevGenGuidsAndHookProduct identifier</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the td result
        Task<elev_gen_guids_and_hook_product> GetElevGenGuidsAndHookProductByIdAsync(int elevGenGuidsAndHookProductId);

        /// <summary>
        /// Gets ElevGenGuidsAndHookProduct
        /// </summary>
        /// <param name="elevGenGuidsAndHookId">ElevGenGuidsAndHookID</param>
        Task<IList<elev_gen_guids_and_hook_product>> GetElevGenGuidsAndHookProductsByElevGenGuidsAndHookIdAsync(
            int elevGenGuidsAndHookId);

        /// <summary>
        /// Gets all ElevGenGuidsAndHookProducts
        /// </summary>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the ElevGenGuidsAndHookProducts
        Task<IList<elev_gen_guids_and_hook_product>> GetElevGenGuidsAndHookProductsAsync();

        /// <summary>
        /// Inserts a ElevGenGuidsAndHookProduct
        /// </summary>
        /// <param name="aWorkDetail">ElevGenGuidsAndHookProduct</param>
        Task InsertElevGenGuidsAndHookProductAsync(elev_gen_guids_and_hook_product aWorkDetail);

        /// <summary>
        /// Updates the ElevGenGuidsAndHookProduct
        /// </summary>
        /// <param name="aWorkDetail">ElevGenGuidsAndHookProduct</param>
        Task UpdateElevGenGuidsAndHookProductAsync(elev_gen_guids_and_hook_product aWorkDetail);
    }
}
