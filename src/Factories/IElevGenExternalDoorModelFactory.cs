using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;

namespace Nop.Plugin.FenriNia.Eevator.Factories;
/// <summary>
/// Contract for external door admin screens. It prepares the general AddProduct search model, its
/// own search and grid models, and the edit form. The edit method's entity parameter is named
/// address, though it is an elev_gen_external_door.
/// </summary>
public interface IElevGenExternalDoorModelFactory
{
    /// <summary>
    /// Prepare AddProduct search model
    /// </summary>
    /// <param name="searchModel">AddProduct search model</param>
    /// <returns>AddProduct search model</returns>
    Task<AddProductSearchModel> PrepareAddProductSearchModelAsync(AddProductSearchModel searchModel);
    /// <summary>
    /// Prepare ElevGenExternalDoor search model
    /// </summary>
    /// <param name="searchModel">ElevGenExternalDoor search model</param>
    /// <returns>ElevGenExternalDoor search model</returns>
    Task<ElevGenExternalDoorSearchModel> PrepareElevGenExternalDoorSearchModelAsync(ElevGenExternalDoorSearchModel searchModel);

    /// <param name="searchModel">ElevGenExternalDoor search model</param>
    /// <returns>ElevGenExternalDoor list model</returns>
    Task<ElevGenExternalDoorListModel> PrepareElevGenExternalDoorListModelAsync(ElevGenExternalDoorSearchModel searchModel);

    /// <summary>
    /// Prepare ElevGenExternalDoor model
    /// </summary>
    /// <param name="model">ElevGenExternalDoor model</param>
    /// <param name="address">ElevGenExternalDoor</param>
    /// <param name="excludeProperties">exclude properties</param>
    /// <returns>ElevGenExternalDoor model</returns>
    Task<ElevGenExternalDoorModel> PrepareElevGenExternalDoorModelAsync(ElevGenExternalDoorModel model, elev_gen_external_door address, bool excludeProperties = false);
}
