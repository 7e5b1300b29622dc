using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
namespace Nop.Plugin.FenriNia.Eevator.Factories;
/// <summary>
/// Contract for machine type admin screens. It adds the general AddProduct search model to the
/// usual search, grid and edit preparation. The edit method takes an elev_machine_type under the
/// parameter name address.
/// </summary>
public interface IElevMachineTypeModelFactory
{
    /// <summary>
    /// Prepare AddProduct search model
    /// </summary>
    /// <param name="searchModel">AddProduct search model</param>
    /// <returns>AddProduct search model</returns>
    Task<AddProductSearchModel> PrepareAddProductSearchModelAsync(AddProductSearchModel searchModel);
    /// <summary>
    /// Prepare ElevMachineType search model
    /// </summary>
    /// <param name="searchModel">ElevMachineType search model</param>
    /// <returns>ElevMachineType search model</returns>
    Task<ElevMachineTypeSearchModel> PrepareElevMachineTypeSearchModelAsync(ElevMachineTypeSearchModel searchModel);

    /// <param name="searchModel">ElevMachineType search model</param>
    /// <returns>ElevMachineType list model</returns>
    Task<ElevMachineTypeListModel> PrepareElevMachineTypeListModelAsync(ElevMachineTypeSearchModel searchModel);

    /// <summary>
    /// Prepare ElevMachineType model
    /// </summary>
    /// <param name="model">ElevMachineType model</param>
    /// <param name="address">ElevMachineType</param>
    /// <param name="excludeProperties">exclude properties</param>
    /// <returns>ElevMachineType model</returns>
    Task<ElevMachineTypeModel> PrepareElevMachineTypeModelAsync(ElevMachineTypeModel model, elev_machine_type address, bool excludeProperties = false);
}
