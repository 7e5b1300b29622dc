using System.Data;
using LinqToDB;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services;

/// <summary>
/// Represents the elev dismissal notice detail service
/// </summary>
public partial class ElevDismissalNoticeDetailService : IElevDismissalNoticeDetailService
{
    #region Fields

    private readonly IRepository<elev_dismissal_notice_detail> _repositoryElevDismissalNoticeDetail;

    #endregion

    #region Ctor

    public ElevDismissalNoticeDetailService(IRepository<elev_dismissal_notice_detail> repositoryElevDismissalNoticeDetail)
    {
        _repositoryElevDismissalNoticeDetail = repositoryElevDismissalNoticeDetail;
    }

    #endregion

    #region ELEV_DISMISSAL_NOTICE_ DETAIL

    /// <summary>
    /// Deletes an elev_dismissal_notice_detail
    /// </summary>
    /// <param name="elevDismissalNoticeDetail">The elev dismissal notice detail</param>
    /// <returns>A task that represents the asynchronous operation</returns>
    public virtual async Task DeleteElevDismissalNoticeDetailAsync(elev_dismissal_notice_detail elevDismissalNoticeDetail)
    {
        // A null detail makes this a no-op instead of reaching the repository.
        if (elevDismissalNoticeDetail != null)
        {
            //remove elev dismissal notice detail
            await _repositoryElevDismissalNoticeDetail.DeleteAsync(elevDismissalNoticeDetail);
        }
    }

    /// <summary>
    /// Deletes elev dismissal notice details by elev dismissal notice identifier
    /// </summary>
    /// <param name="elevDismissalNotice">The elev dismissal notice identifier</param>
    /// <returns>A task that represents the asynchronous operation</returns>
    public virtual async Task DeleteElevDismissalNoticeDetailsAsync(int elevDismissalNotice)
    {
        // Loads every detail row for the notice so they can be removed in one repository call. The
        // notice itself is not touched here.
        var elevDismissalNoticeDetails = await GetElevDismissalNoticeDetailsByElevDismissalNoticeIdAsync(elevDismissalNotice);

        //remove elev dismissal notice details
        await _repositoryElevDismissalNoticeDetail.DeleteAsync(elevDismissalNoticeDetails);
    }

    /// <summary>
    /// Gets an elev_dismissal_notice_detail
    /// </summary>
    /// <param name="elevDismissalNoticeDetailId">The elev dismissal notice detail identifier</param>
    /// <returns>The elev_dismissal_notice_detail</returns>
    public virtual async Task<elev_dismissal_notice_detail> GetElevDismissalNoticeDetailByIdAsync(int elevDismissalNoticeDetailId)
    {
        // Returning a default cache key means the row is read straight from the database rather
        // than from the static cache.
        return await _repositoryElevDismissalNoticeDetail.GetByIdAsync(elevDismissalNoticeDetailId, cache => default);
    }

    /// <summary>
    /// Gets all elev dismissal notice details
    /// </summary>
    /// <returns>All elev dismissal notice details</returns>
    public virtual async Task<IList<elev_dismissal_notice_detail>> GetElevDismissalNoticeDetailsAsync()
    {
        // The whole table is loaded with no paging or filter, and nothing is cached.
        return await _repositoryElevDismissalNoticeDetail.GetAllAsync(async query =>
        {
            // Ordering by id gives a stable list in insertion order of the keys.
            return query.OrderBy(elevDismissalNoticeDetail => elevDismissalNoticeDetail.Id);
        }, cache => default);
    }

    /// <summary>
    /// Gets elev dismissal notice details by elev dismissal notice identifier
    /// </summary>
    /// <param name="elevDismissalNoticeId">The elev dismissal notice identifier</param>
    /// <returns>Elev dismissal notice details</returns>
    public virtual async Task<IList<elev_dismissal_notice_detail>> GetElevDismissalNoticeDetailsByElevDismissalNoticeIdAsync(int elevDismissalNoticeId)
    {
        // This query matches only on the notice id and adds no ordering, so rows come back in
        // whatever order the database returns them.
        var query = from elevDismissalNoticeDetail in _repositoryElevDismissalNoticeDetail.Table
                    where elevDismissalNoticeDetail.ElevDismissalNoticeId == elevDismissalNoticeId
                    select elevDismissalNoticeDetail;

        // Returns an empty list, not null, when the notice has no details.
        return await query.ToListAsync();
    }

    /// <summary>
    /// Inserts elev dismissal notice detail
    /// </summary>
    /// <param name="elevDismissalNoticeDetail">Elev dismissal notice detail</param>
    /// <returns>A task that represents the asynchronous operation</returns>
    public virtual async Task InsertElevDismissalNoticeDetailAsync(elev_dismissal_notice_detail elevDismissalNoticeDetail)
    {
        // The detail is written as given. Its notice id is not checked against an existing notice
        // here.
        await _repositoryElevDismissalNoticeDetail.InsertAsync(elevDismissalNoticeDetail);
    }

    /// <summary>
    /// Updates elev dismissal notice detail
    /// </summary>
    /// <param name="elevDismissalNoticeDetail">Elev dismissal notice detail</param>
    /// <returns>A task that represents the asynchronous operation</returns>
    public virtual async Task UpdateElevDismissalNoticeDetailAsync(elev_dismissal_notice_detail elevDismissalNoticeDetail)
    {
        // The whole entity is written back, so every column takes the values it holds now.
        await _repositoryElevDismissalNoticeDetail.UpdateAsync(elevDismissalNoticeDetail);
    }
    #endregion
}
