using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;

namespace Nop.Plugin.FenriNia.Eevator.Factories;
/// <summary>
/// Contract for material request admin screens. It is the only factory shown that prepares both the
/// AddProduct search model and the AddProduct list model, so the product picker popup is handled
/// entirely here. The detail list takes the owning elev_material_request so only that request's
/// lines are listed.
/// </summary>
public interface IElevMaterialRequestModelFactory
{
    /// <summary>
    /// Prepare AddProduct list model
    /// </summary>
    /// <param name="searchModel">AddProduct search model</param>
    /// <returns>AddProduct list model</returns>
    Task<AddProductListModel> PrepareAddProductListModelAsync(AddProductSearchModel searchModel);
    /// <summary>
    /// Prepare AddProduct search model
    /// </summary>
    /// <param name="searchModel">AddProduct search model</param>
    /// <returns>AddProduct search model</returns>
    Task<AddProductSearchModel> PrepareAddProductSearchModelAsync(AddProductSearchModel searchModel);
    /// <summary>
    /// Prepare ElevMaterialRequest search model
    /// </summary>
    /// <param name="searchModel">ElevMaterialRequest search model</param>
    /// <returns>ElevMaterialRequest search model</returns>
    Task<ElevMaterialRequestSearchModel> PrepareElevMaterialRequestSearchModelAsync(ElevMaterialRequestSearchModel searchModel);

    /// <param name="searchModel">ElevMaterialRequest search model</param>
    /// <returns>ElevMaterialRequest list model</returns>
    Task<ElevMaterialRequestListModel> PrepareElevMaterialRequestListModelAsync(ElevMaterialRequestSearchModel searchModel);

    /// <summary>
    /// Prepare ElevMaterialRequest model
    /// </summary>
    /// <param name="model">ElevMaterialRequest model</param>
    /// <param name="elevMaterialRequest">ElevMaterialRequest</param>
    /// <param name="excludeProperties">exclude properties</param>
    /// <returns>ElevMaterialRequest model</returns>
    Task<ElevMaterialRequestModel> PrepareElevMaterialRequestModelAsync(ElevMaterialRequestModel model, elev_material_request elevMaterialRequest, bool excludeProperties = false);

    /// <summary>
    /// Prepare ElevMaterialRequest detail list model
    /// </summary>
    /// <param name="searchModel">ElevMaterialRequest detail search model</param>
    /// <param name="elevMaterialRequest">ElevMaterialRequest</param>
    /// <returns>ElevMaterialRequest detail list model</returns>
    Task<ElevMaterialRequestDetailListModel> PrepareElevMaterialRequestDetailListModelAsync(
        ElevMaterialRequestDetailSearchModel searchModel, elev_material_request elevMaterialRequest);
}
