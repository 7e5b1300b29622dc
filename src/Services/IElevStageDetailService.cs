/*
 * Declares asynchronous members for stage detail lines: single-record edits, lookups by id, by
 * parent stage id or over all records, and a bulk delete by stage id.
 */
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    public interface IElevStageDetailService
    {
        Task DeleteElevStageDetailAsync(elev_stage_detail aWorkDetail);
        /// <summary>
        /// Takes the parent stage id rather than a detail, so one call addresses every detail under
        /// that stage.
        /// </summary>
        Task DeleteElevStageDetailsAsync(int elevStage);
        Task<elev_stage_detail> GetElevStageDetailByIdAsync(int elevStageDetailId);
        Task<IList<elev_stage_detail>> GetElevStageDetailsByElevStageIdAsync(int elevStageId);
        Task<IList<elev_stage_detail>> GetElevStageDetailsAsync();
        Task InsertElevStageDetailAsync(elev_stage_detail aWorkDetail);
        Task UpdateElevStageDetailAsync(elev_stage_detail aWorkDetail);
    }
}
