using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LinqToDB;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// elev additional work service
    /// </summary>
    public partial class ElevAdditionalWorkService : IElevAdditionalWorkService
    {
        #region Fields

        private readonly IRepository<elev_additional_work> _elevAdditionalWorkRepository;

        #endregion

        #region Ctor

        public ElevAdditionalWorkService(IRepository<elev_additional_work> elevAdditionalWorkRepository)
        {
            _elevAdditionalWorkRepository = elevAdditionalWorkRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Delete elev additional work
        /// </summary>
        /// <param name="elevAdditionalWork">elev additional work</param>
        public virtual async Task DeleteElevAdditionalWorkAsync(elev_additional_work elevAdditionalWork)
        {
            // A null item is rejected here, before the repository is called, so callers get an
            // ArgumentNullException naming the parameter rather than a failure from the data
            // layer.
            if (elevAdditionalWork == null)
                throw new ArgumentNullException(nameof(elevAdditionalWork));

            await _elevAdditionalWorkRepository.DeleteAsync(elevAdditionalWork);
        }

        /// <summary>
        /// Gets all elev additional works
        /// </summary>
        /// <returns>elev additional works</returns>
        public virtual async Task<IList<elev_additional_work>> GetAllElevAdditionalWorksAsync()
        {
            // Items are ordered by creation time first; the Id only breaks ties, so two items
            // created at the same instant come back in insertion order.
            return await _elevAdditionalWorkRepository.GetAllAsync(query =>
            {
                return from caw in query
                    orderby caw.CreatedOnUtc, caw.Id
                    select caw;
            });
        }

        /// <summary>
        /// Gets a elev additional work
        /// </summary>
        /// <param name="elevAdditionalWorkId">elev additional work identifier</param>
        /// <returns>elev additional work</returns>
        public virtual async Task<elev_additional_work> GetElevAdditionalWorkByIdAsync(int elevAdditionalWorkId)
        {
            // The identifier is handed to the repository as given; no check on zero or negative
            // values is done here.
            return await _elevAdditionalWorkRepository.GetByIdAsync(elevAdditionalWorkId);
        }

        /// <summary>
        /// Gets elev additional works by identifier
        /// </summary>
        /// <param name="elevAdditionalWorkIds">elev additional work identifiers</param>
        /// <returns>elev additional works</returns>
        public virtual async Task<IList<elev_additional_work>> GetElevAdditionalWorksByIdsAsync(int[] elevAdditionalWorkIds)
        {
            // The array goes to the repository unchanged, so any handling of null, empty or
            // duplicate identifiers is left to it.
            return await _elevAdditionalWorkRepository.GetByIdsAsync(elevAdditionalWorkIds);
        }

        /// <summary>
        /// Insert elev additional work
        /// </summary>
        /// <param name="elevAdditionalWork">elev additional work</param>
        public virtual async Task InsertElevAdditionalWorkAsync(elev_additional_work elevAdditionalWork)
        {
            // The same null guard as delete and update, so all three writes fail the same way on a
            // missing item.
            if (elevAdditionalWork == null)
                throw new ArgumentNullException(nameof(elevAdditionalWork));

            await _elevAdditionalWorkRepository.InsertAsync(elevAdditionalWork);
        }

        /// <summary>
        /// Updates the elev additional work
        /// </summary>
        /// <param name="elevAdditionalWork">elev additional work</param>
        public virtual async Task UpdateElevAdditionalWorkAsync(elev_additional_work elevAdditionalWork)
        {
            // Null is refused before the update so no partial write is attempted.
            if (elevAdditionalWork == null)
                throw new ArgumentNullException(nameof(elevAdditionalWork));

            await _elevAdditionalWorkRepository.UpdateAsync(elevAdditionalWork);
        }

        #endregion
    }
}
