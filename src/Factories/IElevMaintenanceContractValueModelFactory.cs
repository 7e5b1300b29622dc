using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;

namespace Nop.Plugin.FenriNia.Eevator.Factories;
/// <summary>
/// Contract for contract value admin screens and their detail lines. A detail model is prepared
/// from both the parent elev_maintenance_contract_value and the detail, so a new detail can be tied
/// to its parent. The detail list has two versions: one scoped to a given contract value, and a
/// payments list built from the search model alone. Both return the same
/// ElevMaintenanceContractValueDetailListModel type, so a grid can be bound to either one.
/// </summary>
public interface IElevMaintenanceContractValueModelFactory
{
    /// <summary>
    /// Prepare ElevMaintenanceContractValueDetail search model
    /// </summary>
    /// <param name="searchModel">ElevMaintenanceContractValueDetail search model</param>
    /// <returns>ElevMaintenanceContractValueDetail search model</returns>
    Task<ElevMaintenanceContractValueDetailSearchModel> PrepareElevMaintenanceContractValueDetailSearchModelAsync(ElevMaintenanceContractValueDetailSearchModel searchModel);

    /// <summary>
    /// Prepare ElevMaintenanceContractValue search model
    /// </summary>
    /// <param name="searchModel">ElevMaintenanceContractValue search model</param>
    /// <returns>ElevMaintenanceContractValue search model</returns>
    Task<ElevMaintenanceContractValueSearchModel> PrepareElevMaintenanceContractValueSearchModelAsync(ElevMaintenanceContractValueSearchModel searchModel);

    /// <summary>
    /// Prepare ElevMaintenanceContractValueDetail payments list model
    /// </summary>
    /// <param name="searchModel">ElevMaintenanceContractValueDetail search model</param>
    /// <returns>ElevMaintenanceContractValueDetail list model</returns>
    Task<ElevMaintenanceContractValueDetailListModel> PrepareElevMaintenanceContractValueDetailPaymentsListModelAsync(ElevMaintenanceContractValueDetailSearchModel searchModel);

    /// <param name="searchModel">ElevMaintenanceContractValue search model</param>
    /// <returns>ElevMaintenanceContractValue list model</returns>
    Task<ElevMaintenanceContractValueListModel> PrepareElevMaintenanceContractValueListModelAsync(ElevMaintenanceContractValueSearchModel searchModel);

    /// <summary>
    /// Prepare ElevMaintenanceContractValue model
    /// </summary>
    /// <param name="model">ElevMaintenanceContractValue model</param>
    /// <param name="elevMaintenanceContractValue">ElevMaintenanceContractValue</param>
    /// <param name="excludeProperties">exclude properties</param>
    /// <returns>ElevMaintenanceContractValue model</returns>
    Task<ElevMaintenanceContractValueModel> PrepareElevMaintenanceContractValueModelAsync(ElevMaintenanceContractValueModel model, elev_maintenance_contract_value elevMaintenanceContractValue, bool excludeProperties = false);

    /// <summary>
    /// Prepare ElevMaintenanceContractValueDetail list model
    /// </summary>
    /// <param name="searchModel">ElevMaintenanceContractValueDetail search model</param>
    /// <param name="elevMaintenanceContractValue">ElevMaintenanceContractValue</param>
    /// <returns>ElevMaintenanceContractValueDetail list model</returns>
    Task<ElevMaintenanceContractValueDetailListModel> PrepareElevMaintenanceContractValueDetailListModelAsync(ElevMaintenanceContractValueDetailSearchModel searchModel, elev_maintenance_contract_value elevMaintenanceContractValue);

    /// <summary>
    /// Prepare ElevMaintenanceContractValueDetail model
    /// </summary>
    /// <param name="model">ElevMaintenanceContractValueDetail model</param>
    /// <returns>ElevMaintenanceContractValueDetail model</returns>
    Task<ElevMaintenanceContractValueDetailModel> PrepareElevMaintenanceContractValueDetailModelAsync(ElevMaintenanceContractValueDetailModel model, elev_maintenance_contract_value elevMaintenanceContractValue, elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail, bool excludeProperties = false);

    /// <summary>
    /// Validates the instalment's picture: true when none is set or the picture exists
    /// </summary>
    Task<bool> ValidatePictureAsync(ElevMaintenanceContractValueDetailModel model);
}
