using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using System;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
	public partial interface IElevStageStopService
	{
		/// <summary>
		/// Insert elevStageStop
		/// </summary>
		/// <param name="elevStageStop"></param>
		/// <returns></returns>
		Task InsertElevStageStopAsync(elev_stage_stop elevStageStop);

		/// <summary>
		/// Update elevStageStop
		/// </summary>
		/// <param name="elevStageStop"></param>
		/// <returns></returns>
		Task UpdateElevStageStopAsync(elev_stage_stop elevStageStop);

		/// <summary>
		/// Delete elevStageStop
		/// </summary>
		/// <param name="elevStageStop"></param>
		/// <returns></returns>
		Task DeleteElevStageStopAsync(elev_stage_stop elevStageStop);

		/// <summary>
		/// Returns the stop record with the given id.
		/// </summary>
		Task<elev_stage_stop> GetElevStageStopByIdAsync(int elevStageStopId);

		/// <summary>
		/// Pages through stops. Zero ids and null dates are the defaults, so those filters are
		/// optional; the created range is in UTC.
		/// </summary>
		Task<IPagedList<elev_stage_stop>> GetAllElevStageStopAsync(int stageDetailId = 0,
			int stopReasonId = 0, DateTime? createdFromUtc = null, DateTime? createdToUtc = null,
			int pageIndex = 0, int pageSize = int.MaxValue);
	}
}
