using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;

namespace Nop.Plugin.FenriNia.Eevator.Factories;
/// <summary>
/// Contract for maintenance card admin screens, including the visits recorded on a card. Visit
/// lists take the owning elev_maintenance_card so only that card's visits are listed. Preparing a
/// visit model takes both the card and the visit, so a new visit can be bound to its parent card
/// before the visit itself exists.
/// </summary>
public interface IElevMaintenanceCardModelFactory
{
    /// <summary>
    /// Prepare ElevMaintenanceCard search model
    /// </summary>
    /// <param name="searchModel">ElevMaintenanceCard search model</param>
    /// <returns>ElevMaintenanceCard search model</returns>
    Task<ElevMaintenanceCardSearchModel> PrepareElevMaintenanceCardSearchModelAsync(ElevMaintenanceCardSearchModel searchModel);

    /// <param name="searchModel">ElevMaintenanceCard search model</param>
    /// <returns>ElevMaintenanceCard list model</returns>
    Task<ElevMaintenanceCardListModel> PrepareElevMaintenanceCardListModelAsync(ElevMaintenanceCardSearchModel searchModel);

    /// <summary>
    /// Prepare ElevMaintenanceCard model
    /// </summary>
    /// <param name="model">ElevMaintenanceCard model</param>
    /// <param name="elevMaintenanceCard">ElevMaintenanceCard</param>
    /// <param name="excludeProperties">exclude properties</param>
    /// <returns>ElevMaintenanceCard model</returns>
    Task<ElevMaintenanceCardModel> PrepareElevMaintenanceCardModelAsync(ElevMaintenanceCardModel model, elev_maintenance_card elevMaintenanceCard, bool excludeProperties = false);

    /// <summary>
    /// Prepare ElevMaintenanceCard visits list model
    /// </summary>
    /// <param name="searchModel">ElevMaintenanceCard visits search model</param>
    /// <param name="elevMaintenanceCard">ElevMaintenanceCard</param>
    /// <returns>ElevMaintenanceCard visits list model</returns>
    Task<ElevMaintenanceCardVisitsListModel> PrepareElevMaintenanceCardVisitsListModelAsync(ElevMaintenanceCardVisitsSearchModel searchModel, elev_maintenance_card elevMaintenanceCard);

    /// <summary>
    /// Prepare ElevMaintenanceCard visits model
    /// </summary>
    /// <param name="model">ElevMaintenanceCard visits model</param>
    /// <returns>ElevMaintenanceCard visits model</returns>
    Task<ElevMaintenanceCardVisitsModel> PrepareElevMaintenanceCardVisitsModelAsync(ElevMaintenanceCardVisitsModel model, elev_maintenance_card elevMaintenanceCard, elev_maintenance_card_visits elevMaintenanceCardVisits, bool excludeProperties = false);

    /// <summary>
    /// Prepare ElevMaintenanceCard visits model for a visit and the identifier of its card (null for the visit's own card)
    /// </summary>
    Task<ElevMaintenanceCardVisitsModel> PrepareElevMaintenanceCardVisitsModelAsync(ElevMaintenanceCardVisitsModel model, elev_maintenance_card_visits elevMaintenanceCardVisits, int? elevMaintenanceCardId, bool excludeProperties = false);

    /// <summary>
    /// Map a new ElevMaintenanceCard from its model
    /// </summary>
    Task<elev_maintenance_card> MapMaintenanceCardAsync(ElevMaintenanceCardModel model);

    /// <summary>
    /// Map the model's values onto an ElevMaintenanceCard
    /// </summary>
    Task<elev_maintenance_card> MapMaintenanceCardAsync(elev_maintenance_card elevMaintenanceCard, ElevMaintenanceCardModel model);
}
