using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;

namespace Nop.Plugin.FenriNia.Eevator.Factories;
public partial interface IElevMaintenanceContractModelFactory
{
    /// <summary>
    /// Prepare ElevMaintenanceContract search model
    /// </summary>
    /// <param name="searchModel">ElevMaintenanceContract search model</param>
    /// <returns>ElevMaintenanceContract search model</returns>
    Task<ElevMaintenanceContractSearchModel> PrepareElevMaintenanceContractSearchModelAsync(ElevMaintenanceContractSearchModel searchModel);

    /// <summary>
    /// Prepare ElevMaintenanceContractCondition list model
    /// </summary>
    /// <param name="searchModel">ElevMaintenanceContractCondition search model</param>
    /// <param name="elevMaintenanceContract">ElevMaintenanceContract</param>
    /// <returns>ElevMaintenanceContractCondition list model</returns>
    Task<ElevMaintenanceContractConditionListModel> PrepareElevMaintenanceContractConditionListModelAsync(ElevMaintenanceContractConditionSearchModel searchModel, elev_maintenance_contract elevMaintenanceContract);

    /// <summary>
    /// Prepare ElevMaintenanceContractCondition model
    /// </summary>
    /// <param name="model">ElevMaintenanceContractCondition model</param>
    /// <returns>ElevMaintenanceContractCondition model</returns>
    Task<ElevMaintenanceContractConditionModel> PrepareElevMaintenanceContractConditionModelAsync(ElevMaintenanceContractConditionModel model, elev_maintenance_contract elevMaintenanceCard, elev_maintenance_contract_condition elevMaintenanceContractCondition, bool excludeProperties = false);

    /// <param name="searchModel">ElevMaintenanceContract search model</param>
    /// <returns>ElevMaintenanceContract list model</returns>
    Task<ElevMaintenanceContractListModel> PrepareElevMaintenanceContractListModelAsync(ElevMaintenanceContractSearchModel searchModel);

    /// <summary>
    /// Prepare ElevMaintenanceContract model
    /// </summary>
    /// <param name="model">ElevMaintenanceContract model</param>
    /// <param name="address">ElevMaintenanceContract</param>
    /// <param name="excludeProperties">exclude properties</param>
    /// <returns>ElevMaintenanceContract model</returns>
    Task<ElevMaintenanceContractModel> PrepareElevMaintenanceContractModelAsync(ElevMaintenanceContractModel model, elev_maintenance_contract address, bool excludeProperties = false);

    /// <summary>
    /// Gets the maintenance type of the contract (1 spare parts included, 2 inspection and repair, 3 periodic, 4 parts only; 0 none)
    /// </summary>
    Task<int> GetMaintenanceTypeIdAsync(elev_maintenance_contract elevMaintenanceContract);
}
