using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// ElevDismissalNotice service interface
    /// </summary>
    public partial interface IElevDismissalNoticeService
    {
        /// <summary>
        /// Insert elevDismissalNotice
        /// </summary>
        /// <param name="elevDismissalNotice">elevDismissalNotice</param>
        Task InsertElevDismissalNoticeAsync(elev_dismissal_notice elevDismissalNotice);

        /// <summary>
        /// Update the elevDismissalNotice
        /// </summary>
        /// <param name="elevDismissalNotice">elevDismissalNotice</param>
        Task UpdateElevDismissalNoticeAsync(elev_dismissal_notice elevDismissalNotice);

        /// <summary>
        /// Delete elevDismissalNotice
        /// </summary>
        /// <param name="elevDismissalNotice">elevDismissalNotice</param>
        Task DeleteElevDismissalNoticeAsync(elev_dismissal_notice elevDismissalNotice);

        /// <summary>
        /// Gets a elevDismissalNotice
        /// </summary>
        /// <param name="elevDismissalNoticeId">The elevDismissalNotice identifier</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the td result
        Task<elev_dismissal_notice> GetElevDismissalNoticeByIdAsync(int elevDismissalNoticeId);

        /// <summary>
        /// Gets all elevDismissalNotices
        /// </summary>
        /// <param name="corporationId">Load records allocated to a specified corporationId; pass 0 to load all records</param>
        /// <param name="createdFromUtc">Item creation from; null to load all records</param>
        /// <param name="createdToUtc">Item creation to; null to load all records</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the elevDismissalNotices
        Task<IPagedList<elev_dismissal_notice>> GetAllElevDismissalNoticesAsync(int corporationId = 0,
            bool? fromMaintenanceDepartment = null, DateTime? createdFromUtc = null, DateTime? createdToUtc = null,
            string searchText = null,
            int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Inserts a ElevDismissalNoticeDetail
        /// </summary>
        /// <param name="elevDismissalNoticeDetail">ElevDismissalNoticeDetail</param>
        Task InsertElevDismissalNoticeDetailAsync(elev_dismissal_notice_detail elevDismissalNoticeDetail);

        /// <summary>
        /// Updates the ElevDismissalNoticeDetail
        /// </summary>
        /// <param name="elevDismissalNoticeDetail">ElevDismissalNoticeDetail</param>
        Task UpdateElevDismissalNoticeDetailAsync(elev_dismissal_notice_detail elevDismissalNoticeDetail);

        /// <summary>
        /// Delete ElevDismissalNoticeDetail
        /// </summary>
        /// <param name="elevDismissalNoticeDetail">ElevDismissalNoticeDetail</param>
        Task DeleteElevDismissalNoticeDetailAsync(elev_dismissal_notice_detail elevDismissalNoticeDetail);

        /// <summary>
        /// Gets a ElevDismissalNoticeDetail
        /// </summary>
        /// <param name="elevDismissalNoticeDetailId">The ElevDismissalNoticeDetail identifier</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the ElevDismissalNoticeDetail
        Task<elev_dismissal_notice_detail> GetElevDismissalNoticeDetailByIdAsync(int elevDismissalNoticeDetailId);
    }
}
