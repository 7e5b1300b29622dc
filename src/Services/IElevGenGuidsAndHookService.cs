using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// ElevGenGuidsAndHook service interface
    /// </summary>
    public partial interface IElevGenGuidsAndHookService
    {
        /// <summary>
        /// Insert elevGenGuidsAndHook
        /// </summary>
        /// <param name="elevGenGuidsAndHook">elevGenGuidsAndHook</param>
        Task InsertElevGenGuidsAndHookAsync(elev_gen_guids_and_hook elevGenGuidsAndHook);

        /// <summary>
        /// Update the elevGenGuidsAndHook
        /// </summary>
        /// <param name="elevGenGuidsAndHook">elevGenGuidsAndHook</param>
        Task UpdateElevGenGuidsAndHookAsync(elev_gen_guids_and_hook elevGenGuidsAndHook);

        /// <summary>
        /// Delete elevGenGuidsAndHook
        /// </summary>
        /// <param name="elevGenGuidsAndHook">elevGenGuidsAndHook</param>
        Task DeleteElevGenGuidsAndHookAsync(elev_gen_guids_and_hook elevGenGuidsAndHook);

        /// <summary>
        /// Gets a elevGenGuidsAndHook
        /// </summary>
        /// <param name="elevGenGuidsAndHookId">The elevGenGuidsAndHook identifier</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the td result
        Task<elev_gen_guids_and_hook> GetElevGenGuidsAndHookByIdAsync(int elevGenGuidsAndHookId);


        /// <summary>
        /// Gets all elevGenGuidsAndHooks
        /// </summary>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the elevGenGuidsAndHooks
        Task<IPagedList<elev_gen_guids_and_hook>> GetAllElevGenGuidsAndHooksAsync(string searchText = null,
            int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Inserts a elevGenGuidsAndHookProduct
        /// </summary>
        /// <param name="elevGenGuidsAndHookProduct">ElevGenGuidsAndHookProduct</param>
        Task InsertElevGenGuidsAndHookProductAsync(elev_gen_guids_and_hook_product elevGenGuidsAndHookProduct);

        /// <summary>
        /// Updates the ElevGenGuidsAndHookProduct
        /// </summary>
        /// <param name="elevGenGuidsAndHookProduct">ElevGenGuidsAndHookProduct</param>
        Task UpdateElevGenGuidsAndHookProductAsync(elev_gen_guids_and_hook_product elevGenGuidsAndHookProduct);

        /// <summary>
        /// Delete ElevGenGuidsAndHookProduct
        /// </summary>
        /// <param name="elevGenGuidsAndHookProduct">ElevGenGuidsAndHookProduct</param>
        Task DeleteElevGenGuidsAndHookProductAsync(elev_gen_guids_and_hook_product elevGenGuidsAndHookProduct);

        /// <summary>
        /// Gets a ElevGenGuidsAndHookProduct
        /// </summary>
        /// <param name="elevGenGuidsAndHookProductId">The ElevGenGuidsAndHookProduct identifier</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the ElevGenGuidsAndHookProduct
        Task<elev_gen_guids_and_hook_product> GetElevGenGuidsAndHookProductByIdAsync(int elevGenGuidsAndHookProductId);


        /// <summary>
        /// Gets all getAllElevGenGuidsAndHookDProducts
        /// </summary>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the ElevGenGuidsAndHookProducts
        Task<IList<elev_gen_guids_and_hook_product>> GetAllElevGenGuidsAndHookDProductsAsync(int elevGenGuidsAndHookId);
    }
}
