using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;

namespace Nop.Plugin.FenriNia.Eevator.Factories;
/// <summary>
/// Contract for elevator admin screens. It prepares a search form, a grid and an edit form, and
/// also the AddProduct search model shared by other factories. It has no AddProduct list method, so
/// that list has to come from another factory, such as the material request one.
/// </summary>
public interface IElevGenElevatorModelFactory
{
    /// <summary>
    /// Prepare ElevGenElevator search model
    /// </summary>
    /// <param name="searchModel">ElevGenElevator search model</param>
    /// <returns>ElevGenElevator search model</returns>
    Task<ElevGenElevatorSearchModel> PrepareElevGenElevatorSearchModelAsync(ElevGenElevatorSearchModel searchModel);

    /// <summary>
    /// Prepare AddProduct search model
    /// </summary>
    /// <param name="searchModel">AddProduct search model</param>
    /// <returns>AddProduct search model</returns>
    Task<AddProductSearchModel> PrepareAddProductSearchModelAsync(AddProductSearchModel searchModel);

    /// <param name="searchModel">ElevGenElevator search model</param>
    /// <returns>ElevGenElevator list model</returns>
    Task<ElevGenElevatorListModel> PrepareElevGenElevatorListModelAsync(ElevGenElevatorSearchModel searchModel);

    /// <summary>
    /// Prepare ElevGenElevator model
    /// </summary>
    /// <param name="model">ElevGenElevator model</param>
    /// <param name="elevGenElevator">ElevGenElevator</param>
    /// <param name="excludeProperties">exclude properties</param>
    /// <returns>ElevGenElevator model</returns>
    Task<ElevGenElevatorModel> PrepareElevGenElevatorModelAsync(ElevGenElevatorModel model, elev_gen_elevator elevGenElevator, bool excludeProperties = false);
}
