/*
 * Declares the asynchronous contract for material requests and, on the same service, single-record
 * handling of their detail lines. Requests are fetched by id or through a filtered, paged listing.
 * Here details are fetched only by their own id.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    public interface IElevMaterialRequestService
    {
        Task InsertElevMaterialRequestAsync(elev_material_request elevMaterialRequest);
        Task UpdateElevMaterialRequestAsync(elev_material_request elevMaterialRequest);
        Task DeleteElevMaterialRequestAsync(elev_material_request elevMaterialRequest);

        Task<elev_material_request> GetElevMaterialRequestByIdAsync(int elevMaterialRequestId);

        /// <summary>
        /// stageId, contractId and elevatorId default to 0 and the date range and text to null.
        /// pageSize defaults to int.MaxValue, so an unpaged call asks for all matching requests in
        /// one page.
        /// </summary>
        Task<IPagedList<elev_material_request>> GetAllElevMaterialRequestsAsync(
            int stageId = 0, int contractId = 0,
            int elevatorId = 0,
            DateTime? startRangeUtc = null, DateTime? endRangeUtc = null,
            string searchText = null, int pageIndex = 0,
            int pageSize = int.MaxValue);

        /// <summary>
        /// These four detail members repeat those on IElevMaterialRequestDetailService with the
        /// same entity type. Listing details by request id or deleting them in bulk needs that
        /// other service.
        /// </summary>
        Task InsertElevMaterialRequestDetailAsync(elev_material_request_detail elevMaterialRequestDetail);
        Task UpdateElevMaterialRequestDetailAsync(elev_material_request_detail elevMaterialRequestDetail);
        Task DeleteElevMaterialRequestDetailAsync(elev_material_request_detail elevMaterialRequestDetail);
        Task<elev_material_request_detail> GetElevMaterialRequestDetailByIdAsync(int elevMaterialRequestDetailId);


    }
}
