/*
 * Declares the asynchronous contract for the detail lines of a maintenance contract value. It
 * covers single-record edits, a bulk delete by parent, and lookups by id, by parent value id, over
 * all records, or through a filtered, paged listing. Details are tied to their parent by the value
 * id that the bulk delete and the by-parent lookup both take.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    public interface IElevMaintenanceContractValueDetailService
    {
        /// <summary>
        /// overridePaidOrNot defaults to null, the id filters to 0 and the dates and text to null.
        /// pageSize defaults to int.MaxValue, so an unpaged call asks for every match in one page.
        /// </summary>
        Task<IPagedList<elev_maintenance_contract_value_detail>> GetAllElevMaintenanceContractValueDetailAsync(
            DateTime? createdFromUtc = null,
            DateTime? createdToUtc = null,
            int customerId = 0, int storeId = 0,
            string searchText = null, int searchCorporationId = 0,
            int pageIndex = 0, int pageSize = int.MaxValue, bool? overridePaidOrNot = null);
        Task DeleteElevMaintenanceContractValueDetailAsync(elev_maintenance_contract_value_detail aWorkDetail);
        /// <summary>
        /// Takes a parent value id rather than a detail, so a single call addresses all details
        /// under that value.
        /// </summary>
        Task DeleteElevMaintenanceContractValueDetailsAsync(int elevMaintenanceContractValue);
        Task<elev_maintenance_contract_value_detail> GetElevMaintenanceContractValueDetailByIdAsync(int elevMaintenanceContractValueDetailId);
        Task<IList<elev_maintenance_contract_value_detail>> GetElevMaintenanceContractValueDetailsByElevMaintenanceContractValueIdAsync(int elevMaintenanceContractValueId);
        /// <summary>
        /// Takes no filter or paging arguments.
        /// </summary>
        Task<IList<elev_maintenance_contract_value_detail>> GetElevMaintenanceContractValueDetailsAsync();
        Task InsertElevMaintenanceContractValueDetailAsync(elev_maintenance_contract_value_detail aWorkDetail);
        Task UpdateElevMaintenanceContractValueDetailAsync(elev_maintenance_contract_value_detail aWorkDetail);
    }
}
