using System.Linq;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Services;

namespace Nop.Plugin.FenriNia.Eevator.Services;

/// <summary>
/// Represents the elev dismissal notice service
/// </summary>
public partial class ElevDismissalNoticeService : IElevDismissalNoticeService
{
    #region Fields

    private readonly IElevDismissalNoticeDetailService _elevDismissalNoticeDetailService;
    private readonly IRepository<elev_dismissal_notice> _repositoryElevDismissalNotice;
    private readonly IRepository<elev_dismissal_notice_detail> _repositoryElevDismissalNoticeDetail;

    #endregion

    #region Ctor

    public ElevDismissalNoticeService(IElevDismissalNoticeDetailService elevDismissalNoticeDetailService,
                                      IRepository<elev_dismissal_notice> repositoryElevDismissalNotice,
                                      IRepository<elev_dismissal_notice_detail> repositoryElevDismissalNoticeDetail)
    {
        _elevDismissalNoticeDetailService = elevDismissalNoticeDetailService;
        _repositoryElevDismissalNotice = repositoryElevDismissalNotice;
        _repositoryElevDismissalNoticeDetail = repositoryElevDismissalNoticeDetail;
    }

    #endregion

    #region ELEV_DISMISSAL_NOTICE

    /// <summary>
    /// Deletes an elev_dismissal_notice
    /// </summary>
    /// <param name="elevDismissalNotice">The elev dismissal notice</param>
    /// <returns>A task that represents the asynchronous operation</returns>
    public virtual async Task DeleteElevDismissalNoticeAsync(elev_dismissal_notice elevDismissalNotice)
    {
        //delete elev dismissal notice details
        await _elevDismissalNoticeDetailService.DeleteElevDismissalNoticeDetailsAsync(elevDismissalNotice.Id);

        // The details are removed before the notice so that no detail row is left pointing at a
        // notice that no longer exists.
        await _repositoryElevDismissalNotice.DeleteAsync(elevDismissalNotice);
    }

