/*
 * Declares asynchronous members for the detail lines of a material request. It offers
 * single-record insert, update and delete, lookups by id, by parent request id or over all
 * records, and a bulk delete by parent id.
 */
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    public interface IElevMaterialRequestDetailService
    {
        Task DeleteElevMaterialRequestDetailAsync(elev_material_request_detail aWorkDetail);
        /// <summary>
        /// Takes the parent request id rather than a detail, so one call covers every detail under
        /// that request. IElevMaterialRequestService has no matching member.
        /// </summary>
        Task DeleteElevMaterialRequestDetailsAsync(int elevMaterialRequest);
        Task<elev_material_request_detail> GetElevMaterialRequestDetailByIdAsync(int elevMaterialRequestDetailId);
        Task<IList<elev_material_request_detail>> GetElevMaterialRequestDetailsByElevMaterialRequestIdAsync(int elevMaterialRequestId);
        /// <summary>
        /// Takes no filter or paging arguments.
        /// </summary>
        Task<IList<elev_material_request_detail>> GetElevMaterialRequestDetailsAsync();
        Task InsertElevMaterialRequestDetailAsync(elev_material_request_detail aWorkDetail);
        Task UpdateElevMaterialRequestDetailAsync(elev_material_request_detail aWorkDetail);
    }
}
