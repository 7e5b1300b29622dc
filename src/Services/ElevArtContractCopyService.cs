using System;
using System.Linq;
using System.Threading.Tasks;
using LinqToDB;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// elev art contract copy service
    /// </summary>
    public partial class ElevArtContractCopyService : IElevArtContractCopyService
    {
        #region Fields

        private readonly IRepository<elev_art_contract_copy> _elevArtContractCopys;

        #endregion

        #region Ctor

        public ElevArtContractCopyService(IRepository<elev_art_contract_copy> elevArtContractCopys)
        {
            _elevArtContractCopys = elevArtContractCopys;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Delete elev art contract copy
        /// </summary>
        /// <param name="elevArtContractCopy">elev art contract copy</param>
        public virtual async Task DeleteElevArtContractCopyAsync(elev_art_contract_copy elevArtContractCopy)
        {
            // A null copy is rejected before any repository call.
            if (elevArtContractCopy == null)
                throw new ArgumentNullException(nameof(elevArtContractCopy));

            await _elevArtContractCopys.DeleteAsync(elevArtContractCopy);
        }

        /// <summary>
        /// Gets all elev art contract copy
        /// </summary>
        /// <returns>elev art contract copy</returns>
        public virtual async Task<IPagedList<elev_art_contract_copy>> GetAllElevArtContractCopysAsync(string searchText = null,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
             // With the default page size of int.MaxValue, a single page holds every matching
             // copy.
             return await _elevArtContractCopys.GetAllPagedAsync(query =>
            {
                // An empty or null search text leaves the query unfiltered, so every copy is
                // returned, paged. Whitespace-only text is not empty here and is trimmed to an
                // empty pattern below.
                if (!string.IsNullOrEmpty(searchText))
                {
                    // The text is trimmed, so "  plan " matches a name containing "plan".
                    query = from aec in query
                        where aec.Name.Contains(searchText.Trim())
                        select aec;
                }

                return query;
            }, pageIndex, pageSize);
        }

        /// <summary>
        /// Gets a elev art contract copy by id
        /// </summary>
        /// <param name="elevArtContractCopyId">elev art contract copy id</param>
        /// <returns>elev art contract copy</returns>
        public virtual async Task<elev_art_contract_copy> GetElevArtContractCopyByIdAsync(int elevArtContractCopyId)
        {
            return await _elevArtContractCopys.GetByIdAsync(elevArtContractCopyId);
        }

        /// <summary>
        /// Insert elev art contract copy
        /// </summary>
        /// <param name="elevArtContractCopy">elev art contract copy</param>
        public virtual async Task InsertElevArtContractCopyAsync(elev_art_contract_copy elevArtContractCopy)
        {
            // Null is refused before the insert.
            if (elevArtContractCopy == null)
                throw new ArgumentNullException(nameof(elevArtContractCopy));

            await _elevArtContractCopys.InsertAsync(elevArtContractCopy);
        }

        /// <summary>
        /// Updates the elev art contract copy
        /// </summary>
        /// <param name="elevArtContractCopy">elev art contract copy</param>
        public virtual async Task UpdateElevArtContractCopyAsync(elev_art_contract_copy elevArtContractCopy)
        {
            // Null is refused before the update.
            if (elevArtContractCopy == null)
                throw new ArgumentNullException(nameof(elevArtContractCopy));

            await _elevArtContractCopys.UpdateAsync(elevArtContractCopy);
        }

        #endregion
    }
}
