using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;

namespace Nop.Plugin.FenriNia.Eevator.Factories;
/// <summary>
/// Contract for manufacturer admin screens. It prepares the search form, the grid data and the
/// create or edit form. The edit method takes an elev_manufacture_of under the parameter name
/// address.
/// </summary>
public interface IElevManufactureOfModelFactory
{
    /// <summary>
    /// Prepare ElevManufactureOf search model
    /// </summary>
    /// <param name="searchModel">ElevManufactureOf search model</param>
    /// <returns>ElevManufactureOf search model</returns>
    Task<ElevManufactureOfSearchModel> PrepareElevManufactureOfSearchModelAsync(ElevManufactureOfSearchModel searchModel);

    /// <param name="searchModel">ElevManufactureOf search model</param>
    /// <returns>ElevManufactureOf list model</returns>
    Task<ElevManufactureOfListModel> PrepareElevManufactureOfListModelAsync(ElevManufactureOfSearchModel searchModel);

    /// <summary>
    /// Prepare ElevManufactureOf model
    /// </summary>
    /// <param name="model">ElevManufactureOf model</param>
    /// <param name="address">ElevManufactureOf</param>
    /// <param name="excludeProperties">exclude properties</param>
    /// <returns>ElevManufactureOf model</returns>
    Task<ElevManufactureOfModel> PrepareElevManufactureOfModelAsync(ElevManufactureOfModel model, elev_manufacture_of address, bool excludeProperties = false);
}
