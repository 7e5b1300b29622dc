/*
 * Declares the asynchronous contract for maintenance contracts and the records attached to them:
 * contract values, value details and conditions. Contracts are reached by id, by number, by
 * customer, by one of their value records, or through a filtered, paged listing. Each attached
 * record type has its own insert, update, delete and get-by-id members. Value records also lead
 * back to their contract through GetElevMaintenanceContractByMaintenanceContractValueIdAsync.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    public interface IElevMaintenanceContractService
    {
        /// <summary>
        /// Produces the number stored on a new contract, which
        /// GetMaintenanceContractByContractNumAsync later uses as a lookup key. A start number that
        /// ends in digits (as the settings give it) starts a running sequence.
        /// </summary>
        Task<string> GenerateMaintenanceContractNumberAsync(string startNumber = null);
        Task InsertElevMaintenanceContractAsync(elev_maintenance_contract elevMaintenanceContract);
        Task UpdateElevMaintenanceContractAsync(elev_maintenance_contract elevMaintenanceContract);
        Task DeleteElevMaintenanceContractAsync(elev_maintenance_contract elevMaintenanceContract);

        /// <summary>
        /// Returns one contract, not a list, so a customer with several candidates gets only the
        /// one the implementation picks.
        /// </summary>
        Task<elev_maintenance_contract> GetLatestMaintenanceContractReadyForSignByCustomerIdAsync(int customerId);

        Task<elev_maintenance_contract> GetElevMaintenanceContractByIdAsync(int elevMaintenanceContractId);

        /// <summary>
        /// The two override flags default to null like any nullable filter. The id filters default
        /// to 0, and pageSize defaults to int.MaxValue, so an unpaged call asks for every match in
        /// one page.
        /// </summary>
        Task<IPagedList<elev_maintenance_contract>> GetAllElevMaintenanceContractsAsync(
                int customerId = 0,
                string contractNum = null,
                int elevatorTypeId = 0,
                DateTime? startRangeUtc = null, DateTime? endRangeUtc = null,
                string searchText = null, int pageIndex = 0,
                int pageSize = int.MaxValue, bool? overrideApprovedByCustomer = null, bool? overrideApprovedByOwner = null);

        Task<elev_maintenance_contract> GetMaintenanceContractByContractNumAsync(string mainContractNum);

        /// <summary>
        /// These members take an elev_maintenance_contract_value despite the parameter name.
        /// IElevMaintenanceContractValueService declares the same four members for the same entity
        /// type.
        /// </summary>
        Task InsertElevMaintenanceContractValueAsync(elev_maintenance_contract_value elevMaintenanceContractValueDetail);
        Task UpdateElevMaintenanceContractValueAsync(elev_maintenance_contract_value elevMaintenanceContractValueDetail);
        Task DeleteElevMaintenanceContractValueAsync(elev_maintenance_contract_value elevMaintenanceContractValueDetail);
        Task<elev_maintenance_contract_value> GetElevMaintenanceContractValueByIdAsync(int elevMaintenanceContractValueDetailId);

        /// <summary>
        /// Goes from a contract value id to the contract that owns it, the reverse of the by-id
        /// lookups above.
        /// </summary>
        Task<elev_maintenance_contract> GetElevMaintenanceContractByMaintenanceContractValueIdAsync(int contractValueId);

        /// <summary>
        /// The same four value-detail members, with matching entity types, also appear on
        /// IElevMaintenanceContractValueService and IElevMaintenanceContractValueDetailService, so
        /// three services accept this entity.
        /// </summary>
        Task InsertElevMaintenanceContractValueDetailAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail);
        Task UpdateElevMaintenanceContractValueDetailAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail);
        Task DeleteElevMaintenanceContractValueDetailAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail);
        Task<elev_maintenance_contract_value_detail> GetElevMaintenanceContractValueDetailByIdAsync(int elevMaintenanceContractValueDetailId);

        /// <summary>
        /// Conditions are listed by contract id and otherwise handled one record at a time. This
        /// interface offers no bulk delete for them, so removing a contract's conditions means
        /// deleting each one returned here.
        /// </summary>
        Task<IList<elev_maintenance_contract_condition>> GetElevMaintenanceContractConditionsByMaintenanceContractIdAsync(int elevMaintenanceContractId);
        Task InsertElevMaintenanceContractConditionsAsync(elev_maintenance_contract_condition elevMaintenanceContractConditions);
        Task UpdateElevMaintenanceContractConditionsAsync(elev_maintenance_contract_condition elevMaintenanceContractConditions);
        Task DeleteElevMaintenanceContractConditionsAsync(elev_maintenance_contract_condition elevMaintenanceContractConditions);
        Task<elev_maintenance_contract_condition> GetElevMaintenanceContractConditionsByIdAsync(int elevMaintenanceContractConditionsId);
    }
}