    /// <summary>
    /// Gets all elev dismissal notices asynchronously
    /// </summary>
    /// <param name="corporationId">Filter by corporation</param>
    /// <param name="fromMaintenanceDepartment">Filter by maintenance department origin; null to load all items</param>
    /// <param name="createdFromUtc">Filter items by notice date; null to load all items</param>
    /// <param name="createdToUtc">Filter items by notice date; null to load all items</param>
    /// <param name="searchText">Filter by title or notice number text</param>
    /// <param name="pageIndex">Page index</param>
    /// <param name="pageSize">Page size</param>
    /// <returns>Elev dismissal notices</returns>
    public virtual async Task<IPagedList<elev_dismissal_notice>> GetAllElevDismissalNoticesAsync(int corporationId = 0,
        bool? fromMaintenanceDepartment = null, DateTime? createdFromUtc = null,
        DateTime? createdToUtc = null, string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
    {
        //Begin create the connection query
        var query = _repositoryElevDismissalNotice.Table;

        //Filter elev dismissal notice by corporation
        if (corporationId > 0)
            query = query.Where(elevDismissalNotice => elevDismissalNotice.CorporationId == corporationId);

        //Filter elev dismissal notice by notice date
        if (createdFromUtc.HasValue)
            query = query.Where(elevDismissalNotice => elevDismissalNotice.NoticeDate >= createdFromUtc.Value);

        // Both date bounds are inclusive. A bound of 2024-05-10 00:00 as createdToUtc keeps a
        // notice dated 00:00 that day but drops one dated 09:30. Callers wanting a whole
        // day must pass the end of that day or the start of the next.
        if (createdToUtc.HasValue)
            query = query.Where(elevDismissalNotice => elevDismissalNotice.NoticeDate <= createdToUtc.Value);

        //Filter elev dismissal notice by maintenance department
        if (fromMaintenanceDepartment.HasValue)
            query = query.Where(elevDismissalNotice => elevDismissalNotice.FromMaintenanceDeparment == fromMaintenanceDepartment);

        // Null, empty or whitespace-only text applies no text filter, so all notices that pass
        // the other filters are returned.
        if (!string.IsNullOrWhiteSpace(searchText))
        {
            // A notice matches when its title or its number contains the text.
            // LinqToDB turns Contains into a SQL LIKE, so case sensitivity follows the database
            // collation.
            query = from c in query
                    where
                        c.Title.Contains(searchText)
                        ||
                        c.DismissalNoticeNum.Contains(searchText)
                    select c;
        }

        //Order date
        query = query.OrderByDescending(elevDismissalNotice => elevDismissalNotice.NoticeDate);

        // pageIndex is zero-based. The int.MaxValue default page size returns every match as one
        // page, for example 35 matches with pageSize 10 and pageIndex 3 gives the last 5.
        return await query.ToPagedListAsync(pageIndex, pageSize);
    }

    /// <summary>
    /// Gets an elev dismissal notice
    /// </summary>
    /// <param name="elevDismissalNoticeId">The elev dismissal notice identifier</param>
    /// <returns>The elev_dismissal_notice</returns>
    public virtual async Task<elev_dismissal_notice> GetElevDismissalNoticeByIdAsync(int elevDismissalNoticeId)
    {
        // With a default cache key the lookup skips caching and always hits the database.
        return await _repositoryElevDismissalNotice.GetByIdAsync(elevDismissalNoticeId, cache => default);
    }

    /// <summary>
    /// Inserts an elev_dismissal_notice
    /// </summary>
    /// <param name="elevDismissalNotice">The elev_dismissal_notice</param>
    /// <returns>A task that represents the asynchronous operation</returns>
    public virtual async Task InsertElevDismissalNoticeAsync(elev_dismissal_notice elevDismissalNotice)
    {
        // No validation is done here. The entity is inserted exactly as the caller built it.
        await _repositoryElevDismissalNotice.InsertAsync(elevDismissalNotice);
    }

    /// <summary>
    /// Updates the elev_dismissal_notice
    /// </summary>
    /// <param name="elevDismissalNotice">The elev_dismissal_notice</param>
    /// <returns>A task that represents the asynchronous operation</returns>
    public virtual async Task UpdateElevDismissalNoticeAsync(elev_dismissal_notice elevDismissalNotice)
    {
        // The entity is saved as a whole, so fields not set by the caller overwrite the stored
        // values.
        await _repositoryElevDismissalNotice.UpdateAsync(elevDismissalNotice);
    }
    #endregion

    #region ELEV_DISMISSAL_NOTICE DETAIL

    /// <summary>
    /// Deletes an elev_dismissal_notice_detail
    /// </summary>
    /// <param name="elevDismissalNoticeDetail">The elev_dismissal_notice_detail</param>
    /// <returns>A task that represents the asynchronous operation</returns>
    public virtual async Task DeleteElevDismissalNoticeDetailAsync(elev_dismissal_notice_detail elevDismissalNoticeDetail)
    {
        //remove elev dismissal notice detail
        await _repositoryElevDismissalNoticeDetail.DeleteAsync(elevDismissalNoticeDetail);
    }

    /// <summary>
    /// Gets an elev dismissal notice detail
    /// </summary>
    /// <param name="elevDismissalNoticeDetailId">The elev_dismissal_notice_detail identifier</param>
    /// <returns>The elev_dismissal_notice_detail</returns>
    public virtual async Task<elev_dismissal_notice_detail> GetElevDismissalNoticeDetailByIdAsync(int elevDismissalNoticeDetailId)
    {
        // Same uncached lookup as the notice read, going directly to the detail table.
        return await _repositoryElevDismissalNoticeDetail.GetByIdAsync(elevDismissalNoticeDetailId, cache => default);
    }

    /// <summary>
    /// Inserts an elev dismissal notice detail
    /// </summary>
    /// <param name="elevDismissalNoticeDetail">The elev_dismissal_notice_detail</param>
    /// <returns>A task that represents the asynchronous operation</returns>
    public virtual async Task InsertElevDismissalNoticeDetailAsync(elev_dismissal_notice_detail elevDismissalNoticeDetail)
    {
        // The detail is inserted without checking that its parent notice exists.
        await _repositoryElevDismissalNoticeDetail.InsertAsync(elevDismissalNoticeDetail);
    }

    /// <summary>
    /// Updates an elev dismissal notice detail
    /// </summary>
    /// <param name="elevDismissalNoticeDetail">The elev_dismissal_notice_detail</param>
    /// <returns>A task that represents the asynchronous operation</returns>
    public virtual async Task UpdateElevDismissalNoticeDetailAsync(elev_dismissal_notice_detail elevDismissalNoticeDetail)
    {
        // Every column of the detail is overwritten with the entity's current values.
        await _repositoryElevDismissalNoticeDetail.UpdateAsync(elevDismissalNoticeDetail);
    }
    #endregion
}
