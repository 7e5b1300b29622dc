using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;

namespace Nop.Plugin.FenriNia.Eevator.Factories;
/// <summary>
/// Contract for guides and hook admin screens, built the same way as the cabin factory. It covers
/// its own search, grid and edit models, a product list scoped to one elev_gen_guids_and_hook, and
/// separate AddProductTo search and list models for attaching products. As in the other factories,
/// the search model is prepared before the list that reads its paging and filter values.
/// </summary>
public interface IElevGenGuidsAndHookModelFactory
{
    /// <summary>
    /// Prepare AddProductToElevGenGuidsAndHook list model
    /// </summary>
    /// <param name="searchModel">AddProductToElevGenGuidsAndHook search model</param>
    /// <returns>AddProductToElevGenGuidsAndHook list model</returns>
    Task<AddProductToElevGenGuidsAndHookListModel> PrepareAddProductToElevGenGuidsAndHookListModelAsync(AddProductToElevGenGuidsAndHookSearchModel searchModel);

    /// <summary>
    /// Prepare AddProductToElevGenGuidsAndHook search model
    /// </summary>
    /// <param name="searchModel">AddProductToElevGenGuidsAndHook search model</param>
    /// <returns>AddProductToElevGenGuidsAndHook search model</returns>
    Task<AddProductToElevGenGuidsAndHookSearchModel> PrepareAddProductToElevGenGuidsAndHookSearchModelAsync(AddProductToElevGenGuidsAndHookSearchModel searchModel);

    /// <summary>
    /// Prepare ElevGenGuidsAndHook search model
    /// </summary>
    /// <param name="searchModel">ElevGenGuidsAndHook search model</param>
    /// <returns>ElevGenGuidsAndHook search model</returns>
    Task<ElevGenGuidsAndHookSearchModel> PrepareElevGenGuidsAndHookSearchModelAsync(ElevGenGuidsAndHookSearchModel searchModel);

    /// <param name="searchModel">ElevGenGuidsAndHook search model</param>
    /// <returns>ElevGenGuidsAndHook list model</returns>
    Task<ElevGenGuidsAndHookListModel> PrepareElevGenGuidsAndHookListModelAsync(ElevGenGuidsAndHookSearchModel searchModel);

    /// <summary>
    /// Prepare ElevGenGuidsAndHook model
    /// </summary>
    /// <param name="model">ElevGenGuidsAndHook model</param>
    /// <param name="elevGenGuidsAndHook">ElevGenGuidsAndHook</param>
    /// <param name="excludeProperties">exclude properties</param>
    /// <returns>ElevGenGuidsAndHook model</returns>
    Task<ElevGenGuidsAndHookModel> PrepareElevGenGuidsAndHookModelAsync(ElevGenGuidsAndHookModel model, elev_gen_guids_and_hook elevGenGuidsAndHook, bool excludeProperties = false);

    /// <summary>
    /// Prepare ElevGenGuidsAndHook product list model
    /// </summary>
    /// <param name="searchModel">ElevGenGuidsAndHook product search model</param>
    /// <param name="elevGenGuidsAndHook">ElevGenGuidsAndHook</param>
    /// <returns>ElevGenGuidsAndHook product list model</returns>
    Task<ElevGenGuidsAndHookProductListModel> PrepareElevGenGuidsAndHookProductListModelAsync(ElevGenGuidsAndHookProductSearchModel searchModel, elev_gen_guids_and_hook elevGenGuidsAndHook);

    /// <summary>
    /// Prepare ElevGenGuidsAndHook product search model
    /// </summary>
    /// <param name="searchModel">ElevGenGuidsAndHook product search model</param>
    /// <returns>ElevGenGuidsAndHook product search model</returns>
    Task<ElevGenGuidsAndHookProductSearchModel> PrepareElevGenGuidsAndHookProductSearchModelAsync(ElevGenGuidsAndHookProductSearchModel searchModel);
}
