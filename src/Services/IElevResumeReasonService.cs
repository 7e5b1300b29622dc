/*
 * Declares asynchronous create, update, delete and get-by-id members for elev_resume_reason
 * records, plus a paged text search over them.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    public interface IElevResumeReasonService
    {
        Task InsertElevResumeReasonAsync(elev_resume_reason elevResumeReason);
        Task UpdateElevResumeReasonAsync(elev_resume_reason elevResumeReason);
        Task DeleteElevResumeReasonAsync(elev_resume_reason elevResumeReason);
        Task<elev_resume_reason> GetElevResumeReasonByIdAsync(int elevResumeReasonId);

        /// <summary>
        /// pageSize defaults to int.MaxValue, so a call without paging asks for every match in one
        /// page.
        /// </summary>
        Task<IPagedList<elev_resume_reason>> GetAllElevResumeReasonsAsync(
            string searchText = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue);
    }
}
