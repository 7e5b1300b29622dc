using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
namespace Nop.Plugin.FenriNia.Eevator.Factories;
/// <summary>
/// Contract for machine room site admin screens. It prepares the search form, the grid data and the
/// create or edit form. The edit method takes an elev_machine_room_site under the parameter name
/// address.
/// </summary>
public interface IElevMachineRoomSiteModelFactory
{
    /// <summary>
    /// Prepare ElevMachineRoomSite search model
    /// </summary>
    /// <param name="searchModel">ElevMachineRoomSite search model</param>
    /// <returns>ElevMachineRoomSite search model</returns>
    Task<ElevMachineRoomSiteSearchModel> PrepareElevMachineRoomSiteSearchModelAsync(ElevMachineRoomSiteSearchModel searchModel);

    /// <param name="searchModel">ElevMachineRoomSite search model</param>
    /// <returns>ElevMachineRoomSite list model</returns>
    Task<ElevMachineRoomSiteListModel> PrepareElevMachineRoomSiteListModelAsync(ElevMachineRoomSiteSearchModel searchModel);

    /// <summary>
    /// Prepare ElevMachineRoomSite model
    /// </summary>
    /// <param name="model">ElevMachineRoomSite model</param>
    /// <param name="address">ElevMachineRoomSite</param>
    /// <param name="excludeProperties">exclude properties</param>
    /// <returns>ElevMachineRoomSite model</returns>
    Task<ElevMachineRoomSiteModel> PrepareElevMachineRoomSiteModelAsync(ElevMachineRoomSiteModel model, elev_machine_room_site address, bool excludeProperties = false);
}
