/*
 * Keeps operation method records through a single injected repository. Insert, update, delete and
 * lookup by Id pass the entity or Id straight to it. The only logic of its own is the listing,
 * which builds the query and hands paging to the repository.
 */
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services;

/// <summary>
/// elev_operation_method service
/// </summary>
public partial class ElevOperationMethodService : IElevOperationMethodService
{
    #region Fields

    /// <summary>
    /// The repository is the service's only state and every method goes through it.
    /// </summary>
    private readonly IRepository<elev_operation_method> _elevOperationMethodRepository;

    #endregion

    #region Ctor

    public ElevOperationMethodService(IRepository<elev_operation_method> elevOperationMethodRepository)
    {
        _elevOperationMethodRepository = elevOperationMethodRepository;
    }

    #endregion

    public virtual async Task DeleteElevOperationMethodAsync(elev_operation_method elevOperationMethod)
    {
        await _elevOperationMethodRepository.DeleteAsync(elevOperationMethod);
    }

    /// <summary>
    /// Null or empty text returns every method; otherwise only methods whose name contains the
    /// text, newest first, one page of them.
    /// </summary>
    public virtual async Task<IPagedList<elev_operation_method>> GetAllElevOperationMethodsAsync(
        string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
    {
        // Both branches sort by descending Id, so paging stays in a fixed order. An empty string
        // is treated like null and matches everything. With the default pageSize of int.MaxValue,
        // page 0 holds every match.
        return await _elevOperationMethodRepository.GetAllPagedAsync(query =>
            string.IsNullOrEmpty(searchText) ? query.OrderByDescending(e => e.Id)
                : query.Where(e => e.Name.Contains(searchText)).OrderByDescending(e => e.Id), pageIndex, pageSize);
    }

    public virtual async Task<elev_operation_method> GetElevOperationMethodByIdAsync(int elevOperationMethodId)
    {
        return await _elevOperationMethodRepository.GetByIdAsync(elevOperationMethodId);
    }

    public virtual async Task InsertElevOperationMethodAsync(elev_operation_method elevOperationMethod)
    {
        await _elevOperationMethodRepository.InsertAsync(elevOperationMethod);
    }

    public virtual async Task UpdateElevOperationMethodAsync(elev_operation_method elevOperationMethod)
    {
        await _elevOperationMethodRepository.UpdateAsync(elevOperationMethod);
    }
}
