using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;

namespace Nop.Plugin.FenriNia.Eevator.Factories;
/// <summary>
/// Contract for cabin admin screens. Besides its own search, grid and edit models, it prepares the
/// product lists linked to one cabin and the popup that searches products to attach, so the product
/// methods come in search and list pairs that work together.
/// </summary>
public interface IElevGenCabinModelFactory
{
    /// <summary>
    /// Prepare AddProductToElevGenCabin list model
    /// </summary>
    /// <param name="searchModel">AddProductToElevGenCabin search model</param>
    /// <returns>AddProductToElevGenCabin list model</returns>
    Task<AddProductToElevGenCabinListModel> PrepareAddProductToElevGenCabinListModelAsync(AddProductToElevGenCabinSearchModel searchModel);

    /// <summary>
    /// Prepare AddProductToElevGenCabin search model
    /// </summary>
    /// <param name="searchModel">AddProductToElevGenCabin search model</param>
    /// <returns>AddProductToElevGenCabin search model</returns>
    Task<AddProductToElevGenCabinSearchModel> PrepareAddProductToElevGenCabinSearchModelAsync(AddProductToElevGenCabinSearchModel searchModel);

    /// <summary>
    /// Prepare ElevGenCabin search model
    /// </summary>
    /// <param name="searchModel">ElevGenCabin search model</param>
    /// <returns>ElevGenCabin search model</returns>
    Task<ElevGenCabinSearchModel> PrepareElevGenCabinSearchModelAsync(ElevGenCabinSearchModel searchModel);

    /// <param name="searchModel">ElevGenCabin search model</param>
    /// <returns>ElevGenCabin list model</returns>
    Task<ElevGenCabinListModel> PrepareElevGenCabinListModelAsync(ElevGenCabinSearchModel searchModel);

    /// <summary>
    /// Prepare ElevGenCabin model
    /// </summary>
    /// <param name="model">ElevGenCabin model</param>
    /// <param name="elevGenCabin">ElevGenCabin</param>
    /// <param name="excludeProperties">exclude properties</param>
    /// <returns>ElevGenCabin model</returns>
    Task<ElevGenCabinModel> PrepareElevGenCabinModelAsync(ElevGenCabinModel model, elev_gen_cabin elevGenCabin, bool excludeProperties = false);

    /// <summary>
    /// Prepare ElevGenCabin product list model
    /// </summary>
    /// <param name="searchModel">ElevGenCabin product search model</param>
    /// <param name="elevGenCabin">ElevGenCabin</param>
    /// <returns>ElevGenCabin product list model</returns>
    Task<ElevGenCabinProductListModel> PrepareElevGenCabinProductListModelAsync(ElevGenCabinProductSearchModel searchModel, elev_gen_cabin elevGenCabin);

    /// <summary>
    /// Prepare ElevGenCabin product search model
    /// </summary>
    /// <param name="searchModel">ElevGenCabin product search model</param>
    /// <returns>ElevGenCabin product search model</returns>
    Task<ElevGenCabinProductSearchModel> PrepareElevGenCabinProductSearchModelAsync(ElevGenCabinProductSearchModel searchModel);
}
