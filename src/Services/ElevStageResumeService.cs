using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// elev_stage_resume service
    /// </summary>
    public partial class ElevStageResumeService : IElevStageResumeService
    {
        #region Fields

        private readonly IRepository<elev_stage_resume> _repository;

        #endregion

        #region Ctor

        public ElevStageResumeService(IRepository<elev_stage_resume> repository)
        {
            _repository = repository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes a elev_stage_resume
        /// </summary>
        /// <param name="elevStageResume">elev_stage_resume</param>
        public virtual async Task DeleteElevStageResumeAsync(elev_stage_resume elevStageResume)
        {
            // The record passed in is removed as is; no lookup by identifier happens first.
            await _repository.DeleteAsync(elevStageResume);
        }

        /// <summary>
        /// Gets all elev_stage_resume
        /// </summary>
        /// <param name="stageDetailId">Stage detail identifier</param>
        /// <param name="resumeReasonId">Resume reason identifier</param>
        /// <param name="createdFromUtc">Created date from (UTC); null to load all</param>
        /// <param name="createdToUtc">Created date to (UTC); null to load all</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>elev_stage_resumes</returns>
        public virtual async Task<IPagedList<elev_stage_resume>> GetAllElevStageResumeAsync(
            int stageDetailId = 0,
            int resumeReasonId = 0,
            DateTime? createdFromUtc = null,
            DateTime? createdToUtc = null,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var query = _repository.Table;

            // Zero or a negative identifier means "any", so the default arguments return every
            // resume record with no filtering at all.
            if (stageDetailId > 0)
                query = query.Where(s => s.StageId == stageDetailId);

            // Same rule as the stage detail filter: only positive reason identifiers narrow the
            // result.
            if (resumeReasonId > 0)
                query = query.Where(d => d.ResumeReasonId == resumeReasonId);

            // Both date bounds are inclusive and either may be left null to leave that side of the
            // range open; for example, only createdToUtc set returns everything up to and
            // including that moment.
            if (createdFromUtc.HasValue)
                query = query.Where(d => createdFromUtc.Value <= d.ResumeDateUtc);

            if (createdToUtc.HasValue)
                query = query.Where(d => createdToUtc.Value >= d.ResumeDateUtc);

            // The default page size of int.MaxValue loads every matching row into a single page.
            return await query.ToPagedListAsync(pageIndex, pageSize);
        }

        /// <summary>
        /// Gets a elev_stage_resume
        /// </summary>
        /// <param name="elevStageResumeId">elevStageResume identifier</param>
        /// <returns>elev_stage_resume</returns>
        public virtual async Task<elev_stage_resume> GetElevStageResumeByIdAsync(int elevStageResumeId)
        {
            return await _repository.GetByIdAsync(elevStageResumeId);
        }

        /// <summary>
        /// Inserts a elev_stage_resume
        /// </summary>
        /// <param name="elevStageResume">elev_stage_resume</param>
        public virtual async Task InsertElevStageResumeAsync(elev_stage_resume elevStageResume)
        {
            await _repository.InsertAsync(elevStageResume);
        }

        /// <summary>
        /// Updates the elev_stage_resume
        /// </summary>
        /// <param name="elevStageResume">elev_stage_resume</param>
        public virtual async Task UpdateElevStageResumeAsync(elev_stage_resume elevStageResume)
        {
            await _repository.UpdateAsync(elevStageResume);
        }

        #endregion
    }
}
