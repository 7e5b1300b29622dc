/*
 * Provides data access for elev_gen_guids_and_hook sets and their product links, with each method
 * forwarding to one of two repositories and holding no other state. Sets can be searched by name
 * with paging, or fetched, inserted, updated and deleted one at a time. Links can be listed per
 * set with the newest Id first, or handled one at a time. No method uses both repositories, so a
 * set and its links are saved and removed in separate calls.
 */
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services;

/// <summary>
/// elev_gen_guids_and_hook service
/// </summary>
public class ElevGenGuidsAndHookService : IElevGenGuidsAndHookService
{
    #region Fields

    /// <summary>
    /// Repository for the sets themselves, used by the paged search and the set-level insert,
    /// update, delete and lookup.
    /// </summary>
    protected readonly IRepository<elev_gen_guids_and_hook> _elevGenGuidsAndHookRepository;
    /// <summary>
    /// Repository for the links between a set and products; each link's ElevGenGuidsAndHookId
    /// column ties it to a set row.
    /// </summary>
    protected readonly IRepository<elev_gen_guids_and_hook_product> _elevGenGuidsAndHookProductRepository;

    #endregion

    #region Ctor

    public ElevGenGuidsAndHookService(IRepository<elev_gen_guids_and_hook> elevGenGuidsAndHookRepository,
        IRepository<elev_gen_guids_and_hook_product> ElevGenGuidsAndHookProductRepository
        )
    {
        _elevGenGuidsAndHookRepository = elevGenGuidsAndHookRepository;
        _elevGenGuidsAndHookProductRepository = ElevGenGuidsAndHookProductRepository;
    }
    #endregion

    #region Methods

    /// <summary>
    /// Deletes a ElevGenGuidsAndHook
    /// </summary>
    /// <param name="elevGenGuidsAndHook">ElevGenGuidsAndHook</param>
    public virtual async Task DeleteElevGenGuidsAndHookAsync(elev_gen_guids_and_hook elevGenGuidsAndHook)
    {
        // This delete goes through the set repository only; link rows carrying this set's Id are
        // removed through DeleteElevGenGuidsAndHookProductAsync, one call per link.
        await _elevGenGuidsAndHookRepository.DeleteAsync(elevGenGuidsAndHook);
    }

    /// <summary>
    /// Delete a ElevGenGuidsAndHookProduct
    /// </summary>
    /// <param name="elevGenGuidsAndHookProduct">ElevGenGuidsAndHookProduct</param>
    public virtual async Task DeleteElevGenGuidsAndHookProductAsync(elev_gen_guids_and_hook_product elevGenGuidsAndHookProduct)
    {
        await _elevGenGuidsAndHookProductRepository.DeleteAsync(elevGenGuidsAndHookProduct);
    }

    /// <summary>
    /// Get AllElevGenGuidsAndHookDProducsts
    /// </summary>
    /// <returns>ElevGenGuidsAndHookProducts</returns>
    public virtual async Task<IList<elev_gen_guids_and_hook_product>> GetAllElevGenGuidsAndHookDProductsAsync(int elevGenGuidsAndHookId)
    {
        // Same order as the product service's full list: Id descending,
        // but filtered to one set.
        var elevGenGuidsAndHookProducts = await _elevGenGuidsAndHookProductRepository.GetAllAsync(query =>
        {
         // Given set 4 with links 2 and 7, and link 5 in set 9, the result for set 4 is 7, 2; a
         // set Id with no links gives an empty list.
         return from elevGenGuidsAndHookProductss in query
                where elevGenGuidsAndHookProductss.ElevGenGuidsAndHookId  == elevGenGuidsAndHookId
                   orderby elevGenGuidsAndHookProductss.Id descending
                   select elevGenGuidsAndHookProductss;
        });
        
        return elevGenGuidsAndHookProducts;
    }

