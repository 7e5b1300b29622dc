/*
 * Declares the asynchronous contract for maintenance cards and the visits recorded under them.
 * Cards are listed through one filtered, paged query. Visits are tied to their card by the card id
 * that callers pass to the visit lookups. Every member returns a Task, so each call is awaited.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    public interface IElevMaintenanceCardService
    {
        Task InsertElevMaintenanceCardAsync(elev_maintenance_card elevMaintenanceCard);
        Task UpdateElevMaintenanceCardAsync(elev_maintenance_card elevMaintenanceCard);
        Task DeleteElevMaintenanceCardAsync(elev_maintenance_card elevMaintenanceCard);
        Task<elev_maintenance_card> GetElevMaintenanceCardByIdAsync(int elevMaintenanceCardId);

        /// <summary>
        /// Returns one visit, not a list, for the given customer id.
        /// </summary>
        Task<elev_maintenance_card_visits> GetReadyVisitToSignByCustomerIdAsync(int customerId);

        /// <summary>
        /// The nullable bool filters default to null, except maintenanceEnded, which defaults to
        /// false, so a call with no arguments still sends a value for that filter. pageIndex starts
        /// at 0 and pageSize defaults to int.MaxValue, so an unpaged call asks for every matching
        /// card in one page.
        /// </summary>
        Task<IPagedList<elev_maintenance_card>> GetAllElevMaintenanceCardsAsync(int customerId = 0, int installContractId = 0, 
            int maintenanceContractId = 0, bool? freeMaintenance = null, bool? paidMaintenance = null, 
            bool? quickMaintenance = null,
            string elevatorNum = null, bool? maintenanceEnded = false, DateTime? startRangeUtc = null, DateTime? endRangeUtc = null,
            string searchText = null,
            int pageIndex = 0, int pageSize = int.MaxValue);

        Task<IList<elev_maintenance_card_visits>> GetElevMaintenanceCardVisitsByMaintenanceCardIdAsync(int elevMaintenanceCardId);
        /// <summary>
        /// Takes a card id, like the lookup above it, and returns a subset of that card's visits
        /// rather than a single record.
        /// </summary>
        Task<IList<elev_maintenance_card_visits>> GetAllElevMaintenanceCardVisitsNotSignedByCustomerAsync(int elevMaintenanceCardId);
        Task InsertElevMaintenanceCardVisitsAsync(elev_maintenance_card_visits elevMaintenanceCardVisits);
        Task UpdateElevMaintenanceCardVisitsAsync(elev_maintenance_card_visits elevMaintenanceCardVisits);
        Task DeleteElevMaintenanceCardVisitsAsync(elev_maintenance_card_visits elevMaintenanceCardVisits);
        Task<elev_maintenance_card_visits> GetElevMaintenanceCardVisitsByIdAsync(int elevMaintenanceCardVisitsId);
    }
}
