using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
namespace Nop.Plugin.FenriNia.Eevator.Factories;
/// <summary>
/// Contract for operation method admin screens. It prepares the search form, the grid data and the
/// create or edit form. The edit method takes an elev_operation_method under the parameter name
/// address.
/// </summary>
public interface IElevOperationMethodModelFactory
{

    /// <summary>
    /// Prepare ElevOperationMethod search model
    /// </summary>
    /// <param name="searchModel">ElevOperationMethod search model</param>
    /// <returns>ElevOperationMethod search model</returns>
    Task<ElevOperationMethodSearchModel> PrepareElevOperationMethodSearchModelAsync(ElevOperationMethodSearchModel searchModel);

    /// <summary>
    /// Prepare a new ElevOperationMethod search model
    /// </summary>
    /// <returns>ElevOperationMethod search model</returns>
    Task<ElevOperationMethodSearchModel> PrepareElevOperationMethodSearchModelAsync();

    /// <param name="searchModel">ElevOperationMethod search model</param>
    /// <returns>ElevOperationMethod list model</returns>
    Task<ElevOperationMethodListModel> PrepareElevOperationMethodListModelAsync(ElevOperationMethodSearchModel searchModel);

    /// <summary>
    /// Prepare ElevOperationMethod model
    /// </summary>
    /// <param name="model">ElevOperationMethod model</param>
    /// <param name="address">ElevOperationMethod</param>
    /// <param name="excludeProperties">exclude properties</param>
    /// <returns>ElevOperationMethod model</returns>
    Task<ElevOperationMethodModel> PrepareElevOperationMethodModelAsync(ElevOperationMethodModel model, elev_operation_method address, bool excludeProperties = false);
}
