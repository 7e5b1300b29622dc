using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// ElevArtPurposeOfContract service
    /// </summary>
    public partial class ElevArtPurposeOfContractService : IElevArtPurposeOfContractService
    {
        #region Fields

        private readonly IRepository<elev_art_purposeofcontract> _elevArtPurposeOfContractRepository;

        #endregion

        #region Ctor

        public ElevArtPurposeOfContractService(IRepository<elev_art_purposeofcontract> elevArtPurposeOfContractRepository)
        {
            _elevArtPurposeOfContractRepository = elevArtPurposeOfContractRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes an elevArtPurposeOfContract
        /// </summary>
        /// <param name="elevArtPurposeOfContract">ElevArtPurposeOfContract</param>
        public virtual async Task DeleteElevArtPurposeOfContractAsync(elev_art_purposeofcontract elevArtPurposeOfContract)
        {
          await _elevArtPurposeOfContractRepository.DeleteAsync(elevArtPurposeOfContract);
        }

        /// <summary>
        /// Gets all elevArtPurposeOfContracts
        /// </summary>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>ElevArtPurposeOfContracts</returns>
        public virtual async Task<IPagedList<elev_art_purposeofcontract>> GetAllElevArtPurposeOfContractsAsync(
            string searchText = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            //add sorting
            return await _elevArtPurposeOfContractRepository.GetAllPagedAsync(query =>
            {
                // Null or empty search text returns every purpose of contract, one page at a time.
                if (!string.IsNullOrEmpty(searchText))
                {
                    // Matches any part of Name, so short search text can return many records.
                    query = query.Where(e => e.Name.Contains(searchText));
                }

                // Newest-first by Id; with the default page size of int.MaxValue, one
                // page holds everything.
                query = query.OrderByDescending(m => m.Id);

                return query;
            }, pageIndex, pageSize);
        }

        /// <summary>
        /// Gets a elevArtPurposeOfContract
        /// </summary>
        /// <param name="elevArtPurposeOfContractId">ElevArtPurposeOfContract identifier</param>
        /// <returns>ElevArtPurposeOfContract</returns>
        public virtual async Task<elev_art_purposeofcontract> GetElevArtPurposeOfContractByIdAsync(int elevArtPurposeOfContractId)
        {
            // Returning default from the cache factory means no cache key, so this lookup is not
            // cached.
            return await _elevArtPurposeOfContractRepository.GetByIdAsync(elevArtPurposeOfContractId, cache => default);
        }

        /// <summary>
        /// Inserts an elevArtPurposeOfContract
        /// </summary>
        /// <param name="elevArtPurposeOfContract">ElevArtPurposeOfContract</param>
        public virtual async Task InsertElevArtPurposeOfContractAsync(elev_art_purposeofcontract elevArtPurposeOfContract)
        {
           // Nothing is validated or defaulted here; the caller must supply CreatedOnUtc for the
           // list ordering to place the record.
           await _elevArtPurposeOfContractRepository.InsertAsync(elevArtPurposeOfContract);
        }

        /// <summary>
        /// Updates the elevArtPurposeOfContract
        /// </summary>
        /// <param name="elevArtPurposeOfContract">ElevArtPurposeOfContract</param>
        public virtual async Task UpdateElevArtPurposeOfContractAsync(elev_art_purposeofcontract elevArtPurposeOfContract)
        {
           await _elevArtPurposeOfContractRepository.UpdateAsync(elevArtPurposeOfContract);
        }

        #endregion
    }
}
