/*
 * Inserts, updates, deletes and reads elev_changed_parts_assay_detail rows through one injected
 * repository, which every method reaches via the readonly field set in the constructor. The bulk
 * delete reuses the by-parent query and then the single-row delete, so those rows go through the
 * same repository DeleteAsync call as single removals. Reads build LINQ queries over the
 * repository's Table and materialize them with ToListAsync.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Services;
using Nop.Services.Common;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    public class ElevChangedPartsAssayDetailService : IElevChangedPartsAssayDetailService
    {
        #region Commands

        public virtual async Task InsertElevChangedPartsAssayDetailAsync(elev_changed_parts_assay_detail elevChangedPartsAssayDetail)
        {
            await _elevChangedPartsAssayDetailRepository.InsertAsync(elevChangedPartsAssayDetail);
        }

        public virtual async Task UpdateElevChangedPartsAssayDetailAsync(elev_changed_parts_assay_detail elevChangedPartsAssayDetail)
        {
            await _elevChangedPartsAssayDetailRepository.UpdateAsync(elevChangedPartsAssayDetail);
        }

        public virtual async Task DeleteElevChangedPartsAssayDetailAsync(elev_changed_parts_assay_detail elevChangedPartsAssayDetail)
        {
             await _elevChangedPartsAssayDetailRepository.DeleteAsync(elevChangedPartsAssayDetail);
        }

        /// <summary>
        /// Removes each detail row whose ElevChangedPartsAssayId equals the argument, awaiting one
        /// repository delete per row. The lookup sorts by Id descending, so children 7, 9 and 12
        /// are deleted as 12, 9, 7. An id with no children gives an empty list and nothing is
        /// deleted.
        /// </summary>
        public virtual async Task DeleteElevChangedPartsAssayDetailsAsync(int elevChangedPartsAssay)
        {
            var elevDetails = await GetElevChangedPartsAssayDetailsByElevChangedPartsAssayIdAsync(elevChangedPartsAssay);
            if (elevDetails.Count > 0)
            {
                foreach (var t in elevDetails)                
                    await DeleteElevChangedPartsAssayDetailAsync(t);

            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Assigned once in the constructor and shared by every command and query in the class.
        /// </summary>
        private readonly IRepository<elev_changed_parts_assay_detail> _elevChangedPartsAssayDetailRepository;

        #endregion
        #region Ctor

        public ElevChangedPartsAssayDetailService(
                                       IRepository<elev_changed_parts_assay_detail> elevChangedPartsAssayDetailRepository
                                       )
        {
            _elevChangedPartsAssayDetailRepository = elevChangedPartsAssayDetailRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loads the whole table in ascending Id order, with no filter or paging.
        /// </summary>
        public virtual async Task<IList<elev_changed_parts_assay_detail>> GetElevChangedPartsAssayDetailsAsync()
        {
            var query = (from c in _elevChangedPartsAssayDetailRepository.Table
                         orderby c.Id
                         select c);
            return await query.ToListAsync();
        }

        /// <summary>
        /// Unlike the full list, this sorts children by descending Id, which also sets the order
        /// used by the bulk delete.
        /// </summary>
        public virtual async Task<IList<elev_changed_parts_assay_detail>> GetElevChangedPartsAssayDetailsByElevChangedPartsAssayIdAsync(int elevChangedPartsAssayId)
        {
            var query = (from c in _elevChangedPartsAssayDetailRepository.Table
                         where c.ElevChangedPartsAssayId == elevChangedPartsAssayId
                         orderby c.Id descending
                         select c);

            return await query.ToListAsync();
        }

        /// <summary>
        /// Passes the id straight to the repository and returns its result unchanged, with no check
        /// of its own for a missing row.
        /// </summary>
        public virtual async Task<elev_changed_parts_assay_detail> GetElevChangedPartsAssayDetailByIdAsync(int elevChangedPartsAssayDetailId)
        {
            var elevChangedPartsAssayDetail = await
                _elevChangedPartsAssayDetailRepository.GetByIdAsync(elevChangedPartsAssayDetailId);
            return elevChangedPartsAssayDetail;
        }

        #endregion

    }
}
