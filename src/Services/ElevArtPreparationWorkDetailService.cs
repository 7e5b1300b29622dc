using Nop.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// Elev art preparation work detail service
    /// </summary>
    public partial class ElevArtPreparationWorkDetailService : IElevArtPreparationWorkDetailService
    {
        #region Fields

        private readonly IRepository<elev_art_preparationwork_detail> _elevArtPreparationWorkDetailRepository;

        #endregion

        #region Ctor

        public ElevArtPreparationWorkDetailService(IRepository<elev_art_preparationwork_detail> elevArtPreparationWorkDetailRepository)
        {
            _elevArtPreparationWorkDetailRepository = elevArtPreparationWorkDetailRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes a elev art preparation work detail
        /// </summary>
        /// <param name="elevArtPreparationWorkDetail">Elev art preparation work detail</param>
        public virtual async Task DeleteElevArtPreparationWorkDetailAsync(elev_art_preparationwork_detail elevArtPreparationWorkDetail)
        {
            // Unlike the other services, this delete has no null check and uses the repository's
            // default for publishing events.
            await _elevArtPreparationWorkDetailRepository.DeleteAsync(elevArtPreparationWorkDetail);
        }

        /// <summary>
        /// Deletes all details of a elev art preparation work
        /// </summary>
        /// <param name="elevArtPreparationWork">Elev art preparation work identifier</param>
        public virtual async Task DeleteElevArtPreparationWorkDetailsAsync(int elevArtPreparationWork)
        {
            // The details are loaded first so the whole set can be removed in one repository call;
            // a work with no details gives an empty list.
            var elevArtPreparationWorkDetails = await GetElevArtPreparationWorkDetailsByElevArtPreparationWorkIdAsync(elevArtPreparationWork);

            // This removes only the detail lines, never the preparation work record itself.
            await _elevArtPreparationWorkDetailRepository.DeleteAsync(elevArtPreparationWorkDetails);
        }

        /// <summary>
        /// Gets a elev art preparation work detail
        /// </summary>
        /// <param name="elevArtPreparationWorkDetailId">Elev art preparation work detail identifier</param>
        /// <returns>Elev art preparation work detail</returns>
        public virtual async Task<elev_art_preparationwork_detail> GetElevArtPreparationWorkDetailByIdAsync(int elevArtPreparationWorkDetailId)
        {
            // The result is null when no detail has this identifier.
            return await _elevArtPreparationWorkDetailRepository.GetByIdAsync(elevArtPreparationWorkDetailId);
        }

        /// <summary>
        /// Gets all elev art preparation work details
        /// </summary>
        /// <returns>Elev art preparation work details</returns>
        public virtual async Task<IList<elev_art_preparationwork_detail>> GetElevArtPreparationWorkDetailsAsync()
        {
            // Ordering by Id keeps the full list stable between calls; it is not paged, so every
            // detail line is loaded.
            var query = from elevArtPreparationWorkDetail in _elevArtPreparationWorkDetailRepository.Table
                        orderby elevArtPreparationWorkDetail.Id
                        select elevArtPreparationWorkDetail;

            return await query.ToListAsync();
        }

        /// <summary>
        /// Gets the details of a elev art preparation work
        /// </summary>
        /// <param name="elevArtPreparationWorkId">Elev art preparation work identifier</param>
        /// <returns>Elev art preparation work details</returns>
        public virtual async Task<IList<elev_art_preparationwork_detail>> GetElevArtPreparationWorkDetailsByElevArtPreparationWorkIdAsync(int elevArtPreparationWorkId)
        {
            // Details belong to a preparation work through ElevArtPreparationWorkId, and this is the
            // only filter applied.
            var query = _elevArtPreparationWorkDetailRepository.Table
                .Where(elevArtPreparationWorkDetail => elevArtPreparationWorkDetail.ElevArtPreparationWorkId == elevArtPreparationWorkId);

            // The list comes back in no set order, and is empty for an unknown identifier.
            return await query.ToListAsync();
        }

        /// <summary>
        /// Inserts a elev art preparation work detail
        /// </summary>
        /// <param name="elevArtPreparationWorkDetail">Elev art preparation work detail</param>
        public virtual async Task InsertElevArtPreparationWorkDetailAsync(elev_art_preparationwork_detail elevArtPreparationWorkDetail)
        {
            // Inserting goes straight to the repository with no checks in this method.
            await _elevArtPreparationWorkDetailRepository.InsertAsync(elevArtPreparationWorkDetail);
        }

        /// <summary>
        /// Updates the elev art preparation work detail
        /// </summary>
        /// <param name="elevArtPreparationWorkDetail">Elev art preparation work detail</param>
        public virtual async Task UpdateElevArtPreparationWorkDetailAsync(elev_art_preparationwork_detail elevArtPreparationWorkDetail)
        {
            // The detail must already exist so the repository can find the row to change.
            await _elevArtPreparationWorkDetailRepository.UpdateAsync(elevArtPreparationWorkDetail);
        }
        #endregion
    }
}
