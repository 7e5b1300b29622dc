/*
 * Stores and looks up elev_corporation records through a single nopCommerce repository, with plain
 * insert, update, delete and lookup by id. Corporations can also be listed, either in pages
 * filtered by customer and name text or unpaged for one customer. Both list queries leave out rows
 * flagged Deleted, while the id lookup adds no such filter.
 */
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    public partial class ElevCorporationService : IElevCorporationService
    {
        #region Fields

        private readonly IRepository<elev_corporation> _elevCorporationRepository;

        #endregion

        #region Ctor

        public ElevCorporationService(IRepository<elev_corporation> elevCorporationRepository)
        {
            _elevCorporationRepository = elevCorporationRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes an item
        /// </summary>
        /// <param name="elevCorporation">Item</param>
        public virtual async Task DeleteElevCorporationAsync(elev_corporation elevCorporation)
        {
            await _elevCorporationRepository.DeleteAsync(elevCorporation);
        }

        /// <summary>
        /// Gets all
        /// </summary>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>Elev corporations</returns>
        public virtual async Task<IPagedList<elev_corporation>> GetAllElevCorporationsAsync(int customerId = 0, string searchText = null, int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            #region My select codes

            var query = _elevCorporationRepository.Table;

            // A customerId of 0 or less applies no customer filter, and a positive id keeps only
            // that customer's corporations.
            if(customerId > 0)
                query = query.Where(x => x.CustomerId == customerId);

            // The text matches as a substring of Name, and null or empty text skips this filter.
            if (!string.IsNullOrEmpty(searchText))
                query = query.Where(x => x.Name.Contains(searchText));

            query = query.Where(x => x.Deleted == false);

            // No ordering is applied before paging, so page contents follow the database's row
            // order; the default page size returns every match in one page.
            var elevCorps = await query.ToPagedListAsync(pageIndex, pageSize);

            #endregion
            return elevCorps;
        }

        /// <summary>
        /// Gets item
        /// </summary>
        /// <param name="elevCorporationId">Item identifier</param>
        /// <returns>Item</returns>
        public virtual async Task<elev_corporation> GetElevCorporationByIdAsync(int elevCorporationId)
        {
            // Unlike the two list queries, this method adds no Deleted filter.
            return await _elevCorporationRepository.GetByIdAsync(elevCorporationId, cache => default);
        }

        public virtual async Task<IList<elev_corporation>> GetElevCorporationsByCustomerIdAsync(int customerId)
        {
            // Returns the customer's non-deleted corporations unpaged and unordered, or an empty
            // list when the customer has none.
            return (await _elevCorporationRepository.Table.Where(x => x.CustomerId == customerId && x.Deleted == false).ToListAsync());
        }

        /// <summary>
        /// Inserts an item
        /// </summary>
        /// <param name="elevCorporation">item</param>
        public virtual async Task InsertElevCorporationAsync(elev_corporation elevCorporation)
        {
            await _elevCorporationRepository.InsertAsync(elevCorporation);
        }

        /// <summary>
        /// Updates the item
        /// </summary>
        /// <param name="elevCorporation">item</param>
        public virtual async Task UpdateElevCorporationAsync(elev_corporation elevCorporation)
        {
            await _elevCorporationRepository.UpdateAsync(elevCorporation);
        }

        #endregion
    }
}
