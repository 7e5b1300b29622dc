using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
namespace Nop.Plugin.FenriNia.Eevator.Factories;
/// <summary>
/// Contract for machine position admin screens. It prepares the search form, the grid data and the
/// create or edit form. The edit method takes an elev_machine_position under the parameter name
/// address.
/// </summary>
public interface IElevMachinePositionModelFactory
{

    /// <summary>
    /// Prepare ElevMachinePosition search model
    /// </summary>
    /// <param name="searchModel">ElevMachinePosition search model</param>
    /// <returns>ElevMachinePosition search model</returns>
    Task<ElevMachinePositionSearchModel> PrepareElevMachinePositionSearchModelAsync(ElevMachinePositionSearchModel searchModel);

    /// <param name="searchModel">ElevMachinePosition search model</param>
    /// <returns>ElevMachinePosition list model</returns>
    Task<ElevMachinePositionListModel> PrepareElevMachinePositionListModelAsync(ElevMachinePositionSearchModel searchModel);

    /// <summary>
    /// Prepare ElevMachinePosition model
    /// </summary>
    /// <param name="model">ElevMachinePosition model</param>
    /// <param name="address">ElevMachinePosition</param>
    /// <param name="excludeProperties">exclude properties</param>
    /// <returns>ElevMachinePosition model</returns>
    Task<ElevMachinePositionModel> PrepareElevMachinePositionModelAsync(ElevMachinePositionModel model, elev_machine_position address, bool excludeProperties = false);

    /// <summary>
    /// Insert a machine position made from the posted model
    /// </summary>
    Task<elev_machine_position> InsertElevMachinePositionModelAsync(ElevMachinePositionModel model);

    /// <summary>
    /// Update a machine position with the posted model's values
    /// </summary>
    Task<elev_machine_position> UpdateElevMachinePositionAsync(elev_machine_position elevMachinePosition, ElevMachinePositionModel model);
}
