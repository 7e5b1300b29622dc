using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// ElevDismissalNoticeDetail service interface
    /// </summary>
    public partial interface IElevDismissalNoticeDetailService
    {
        /// <summary>
        /// Delete ElevDismissalNoticeDetail
        /// </summary>
        /// <param name="aWorkDetail">ElevDismissalNoticeDetail</param>
        Task DeleteElevDismissalNoticeDetailAsync(elev_dismissal_notice_detail aWorkDetail);

        /// <summary>
        /// Delete ElevDismissalNoticeDetail by ElevDismissalNotice
        /// </summary>
        /// <param name="elevDismissalNotice">ElevDismissalNotice</param>
        Task DeleteElevDismissalNoticeDetailsAsync(int elevDismissalNotice);

        /// <summary>
        /// Gets a ElevDismissalNoticeDetail
        /// </summary>
        /// <param name="elevDismissalNoticeDetailId">The ElevDismissalNoticeDetail identifier</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the td result
        Task<elev_dismissal_notice_detail> GetElevDismissalNoticeDetailByIdAsync(int elevDismissalNoticeDetailId);

        /// <summary>
        /// Gets ElevDismissalNoticeDetail
        /// </summary>
        /// <param name="elevDismissalNoticeId">ElevDismissalNoticeID</param>
        Task<IList<elev_dismissal_notice_detail>> GetElevDismissalNoticeDetailsByElevDismissalNoticeIdAsync(
            int elevDismissalNoticeId);

        /// <summary>
        /// Gets all ElevDismissalNoticeDetails
        /// </summary>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the ElevDismissalNoticeDetails
        Task<IList<elev_dismissal_notice_detail>> GetElevDismissalNoticeDetailsAsync();

        /// <summary>
        /// Inserts a ElevDismissalNoticeDetail
        /// </summary>
        /// <param name="aWorkDetail">ElevDismissalNoticeDetail</param>
        Task InsertElevDismissalNoticeDetailAsync(elev_dismissal_notice_detail aWorkDetail);

        /// <summary>
        /// Updates the ElevDismissalNoticeDetail
        /// </summary>
        /// <param name="aWorkDetail">ElevDismissalNoticeDetail</param>
        Task UpdateElevDismissalNoticeDetailAsync(elev_dismissal_notice_detail aWorkDetail);
    }
}
