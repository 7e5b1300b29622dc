using Microsoft.AspNetCore.Routing;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;


namespace Nop.Plugin.FenriNia.Eevator.Services;

/// <summary>
/// elev_gen_guids_and_hook_product service
/// </summary>
public class ElevGenGuidsAndHookProductService : IElevGenGuidsAndHookProductService
{
    #region Fields

    protected readonly IRepository<elev_gen_guids_and_hook_product> _elevGenGuidsAndHookProductRepository;

    #endregion

    #region Ctor

    public ElevGenGuidsAndHookProductService(IRepository<elev_gen_guids_and_hook_product> elevGenGuidsAndHookProductRepository)
    {
        _elevGenGuidsAndHookProductRepository = elevGenGuidsAndHookProductRepository;
    }
    #endregion

    #region Methods

    /// <summary>
    /// Deletes a ElevGenGuidsAndHookProduct
    /// </summary>
    /// <param name="elevGenGuidsAndHookProduct">ElevGenGuidsAndHookProduct</param>
    public virtual async Task DeleteElevGenGuidsAndHookProductAsync(elev_gen_guids_and_hook_product elevGenGuidsAndHookProduct)
    {
        await _elevGenGuidsAndHookProductRepository.DeleteAsync(elevGenGuidsAndHookProduct);
    }



    /// <summary>
    /// Removes every product link of one set, one repository delete per row; a set with no links
    /// does nothing. The parameter is the set identifier, not a link identifier.
    /// </summary>
    public virtual async Task DeleteElevGenGuidsAndHookProductsAsync(int elevGenGuidsAndHook)
    {
        // The full list is loaded before any delete, so the loop never enumerates a query over
        // rows it is removing.
        var elevGenGuidsAndHookProducts = await GetElevGenGuidsAndHookProductsByElevGenGuidsAndHookIdAsync(elevGenGuidsAndHook);

        // Each delete runs on its own; if one fails, the links already removed stay removed and
        // the rest stay in place.
        foreach(var prod in elevGenGuidsAndHookProducts)
        {
            await _elevGenGuidsAndHookProductRepository.DeleteAsync(prod);
        }
    }

    /// <summary>
    /// Gets a ElevGenGuidsAndHookProduct
    /// </summary>
    /// <param name="elevGenGuidsAndHookProductId">ElevGenGuidsAndHookProduct identifier</param>
    /// <returns>ElevGenGuidsAndHookProduct</returns>
    public virtual async Task<elev_gen_guids_and_hook_product> GetElevGenGuidsAndHookProductByIdAsync(int elevGenGuidsAndHookProductId)
    {
        return await _elevGenGuidsAndHookProductRepository.GetByIdAsync(elevGenGuidsAndHookProductId);
    }

    /// <summary>
    /// Gets ElevGenGuidsAndHookProductss
    /// </summary>
    /// <returns>ElevGenGuidsAndHookProducts</returns>
    public virtual async Task<IList<elev_gen_guids_and_hook_product>> GetElevGenGuidsAndHookProductsAsync()
    {
        var elevGenGuidsAndHookProducts = await _elevGenGuidsAndHookProductRepository.GetAllAsync(query =>
        {
            // Newest Id first: links with Ids 5, 9, 3 come back as 9, 5, 3.
            return from elevGenGuidsAndHookProductss in query
                   orderby elevGenGuidsAndHookProductss.Id descending
                   select elevGenGuidsAndHookProductss;
        });

        return elevGenGuidsAndHookProducts;
    }

    /// <summary>
    /// Returns the links of one set in database order, with no sort applied, unlike the list
    /// methods that order by Id; an unknown identifier gives an empty list.
    /// </summary>
    public virtual async Task<IList<elev_gen_guids_and_hook_product>> GetElevGenGuidsAndHookProductsByElevGenGuidsAndHookIdAsync(int elevGenGuidsAndHookId)
    {
        var query = _elevGenGuidsAndHookProductRepository.Table.Where(x=>x.ElevGenGuidsAndHookId == elevGenGuidsAndHookId);
        var elevGenGuidsAndHookProducts = await query.ToListAsync();

        return elevGenGuidsAndHookProducts;
    }

    /// <summary>
    /// Inserts a ElevGenGuidsAndHookProduct
    /// </summary>
    /// <param name="elevGenGuidsAndHookProduct">ElevGenGuidsAndHookProduct</param>
    public virtual async Task InsertElevGenGuidsAndHookProductAsync(elev_gen_guids_and_hook_product elevGenGuidsAndHookProduct)
    {
        await _elevGenGuidsAndHookProductRepository.InsertAsync(elevGenGuidsAndHookProduct);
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
