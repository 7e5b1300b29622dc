using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Domain.DTO;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
	/// <summary>
	/// Elevator stage service interface
	/// </summary>
	public partial interface IElevStageService
	{
		/// <summary>
		/// Insert ElevStage
		/// </summary>
		/// <param name="elevStage"></param>
		/// <returns></returns>
		Task InsertElevStageAsync(elev_stage elevStage);

		/// <summary>
		/// Update ElevStage
		/// </summary>
		/// <param name="elevStage"></param>
		/// <returns></returns>
		Task UpdateElevStageAsync(elev_stage elevStage);

		/// <summary>
		/// Delete ElevStage
		/// </summary>
		/// <param name="elevStage"></param>
		/// <returns></returns>
		Task DeleteElevStageAsync(elev_stage elevStage);


		/// <summary>
		/// Returns the stage with the given id.
		/// </summary>
		Task<elev_stage> GetElevStageByIdAsync(int elevStageId);

		/// <summary>
		/// Unpaged overload that returns every stage.
		/// </summary>
		Task<IList<elev_stage>> GetAllElevStagesAsync();
		/// <summary>
		/// Runs synchronously and returns stages shaped as StageDto rather than entities.
		/// </summary>
		IList<StageDto> GetAllElevStagesProjected();
		/// <summary>
		/// Synchronous projection of the details of one stage, selected by stageId.
		/// </summary>
		IList<StageDetailDto> GetAllElevStageDetailsProjected(int stageId);

		/// <summary>
		/// Paged search. Null flags, a zero contract id and null dates are the defaults, so those
		/// filters are optional; dates are in UTC.
		/// </summary>
		Task<IPagedList<elev_stage>> GetAllElevStagesAsync(bool? isWorking = null,
			bool? isFinished = null, int contractId = 0, DateTime? startRangeUtc = null, DateTime? endRangeUtc = null,
			string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);

		#region  elev_stage_detail
		/// <summary>
		/// Stage details are kept by this service together with their parent stages.
		/// </summary>
		Task InsertElevStageDetailAsync(elev_stage_detail elevStageDetail);

		/// <summary>
		/// Update ElevStageDetail
		/// </summary>
		/// <param name="elevStageDetail"></param>
		/// <returns></returns>
		Task UpdateElevStageDetailAsync(elev_stage_detail elevStageDetail);


		/// <summary>
		/// Delete ElevStageDetail
		/// </summary>
		/// <param name="elevStageDetail"></param>
		/// <returns></returns>
		Task DeleteElevStageDetailAsync(elev_stage_detail elevStageDetail);

		/// <summary>
		/// Returns one stage detail by its id.
		/// </summary>
		Task<elev_stage_detail> GetElevStageDetailByIdAsync(int elevStageDetailId);
		#endregion
	}
}
