using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;


namespace Nop.Plugin.FenriNia.Eevator.Factories;

/// <summary>
/// Contract for emergency security admin screens, built the same way as the cabin factory. Product
/// list preparation takes the owning elev_gen_emergency_security so the rows are scoped to that
/// record. Its AddProductTo search and list types are separate from the general AddProduct types,
/// so each popup keeps its own filters.
/// </summary>
public interface IElevGenEmergencySecurityModelFactory
{
    /// <summary>
    /// Prepare AddProductToElevGenEmergencySecurity list model
    /// </summary>
    /// <param name="searchModel">AddProductToElevGenEmergencySecurity search model</param>
    /// <returns>AddProductToElevGenEmergencySecurity list model</returns>
    Task<AddProductToElevGenEmergencySecurityListModel> PrepareAddProductToElevGenEmergencySecurityListModelAsync(AddProductToElevGenEmergencySecuritySearchModel searchModel);

    /// <summary>
    /// Prepare AddProductToElevGenEmergencySecurity search model
    /// </summary>
    /// <param name="searchModel">AddProductToElevGenEmergencySecurity search model</param>
    /// <returns>AddProductToElevGenEmergencySecurity search model</returns>
    Task<AddProductToElevGenEmergencySecuritySearchModel> PrepareAddProductToElevGenEmergencySecuritySearchModelAsync(AddProductToElevGenEmergencySecuritySearchModel searchModel);

    /// <summary>
    /// Prepare ElevGenEmergencySecurity search model
    /// </summary>
    /// <param name="searchModel">ElevGenEmergencySecurity search model</param>
    /// <returns>ElevGenEmergencySecurity search model</returns>
    Task<ElevGenEmergencySecuritySearchModel> PrepareElevGenEmergencySecuritySearchModelAsync(ElevGenEmergencySecuritySearchModel searchModel);

    /// <param name="searchModel">ElevGenEmergencySecurity search model</param>
    /// <returns>ElevGenEmergencySecurity list model</returns>
    Task<ElevGenEmergencySecurityListModel> PrepareElevGenEmergencySecurityListModelAsync(ElevGenEmergencySecuritySearchModel searchModel);

    /// <summary>
    /// Prepare ElevGenEmergencySecurity model
    /// </summary>
    /// <param name="model">ElevGenEmergencySecurity model</param>
    /// <param name="elevGenEmergencySecurity">ElevGenEmergencySecurity</param>
    /// <param name="excludeProperties">exclude properties</param>
    /// <returns>ElevGenEmergencySecurity model</returns>
    Task<ElevGenEmergencySecurityModel> PrepareElevGenEmergencySecurityModelAsync(ElevGenEmergencySecurityModel model, elev_gen_emergency_security elevGenEmergencySecurity, bool excludeProperties = false);

    /// <summary>
    /// Prepare ElevGenEmergencySecurity product list model
    /// </summary>
    /// <param name="searchModel">ElevGenEmergencySecurity product search model</param>
    /// <param name="elevGenEmergencySecurity">ElevGenEmergencySecurity</param>
    /// <returns>ElevGenEmergencySecurity product list model</returns>
    Task<ElevGenEmergencySecurityProductListModel> PrepareElevGenEmergencySecurityProductListModelAsync(ElevGenEmergencySecurityProductSearchModel searchModel, elev_gen_emergency_security elevGenEmergencySecurity);

    /// <summary>
    /// Prepare ElevGenEmergencySecurity product search model
    /// </summary>
    /// <param name="searchModel">ElevGenEmergencySecurity product search model</param>
    /// <returns>ElevGenEmergencySecurity product search model</returns>
    Task<ElevGenEmergencySecurityProductSearchModel> PrepareElevGenEmergencySecurityProductSearchModelAsync(ElevGenEmergencySecurityProductSearchModel searchModel);
}