    public virtual async Task<IPagedList<elev_gen_guids_and_hook>> GetAllElevGenGuidsAndHooksAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
    {
        var elevGenGuidsAndHooks = await _elevGenGuidsAndHookRepository.GetAllPagedAsync(query =>
        {
            // Null, empty or whitespace-only text skips the filter so every set matches; otherwise
            // Name must contain the text as a substring, so "lift" matches "Main lift".
            if (!string.IsNullOrWhiteSpace(searchText))
                query = query.Where(elev_guid_and_hook => elev_guid_and_hook.Name.Contains(searchText));
            // No ordering is added, so sets come back in database order within each page.
            return query;
        }, pageIndex, pageSize);

        // pageIndex counts from zero, so pageIndex 1 with pageSize 10 returns the 11th to 20th
        // matches, and the default int.MaxValue size puts every match on page 0.
        return elevGenGuidsAndHooks;
    }

    /// <summary>
    /// Gets a ElevGenGuidsAndHook
    /// </summary>
    /// <param name="elevGenGuidsAndHookId">ElevGenGuidsAndHook identifier</param>
    /// <returns>ElevGenGuidsAndHook</returns>
    public virtual async Task<elev_gen_guids_and_hook> GetElevGenGuidsAndHookByIdAsync(int elevGenGuidsAndHookId)
    {
        return await _elevGenGuidsAndHookRepository.GetByIdAsync(elevGenGuidsAndHookId);
    }

    /// <summary>
    /// Get GetElevGenGuidsAndHookProductById
    /// </summary>
    /// <param name="elevGenGuidsAndHookProductId">ElevGenGuidsAndHookProduct identifier</param>
    /// <returns>ElevGenGuidsAndHookProducts</returns>
    public virtual async Task<elev_gen_guids_and_hook_product> GetElevGenGuidsAndHookProductByIdAsync(int elevGenGuidsAndHookProductId)
    {
        // Reads a single link by its own Id, not by set Id; use
        // GetAllElevGenGuidsAndHookDProductsAsync for all links of one set.
        return await _elevGenGuidsAndHookProductRepository.GetByIdAsync(elevGenGuidsAndHookProductId);
    }
    /// <summary>
    /// Inserts a ElevGenGuidsAndHook
    /// </summary>
    /// <param name="elevGenGuidsAndHook">ElevGenGuidsAndHook</param>
    public virtual async Task InsertElevGenGuidsAndHookAsync(elev_gen_guids_and_hook elevGenGuidsAndHook)
    {
        await _elevGenGuidsAndHookRepository.InsertAsync(elevGenGuidsAndHook);
    }

    /// <summary>
    /// Inserts a ElevGenGuidsAndHookProduct
    /// </summary>
    /// <param name="elevGenGuidsAndHookProduct">ElevGenGuidsAndHookProduct</param>
    public virtual async Task InsertElevGenGuidsAndHookProductAsync(elev_gen_guids_and_hook_product elevGenGuidsAndHookProduct)
    {
        // The link is written as given, so its ElevGenGuidsAndHookId decides which set it belongs
        // to.
        await _elevGenGuidsAndHookProductRepository.InsertAsync(elevGenGuidsAndHookProduct);
    }

    /// <summary>
    /// Updates the ElevGenGuidsAndHook
    /// </summary>
    /// <param name="elevGenGuidsAndHook">ElevGenGuidsAndHook</param>
    public virtual async Task UpdateElevGenGuidsAndHookAsync(elev_gen_guids_and_hook elevGenGuidsAndHook)
    {
        await _elevGenGuidsAndHookRepository.UpdateAsync(elevGenGuidsAndHook);
    }

    /// <summary>
    /// Updates the ElevGenGuidsAndHookProduct
    /// </summary>
    /// <param name="elevGenGuidsAndHookProduct">ElevGenGuidsAndHookProduct</param>
    public virtual async Task UpdateElevGenGuidsAndHookProductAsync(elev_gen_guids_and_hook_product elevGenGuidsAndHookProduct)
    {
        await _elevGenGuidsAndHookProductRepository.UpdateAsync(elevGenGuidsAndHookProduct);
    }
    #endregion
}
