using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;

namespace Nop.Plugin.FenriNia.Eevator.Factories;
/// <summary>
/// Contract for external plate admin screens. It prepares the general AddProduct search model, its
/// own search and grid models, and the edit form. The edit method's entity parameter is named
/// address, though it is an elev_gen_external_plate.
/// </summary>
public interface IElevGenExternalPlateModelFactory
{
    /// <summary>
    /// Prepare AddProduct search model
    /// </summary>
    /// <param name="searchModel">AddProduct search model</param>
    /// <returns>AddProduct search model</returns>
    Task<AddProductSearchModel> PrepareAddProductSearchModelAsync(AddProductSearchModel searchModel);
    /// <summary>
    /// Prepare ElevGenExternalPlate search model
    /// </summary>
    /// <param name="searchModel">ElevGenExternalPlate search model</param>
    /// <returns>ElevGenExternalPlate search model</returns>
    Task<ElevGenExternalPlateSearchModel> PrepareElevGenExternalPlateSearchModelAsync(ElevGenExternalPlateSearchModel searchModel);

    /// <param name="searchModel">ElevGenExternalPlate search model</param>
    /// <returns>ElevGenExternalPlate list model</returns>
    Task<ElevGenExternalPlateListModel> PrepareElevGenExternalPlateListModelAsync(ElevGenExternalPlateSearchModel searchModel);

    /// <summary>
    /// Prepare ElevGenExternalPlate model
    /// </summary>
    /// <param name="model">ElevGenExternalPlate model</param>
    /// <param name="address">ElevGenExternalPlate</param>
    /// <param name="excludeProperties">exclude properties</param>
    /// <returns>ElevGenExternalPlate model</returns>
    Task<ElevGenExternalPlateModel> PrepareElevGenExternalPlateModelAsync(ElevGenExternalPlateModel model, elev_gen_external_plate address, bool excludeProperties = false);
}
