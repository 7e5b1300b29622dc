using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using System;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
	public partial interface IElevStageResumeService
	{
		/// <summary>
		/// Insert elev_stage_resume
		/// </summary>
		/// <param name="elevStageResume"></param>
		/// <returns></returns>
		Task InsertElevStageResumeAsync(elev_stage_resume elevStageResume);

		/// <summary>
		/// Update elev_stage_resume
		/// </summary>
		/// <param name="elevStageResume"></param>
		/// <returns></returns>
		Task UpdateElevStageResumeAsync(elev_stage_resume elevStageResume);

		/// <summary>
		/// Delete elev_stage_resume
		/// </summary>
		/// <param name="elevStageResume"></param>
		/// <returns></returns>
		Task DeleteElevStageResumeAsync(elev_stage_resume elevStageResume);

		/// <summary>
		/// Returns the resumption record with the given id.
		/// </summary>
		Task<elev_stage_resume> GetElevStageResumeByIdAsync(int elevStageResumeId);

		/// <summary>
		/// Pages through resumptions. Zero ids and null dates are the defaults, so those filters
		/// are optional; the created range is in UTC.
		/// </summary>
		Task<IPagedList<elev_stage_resume>> GetAllElevStageResumeAsync(int stageDetailId = 0,
			int resumeReasonId = 0, DateTime? createdFromUtc = null, DateTime? createdToUtc = null,
			int pageIndex = 0, int pageSize = int.MaxValue);
	}
}
