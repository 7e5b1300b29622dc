using System.Linq;
using System.Threading.Tasks;
using LinqToDB;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services;

/// <summary>
/// Represents the elev_resume_reason service implementation
/// </summary>
public partial class ElevResumeReasonService : IElevResumeReasonService
{
    #region Fields

    private readonly IRepository<elev_resume_reason> _elevResumeReasonRepository;

    #endregion

    #region Ctor

    public ElevResumeReasonService(IRepository<elev_resume_reason> elevResumeReasonRepository)
    {
        _elevResumeReasonRepository = elevResumeReasonRepository;
    }

    #endregion

    #region Methods    

    /// <summary>
    /// Deletes a elev_resume_reason
    /// </summary>
    /// <param name="elevResumeReason">The elev_resume_reason</param>
    public virtual async Task DeleteElevResumeReasonAsync(elev_resume_reason elevResumeReason)
    {
        await _elevResumeReasonRepository.DeleteAsync(elevResumeReason);
    }

    /// <summary>
    /// Gets all elev_resume_reason
    /// </summary>
    /// <param name="pageIndex">Page index</param>
    /// <param name="pageSize">Page size</param>
    /// <returns>List of elev_resume_reason</returns>
    public virtual async Task<IPagedList<elev_resume_reason>> GetAllElevResumeReasonsAsync(
        string searchText = null,
        int pageIndex = 0, 
        int pageSize = int.MaxValue)
    {
        // The filter is built on the repository query and paged by the repository, so searching
        // and the ordering both run before paging; with the default page
        // size of int.MaxValue every match comes back in one page.
        return await _elevResumeReasonRepository.GetAllPagedAsync(query =>
        {
            // A null, empty or whitespace-only search text applies no name filter, so every reason
            // is listed.
            if (!string.IsNullOrWhiteSpace(searchText))
                query = query.Where(c => c.Name.Contains(searchText));

            // Ordering by name keeps page boundaries stable, so the same page index returns the
            // same rows between calls.
            query = query.OrderBy(c => c.Name);

            return query;
        }, pageIndex, pageSize);
    }

    /// <summary>
    /// Gets a elev_resume_reason 
    /// </summary>
    /// <param name="elevResumeReasonId">The elev_resume_reason identifier</param>
    /// <returns>elev_resume_reason</returns>
    public virtual async Task<elev_resume_reason> GetElevResumeReasonByIdAsync(int elevResumeReasonId)
    {
        return await _elevResumeReasonRepository.GetByIdAsync(elevResumeReasonId);
    }

    /// <summary>
    /// Inserts a elev_resume_reason
    /// </summary>
    /// <param name="elevResumeReason">The elev_resume_reason</param>
    public virtual async Task InsertElevResumeReasonAsync(elev_resume_reason elevResumeReason)
    {
        await _elevResumeReasonRepository.InsertAsync(elevResumeReason);
    }

    /// <summary>
    /// Updates the elev_resume_reason
    /// </summary>
    /// <param name="elevResumeReason">The elev_resume_reason</param>
    public virtual async Task UpdateElevResumeReasonAsync(elev_resume_reason elevResumeReason)
    {
        await _elevResumeReasonRepository.UpdateAsync(elevResumeReason);
    }    
    #endregion
}
