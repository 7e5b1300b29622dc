using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LinqToDB;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Domain.DTO;
using Nop.Core.Domain.Customers;
using Nop.Services.Customers;
using Nop.Services.Common;
using Nop.Web.Framework.Menu;
using Nop.Core;

namespace Nop.Plugin.FenriNia.Eevator.Services;

/// <summary>
/// Represents the elev_art_contract_value service implementation
/// </summary>
public partial class ElevArtContractValueService : IElevArtContractValueService
{
    #region Fields

    private readonly ICustomerService _customerService;
    private readonly IRepository<elev_art_contract_value_detail> _elevArtContractValueDetailRepository;
    private readonly IRepository<elev_art_contract_value> _elevArtContractValueRepository;
    private readonly IRepository<elev_contract> _elevContractRepository;

    #endregion

    #region Ctor

    public ElevArtContractValueService(ICustomerService customerService,
                                       IRepository<elev_art_contract_value_detail> elevArtContractValueDetailRepository,
                                       IRepository<elev_art_contract_value> elevArtContractValueRepository,
                                       IRepository<elev_contract> elevContractRepository)
    {
        _customerService = customerService;
        _elevArtContractValueDetailRepository = elevArtContractValueDetailRepository;
        _elevArtContractValueRepository = elevArtContractValueRepository;
        _elevContractRepository = elevContractRepository;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Inserts a elev_art_contract_value
    /// </summary>
    /// <param name="elevArtContractValue">elev_art_contract_value</param>
    public virtual async Task InsertElevArtContractValueAsync(elev_art_contract_value elevArtContractValue)
    {
        await _elevArtContractValueRepository.InsertAsync(elevArtContractValue);
    }

    /// <summary>
    /// Updates the elev_art_contract_value
    /// </summary>
    /// <param name="elevArtContractValue">elev_art_contract_value</param>
    public virtual async Task UpdateElevArtContractValueAsync(elev_art_contract_value elevArtContractValue)
    {
        await _elevArtContractValueRepository.UpdateAsync(elevArtContractValue);
    }

    /// <summary>
    /// Deletes a elev_art_contract_value
    /// </summary>
    /// <param name="elevArtContractValue">elev_art_contract_value</param>
    public virtual async Task DeleteElevArtContractValueAsync(elev_art_contract_value elevArtContractValue)
    {
        await _elevArtContractValueRepository.DeleteAsync(elevArtContractValue);
    }

    /// <summary>
    /// Gets a elev_art_contract_value
    /// </summary>
    /// <param name="elevArtContractValueId">elev_art_contract_value identifier</param>
    /// <returns>elev_art_contract_value</returns>
    public virtual async Task<elev_art_contract_value> GetElevArtContractValueByIdAsync(int elevArtContractValueId)
    {
        return await _elevArtContractValueRepository.GetByIdAsync(elevArtContractValueId);
    }

    /// <summary>
    /// Gets all elev_art_contract_values
    /// </summary>
    /// <returns>elev_art_contract_values</returns>
    public virtual async Task<IPagedList<elev_art_contract_value>> GetAllElevArtContractValuesAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
    {
        // The filter and sort run inside the database query, so paging applies to the filtered,
        // ordered rows; with the default page size of int.MaxValue every match comes back as a
        // single page.
        return await _elevArtContractValueRepository.GetAllPagedAsync(query =>
        {
            // A null search text returns every row; an empty or all-blank text goes through
            // Contains, which matches every name.
            if (searchText != null)
            {
                // Trimming happens once per call, so " AB " and "AB" match the same names.
                searchText = searchText.Trim();
                query = query.Where(e => e.Name.Contains(searchText));
            }

            // Ordering by Id gives stable page boundaries; without an order, rows could repeat or
            // go missing across pages.
            query = query.OrderBy(e => e.Id);

            return query;
        }, pageIndex, pageSize);
    }

    #endregion

    #region Detail

    /// <summary>
    /// Gets the unpaid instalments that fall due by tomorrow, with the customer, number and store
    /// of the contract that holds their contract value
    /// </summary>
    public virtual async Task<IList<InformCustomerPaymentDueDateDto>> InformCustomerPaymentDueDate()
    {
        var dueBy = DateTime.UtcNow.AddDays(1);
        var rows = await (from aced in _elevArtContractValueDetailRepository.Table
                          join contract in _elevContractRepository.Table on aced.ElevArtContractValueId equals contract.ElevArtContractValueId
                          where !aced.PaidOff && aced.DueDate <= dueBy && !contract.Deleted
                          select new { Detail = aced, contract.CustomerId, contract.ContractNum, contract.StoreId }).ToListAsync();

        var result = new List<InformCustomerPaymentDueDateDto>();
        foreach (var row in rows)
            result.Add(new InformCustomerPaymentDueDateDto
            {
                Customer = await _customerService.GetCustomerByIdAsync(row.CustomerId),
                ContractValueDetail = row.Detail,
                DueDate = row.Detail.DueDate,
                Instalment = row.Detail.Payment ?? 0,
                ContractNum = row.ContractNum,
                StoreId = row.StoreId
            });

        return result;
    }
    public virtual async Task<IList<elev_art_contract_value_detail>> GetElevArtContractValueDetailsByCustomerIdAsync(int customerId)
    {
        // Only instalments that are unpaid (PaidOff false) and active (their contract not deleted)
        // are returned, for contract values of the given customer's contracts. A customer with no
        // such rows gets an empty list.
        var query = from ace in _elevArtContractValueRepository.Table
                    join contract in _elevContractRepository.Table on ace.Id equals contract.ElevArtContractValueId
                    join aced in _elevArtContractValueDetailRepository.Table on ace.Id equals aced.ElevArtContractValueId
                    where contract.CustomerId == customerId && !aced.PaidOff && !contract.Deleted
                    select aced;


        var mailGroups = await query.ToListAsync();
        // ToListAsync already gives a list; this copies it into a fresh list for the IList return
        // type.
        return mailGroups.ToList();
    }

    public virtual async Task InsertElevArtContractValueDetailAsync(elev_art_contract_value_detail elevArtContractValueDetail)
    {
        await _elevArtContractValueDetailRepository.InsertAsync(elevArtContractValueDetail);
    }

    public virtual async Task UpdateElevArtContractValueDetailAsync(elev_art_contract_value_detail elevArtContractValueDetail)
    {
        await _elevArtContractValueDetailRepository.UpdateAsync(elevArtContractValueDetail);
    }

    public virtual async Task DeleteElevArtContractValueDetailAsync(elev_art_contract_value_detail elevArtContractValueDetail)
    {
        await _elevArtContractValueDetailRepository.DeleteAsync(elevArtContractValueDetail);
    }

    public virtual async Task<elev_art_contract_value_detail> GetElevArtContractValueDetailByIdAsync(int elevArtContractValueDetailId)
    {
        // Returns null when no row has this id, the same as the repository lookup.
        var query = from aced in _elevArtContractValueDetailRepository.Table
                    where aced.Id == elevArtContractValueDetailId
                    select aced;

        var elevArtContractValueDetail = await query.FirstOrDefaultAsync();

        return elevArtContractValueDetail;
    }

    public virtual async Task<IList<elev_art_contract_value_detail>> GetElevArtContractValueDetailsByElevArtContractValueIdAsync(int elevArtContractValueId)
    {
        var query = from aced in _elevArtContractValueDetailRepository.Table
                    where aced.ElevArtContractValueId == elevArtContractValueId
                    select aced;

        // No order is applied, so callers cannot rely on any instalment sequence.
        return await query.ToListAsync();
    }

    /// <summary>
    /// Get the elev_art_contract_value_detail that is ready to be paid by customer, show it on home notice
    /// </summary>
    /// <returns></returns>
    public virtual async Task<elev_art_contract_value_detail> GetReadyToPaidContractValueDetailByCustomerIdAsync(int customerId)
    {
        // Compared with the list of unpaid instalments above, this also requires a payment value
        // above zero, so unpaid rows with zero value never show as ready to pay.
        var query = from ace in _elevArtContractValueRepository.Table
                    join contract in _elevContractRepository.Table on ace.Id equals contract.ElevArtContractValueId
                    join aced in _elevArtContractValueDetailRepository.Table on ace.Id equals aced.ElevArtContractValueId
                    where contract.CustomerId == customerId && !aced.PaidOff && aced.Payment > 0 && !contract.Deleted
                    select aced;


        // No ordering is applied, so when several instalments qualify, which one comes back is up
        // to the database; null when none qualify.
        var data = await query.FirstOrDefaultAsync();

        return data;
    }
    #endregion
}
