using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;

namespace Nop.Plugin.FenriNia.Eevator.Factories;
/// <summary>
/// Contract for operation device admin screens. It prepares the search form, the grid data and the
/// create or edit form. The edit method takes an elev_operation_device under the parameter name
/// address.
/// </summary>
public interface IElevOperationDeviceModelFactory
{
    /// <summary>
    /// Prepare ElevOperationDevice search model
    /// </summary>
    /// <param name="searchModel">ElevOperationDevice search model</param>
    /// <returns>ElevOperationDevice search model</returns>
    Task<ElevOperationDeviceSearchModel> PrepareElevOperationDeviceSearchModelAsync(ElevOperationDeviceSearchModel searchModel);

    /// <summary>
    /// Prepare a new ElevOperationDevice search model
    /// </summary>
    /// <returns>ElevOperationDevice search model</returns>
    Task<ElevOperationDeviceSearchModel> PrepareElevOperationDeviceSearchModelAsync();

    /// <param name="searchModel">ElevOperationDevice search model</param>
    /// <returns>ElevOperationDevice list model</returns>
    Task<ElevOperationDeviceListModel> PrepareElevOperationDeviceListModelAsync(ElevOperationDeviceSearchModel searchModel);

    /// <summary>
    /// Prepare ElevOperationDevice model
    /// </summary>
    /// <param name="model">ElevOperationDevice model</param>
    /// <param name="address">ElevOperationDevice</param>
    /// <param name="excludeProperties">exclude properties</param>
    /// <returns>ElevOperationDevice model</returns>
    Task<ElevOperationDeviceModel> PrepareElevOperationDeviceModelAsync(ElevOperationDeviceModel model, elev_operation_device address, bool excludeProperties = false);
}
