using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LinqToDB;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Domain.DTO;
using Nop.Services.Customers;
using Nop.Services.Security;
using Nop.Services.Seo;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// elev_maintenance_contract_value service.
    /// </summary>
    public partial class ElevMaintenanceContractValueService : IElevMaintenanceContractValueService
    {
        #region Fields

        private readonly IRepository<elev_maintenance_contract_value_detail> _elevMaintenanceContractValueDetailRepository;
        private readonly IRepository<elev_maintenance_contract_value> _elevMaintenanceContractValueRepository;
        private readonly IRepository<elev_maintenance_contract> _elevMaintenanceContractRepository;
        private readonly ICustomerService _customerService;

        #endregion

        #region Ctor

        public ElevMaintenanceContractValueService(IRepository<elev_maintenance_contract_value_detail> elevMaintenanceContractValueDetailRepository,
                                                   IRepository<elev_maintenance_contract_value> elevMaintenanceContractValueRepository,
                                                   IRepository<elev_maintenance_contract> elevMaintenanceContractRepository,
                                                   ICustomerService customerService)
        {
            _elevMaintenanceContractValueDetailRepository = elevMaintenanceContractValueDetailRepository;
            _elevMaintenanceContractValueRepository = elevMaintenanceContractValueRepository;
            _elevMaintenanceContractRepository = elevMaintenanceContractRepository;
            _customerService = customerService;
        }

        #endregion

        #region Methods


        /// <summary>
        /// Deletes an elev_maintenance_contract_value
        /// </summary>
        /// <param name="elevMaintenanceContractValue">elevMaintenanceContractValue to delete</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task DeleteElevMaintenanceContractValueAsync(Domain.elev_maintenance_contract_value elevMaintenanceContractValue)
        {
            //delete elevMaintenanceContractValue
            await _elevMaintenanceContractValueRepository.DeleteAsync(elevMaintenanceContractValue);
        }


        /// <summary>
        /// Gets an elev_maintenance_contract_value
        /// </summary>
        /// <param name="elevMaintenanceContractValueId">The elev_maintenance_contract_value identifier</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task<elev_maintenance_contract_value> GetElevMaintenanceContractValueByIdAsync(int elevMaintenanceContractValueId)
        {
            // The result may be null when no row has this id.
            return await _elevMaintenanceContractValueRepository.GetByIdAsync(elevMaintenanceContractValueId);
        }

        /// <summary>
        /// Returns contract values newest first (by id). The default pageSize of
        /// int.MaxValue returns every row in a single page.
        /// </summary>
        public virtual async Task<IPagedList<Domain.elev_maintenance_contract_value>> GetAllElevMaintenanceContractValuesAsync(string searchText = null,
            int pageIndex = 0, int pageSize = int.MaxValue)

        {
            var query = (from c in _elevMaintenanceContractValueRepository.Table
                         select c);

            // A null, empty or whitespace search returns all rows. Otherwise it keeps rows whose
            // name contains the text, as evaluated by the database.
            if (!string.IsNullOrWhiteSpace(searchText))
                query = query.Where(c => c.Name.Contains(searchText));

            // The sort is applied before paging so that page boundaries stay stable between calls.
            return await query.OrderByDescending(c => c.Id).ToPagedListAsync(pageIndex, pageSize);
        }



        /// <summary>
        /// Inserts a elev_maintenance_contract_value
        /// </summary>
        /// <param name="elevMaintenanceContractValue">The elev_maintenance_contract_value</param>

        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task InsertElevMaintenanceContractValueAsync(Domain.elev_maintenance_contract_value elevMaintenanceContractValue)
        {
            // The entity is passed straight to the repository without any validation here.
            await _elevMaintenanceContractValueRepository.InsertAsync(elevMaintenanceContractValue);
        }

        /// <summary>
        /// Updates the elev_maintenance_contract_value
        /// </summary>
        /// <param name="elevMaintenanceContractValue">The elev_maintenance_contract_value</param>

        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task UpdateElevMaintenanceContractValueAsync(Domain.elev_maintenance_contract_value elevMaintenanceContractValue)
        {
            // The whole entity is written back, so any field left unset on the object is saved as
            // it stands.
            await _elevMaintenanceContractValueRepository.UpdateAsync(elevMaintenanceContractValue);
        }

        /// <summary>
        /// Deletes an elev_maintenance_contract_value_detail
        /// </summary>
        /// <param name="elevMaintenanceContractValueDetail">elev_maintenance_contract_value_detail to delete</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task DeleteElevMaintenanceContractValueDetailAsync(Domain.elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail)
        {
           
            //delete elevMaintenanceContractValueDetail
            await _elevMaintenanceContractValueDetailRepository.DeleteAsync(elevMaintenanceContractValueDetail);
        }

        /// <summary>
        /// Gets an elev_maintenance_contract_value_detail
        /// </summary>
        /// <param name="elevMaintenanceContractValueDetailId">The elev_maintenance_contract_value_detail identifier</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task<elev_maintenance_contract_value_detail> GetElevMaintenanceContractValueDetailByIdAsync(int elevMaintenanceContractValueDetailId)
        {
            // The result may be null when no detail row has this id.
            return await _elevMaintenanceContractValueDetailRepository.GetByIdAsync(elevMaintenanceContractValueDetailId);
        }

        /// <summary>
        /// Inserts a elev_maintenance_contract_value_detail
        /// </summary>
        /// <param name="elevMaintenanceContractValueDetail">The elev_maintenance_contract_value_detail</param>

        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task InsertElevMaintenanceContractValueDetailAsync(Domain.elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail)
        {
            // The parent contract value must be set by the caller, because the per-customer (through
            // the contract holding the value) and per-contract queries filter on it.
            await _elevMaintenanceContractValueDetailRepository.InsertAsync(elevMaintenanceContractValueDetail);
        }

        /// <summary>
        /// Updates the elev_maintenance_contract_value_detail
        /// </summary>
        /// <param name="elevMaintenanceContractValueDetail">The elev_maintenance_contract_value_detail</param>

        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task UpdateElevMaintenanceContractValueDetailAsync(Domain.elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail)
        {
            // Changing PaidOff here moves the line into or out of the pending lists.
            await _elevMaintenanceContractValueDetailRepository.UpdateAsync(elevMaintenanceContractValueDetail);
        }

        /// <summary>
        /// Gets the elev_maintenance_contract_value_detail records of an elev_maintenance_contract_value
        /// </summary>
        /// <param name="elevMaintenanceContractValueId">The elev_maintenance_contract_value identifier</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task<IList<Domain.elev_maintenance_contract_value_detail>> GetElevMaintenanceContractValueDetailsByElevMaintenanceContractValueIdAsync(int elevMaintenanceContractValueId)
        {
            // Returns every detail line of the contract value, whatever its payment status. The
            // result is empty when the id is unknown or has no lines.
            var query = from em in _elevMaintenanceContractValueDetailRepository.Table
                        where  em.ElevMaintenanceContractValueId == elevMaintenanceContractValueId
                        select em;

            var list = await query.ToListAsync();

            // ToList makes a second copy of a list that is already materialised.
            return list.ToList();
        }

        /// <summary>
        /// Gets the pending elev_maintenance_contract_value_detail records of a customer
        /// </summary>
        /// <param name="customerId">The customer identifier</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task<IList<Domain.elev_maintenance_contract_value_detail>> GetElevMaintenanceContractValueDetailsByCustomerIdAsync(int customerId)
        {
            // The inner join drops detail lines whose parent contract value row does not exist. It
            // also restricts the result to Pending lines only, so an empty list means nothing is
            // outstanding. The customer is the one of the maintenance contract holding the value.
            var query = from em in _elevMaintenanceContractValueDetailRepository.Table
                        join emc in _elevMaintenanceContractValueRepository.Table on em.ElevMaintenanceContractValueId equals emc.Id
                        join mc in _elevMaintenanceContractRepository.Table on emc.Id equals mc.ElevMaintenanceContractValueId
                        where mc.CustomerId == customerId && !em.PaidOff
                        select em;

            // The query executes here, and an empty list is returned when nothing matches.
            var list = await query.ToListAsync();

            return list;
        }

        /// <summary>
        /// Gets the earliest maintenance payment date of each customer
        /// </summary>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task<IList<Domain.DTO.InformCustomerMaintenancePaymentDueDateDto>> InformCustomerMaintenancePaymentDueDate()
        {
            // Groups every detail line by the customer of its contract, whatever PaidOff says, so paid lines
            // also count toward the minimum. Customers with no detail lines do not appear in the
            // result.
            var query = from em in _elevMaintenanceContractValueDetailRepository.Table
                        join mc in _elevMaintenanceContractRepository.Table on em.ElevMaintenanceContractValueId equals mc.ElevMaintenanceContractValueId
                        group em by mc.CustomerId into g
                        select new
                        {
                            // PaymentDate is the earliest due date in the group. For example,
                            // lines dated the 5th and the 20th give the 5th.
                            CustomerId = g.Key,
                            PaymentDate = g.Min(em=>em.DueDate)
                        };
            // The grouping and Min run in the database; each row then becomes a DTO with its customer.
            var list = new List<Domain.DTO.InformCustomerMaintenancePaymentDueDateDto>();
            foreach (var row in await query.ToListAsync())
                list.Add(new Domain.DTO.InformCustomerMaintenancePaymentDueDateDto { Customer = await _customerService.GetCustomerByIdAsync(row.CustomerId), DueDate = row.PaymentDate });
            return list;
        }

        /// <summary>
        /// Gets the oldest pending elev_maintenance_contract_value_detail of a customer
        /// </summary>
        /// <param name="customerId">The customer identifier</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task<Domain.elev_maintenance_contract_value_detail> GetReadyToPaidMaintenanceContractValueDetailByCustomerIdAsync(int customerId)
        {
            // Only unpaid lines are considered, and they are ordered by the creation order (id) of the
            // parent contract value, not by the line's own due date. When one contract value
            // has several pending lines, the order among them is not fixed. Returns null when the
            // customer has no pending line.
            var query = from em in _elevMaintenanceContractValueDetailRepository.Table
                        join emc in _elevMaintenanceContractValueRepository.Table on em.ElevMaintenanceContractValueId equals emc.Id
                        join mc in _elevMaintenanceContractRepository.Table on emc.Id equals mc.ElevMaintenanceContractValueId
                        where mc.CustomerId == customerId && !em.PaidOff
                        orderby emc.Id
                        select em;

            return await query.FirstOrDefaultAsync();
        }

        #endregion Methods

    }
}
