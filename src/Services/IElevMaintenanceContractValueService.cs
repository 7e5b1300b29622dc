/*
 * Declares the asynchronous contract for maintenance contract values and their detail lines, plus
 * customer-facing queries over those details. Details are reached by their own id, through their
 * parent value id, or through a customer id. The Domain.DTO import serves
 * InformCustomerMaintenancePaymentDueDate, the one member that returns DTOs instead of entities.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Domain.DTO;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    public interface IElevMaintenanceContractValueService
    {
        Task InsertElevMaintenanceContractValueAsync(elev_maintenance_contract_value elevMaintenanceContractValue);
        Task UpdateElevMaintenanceContractValueAsync(elev_maintenance_contract_value elevMaintenanceContractValue);
        Task DeleteElevMaintenanceContractValueAsync(elev_maintenance_contract_value elevMaintenanceContractValue);
        Task<elev_maintenance_contract_value> GetElevMaintenanceContractValueByIdAsync(int elevMaintenanceContractValueId);

        /// <summary>
        /// Offers only a text search and paging. pageSize defaults to int.MaxValue, so an unpaged
        /// call asks for every match in one page.
        /// </summary>
        Task<IPagedList<elev_maintenance_contract_value>> GetAllElevMaintenanceContractValuesAsync(
            string searchText = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue);


        Task InsertElevMaintenanceContractValueDetailAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail);
        Task UpdateElevMaintenanceContractValueDetailAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail);
        Task DeleteElevMaintenanceContractValueDetailAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail);
        Task<elev_maintenance_contract_value_detail> GetElevMaintenanceContractValueDetailByIdAsync(int elevMaintenanceContractValueDetailId);

        Task<IList<elev_maintenance_contract_value_detail>> GetElevMaintenanceContractValueDetailsByElevMaintenanceContractValueIdAsync(int elevMaintenanceContractValueId);

        /// <summary>
        /// Takes no arguments, so what it selects is decided entirely inside the implementation.
        /// Unlike the other members its name lacks the Async suffix, yet it still returns a Task
        /// and must be awaited.
        /// </summary>
        Task<IList<InformCustomerMaintenancePaymentDueDateDto>> InformCustomerMaintenancePaymentDueDate();
        Task<IList<elev_maintenance_contract_value_detail>> GetElevMaintenanceContractValueDetailsByCustomerIdAsync(int customerId);

        /// <summary>
        /// Returns one detail for the customer, whereas
        /// GetElevMaintenanceContractValueDetailsByCustomerIdAsync returns the whole list.
        /// </summary>
        Task<elev_maintenance_contract_value_detail> GetReadyToPaidMaintenanceContractValueDetailByCustomerIdAsync(int customerId);
    }
}
