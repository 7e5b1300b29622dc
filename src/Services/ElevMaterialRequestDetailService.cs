using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// The material request detail service
    /// </summary>
    public partial class ElevMaterialRequestDetailService : IElevMaterialRequestDetailService
    {
        #region Fields

        private readonly IRepository<elev_material_request_detail> _elevMaterialRequestDetailRepository;

        #endregion

        #region Ctor

        public ElevMaterialRequestDetailService(IRepository<elev_material_request_detail> elevMaterialRequestDetailRepository)
        {
            _elevMaterialRequestDetailRepository = elevMaterialRequestDetailRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes a material request detail
        /// </summary>
        /// <param name="elevMaterialRequestDetail">Material request detail</param>
        public virtual async Task DeleteElevMaterialRequestDetailAsync(elev_material_request_detail elevMaterialRequestDetail)
        {
            // A null detail is rejected here so the repository never receives one; callers get
            // ArgumentNullException instead.
            if (elevMaterialRequestDetail == null)
                throw new ArgumentNullException(nameof(elevMaterialRequestDetail));

            await _elevMaterialRequestDetailRepository.DeleteAsync(elevMaterialRequestDetail);
        }

        /// <summary>
        /// Deletes the material request details of a material request
        /// </summary>
        /// <param name="elevMaterialRequest">Material request identifier</param>
        public virtual async Task DeleteElevMaterialRequestDetailsAsync(int elevMaterialRequest)
        {
            // Loads every detail line of the request first, then deletes them as one batch; a
            // request with no lines gives an empty list and nothing is removed.
            var elevMaterialRequestDetails = await GetElevMaterialRequestDetailsByElevMaterialRequestIdAsync(elevMaterialRequest);
            // The parent material request itself is left in place; only its detail lines go.
            await _elevMaterialRequestDetailRepository.DeleteAsync(elevMaterialRequestDetails);
        }

        /// <summary>
        /// Gets a material request detail by material request detail identifier
        /// </summary>
        /// <param name="elevMaterialRequestDetailId">material request detail identifier</param>
        /// <returns>elev_material_request_detail</returns>
        public virtual async Task<elev_material_request_detail> GetElevMaterialRequestDetailByIdAsync(int elevMaterialRequestDetailId)
        {
            // Returns whatever the repository gives for an unknown id, so callers should expect no
            // match rather than an exception.
            return await _elevMaterialRequestDetailRepository.GetByIdAsync(elevMaterialRequestDetailId);
        }

        /// <summary>
        /// Gets all material request details (directly)
        /// </summary>
        /// <returns>elev_material_request_detail</returns>
        public virtual async Task<IList<elev_material_request_detail>> GetElevMaterialRequestDetailsAsync()
        {
            // Reads the whole table into memory with no filter or paging, so cost grows with every
            // stored detail line.
            var result = await _elevMaterialRequestDetailRepository.Table.ToListAsync();
            return result;
        }

        /// <summary>
        /// Gets the material request details of a material request (directly)
        /// </summary>
        /// <returns>elev_material_request_detail</returns>
        public virtual async Task<IList<elev_material_request_detail>> GetElevMaterialRequestDetailsByElevMaterialRequestIdAsync(int elevMaterialRequestId)
        {
            // Only lines whose ElevMaterialRequestId equals the given id are returned; an id with
            // no lines yields an empty list, never null.
            var result = await _elevMaterialRequestDetailRepository.Table.Where(x => x.ElevMaterialRequestId == elevMaterialRequestId).ToListAsync();
            return result;
        }

        /// <summary>
        /// Inserts a material request detail
        /// </summary>
        /// <param name="elevMaterialRequestDetail">Material request detail</param>
        public virtual async Task InsertElevMaterialRequestDetailAsync(elev_material_request_detail elevMaterialRequestDetail)
        {
            // Null is rejected before the insert so the repository is never called with nothing to
            // store.
            if (elevMaterialRequestDetail == null)
                throw new ArgumentNullException(nameof(elevMaterialRequestDetail));

            await _elevMaterialRequestDetailRepository.InsertAsync(elevMaterialRequestDetail);
        }

        /// <summary>
        /// Updates the material request detail
        /// </summary>
        /// <param name="elevMaterialRequestDetail">Material request detail</param>
        public virtual async Task UpdateElevMaterialRequestDetailAsync(elev_material_request_detail elevMaterialRequestDetail)
        {
            if (elevMaterialRequestDetail == null)
                throw new ArgumentNullException(nameof(elevMaterialRequestDetail));

            // The whole entity is written back, so fields the caller did not set are saved as they
            // stand on the object.
            await _elevMaterialRequestDetailRepository.UpdateAsync(elevMaterialRequestDetail);
        }

        #endregion

    }
}
