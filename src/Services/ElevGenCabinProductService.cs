/*
 * Stores and reads the link records between cabins and products through one repository, which
 * every method here uses. Single records are fetched, inserted, updated or deleted by handing them
 * straight to the repository. List reads build a query on the repository's table, order it by Id
 * and then materialize it. Bulk deletion first loads every record for one cabin id and then
 * deletes that list in one call.
 */
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// ElevGenCabinProduct service
    /// </summary>
    public partial class ElevGenCabinProductService : IElevGenCabinProductService
    {
        #region Fields

        /// <summary>
        /// The service's only state; every method reads or writes through this repository.
        /// </summary>
        private readonly IRepository<elev_gen_cabin_product> _elevGenCabinProductRepository;

        #endregion

        #region Ctor

        public ElevGenCabinProductService(IRepository<elev_gen_cabin_product> elevGenCabinProductRepository)
        {
            _elevGenCabinProductRepository = elevGenCabinProductRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes an ElevGenCabinProduct
        /// </summary>
        /// <param name="elevGenCabinProduct">ElevGenCabinProduct</param>
        public virtual async Task DeleteElevGenCabinProductAsync(elev_gen_cabin_product elevGenCabinProduct)
        {
            await _elevGenCabinProductRepository.DeleteAsync(elevGenCabinProduct);
        }

        /// <summary>
        /// Deletes all ElevGenCabinProducts of an ElevGenCabin
        /// </summary>
        /// <param name="elevGenCabin">The ElevGenCabin identifier</param>
        public virtual async Task DeleteElevGenCabinProductsAsync(int elevGenCabin)
        {
            // The parameter is a cabin id, not a cabin. Only rows whose ElevGenCabinId equals it
            // are loaded, and the whole loaded list is then passed to the list overload of
            // DeleteAsync.
            var elevGenCabinProducts = await _elevGenCabinProductRepository.GetAllAsync(query =>
            {
                return query.Where(p => p.ElevGenCabinId == elevGenCabin);
            });
            await _elevGenCabinProductRepository.DeleteAsync(elevGenCabinProducts);
        }

        /// <summary>
        /// Gets ElevGenCabinProduct
        /// </summary>
        /// <param name="elevGenCabinProductId">The ElevGenCabinProduct identifier</param>
        /// <returns>ElevGenCabinProduct</returns>
        public virtual async Task<elev_gen_cabin_product> GetElevGenCabinProductByIdAsync(int elevGenCabinProductId)
        {
            return await _elevGenCabinProductRepository.GetByIdAsync(elevGenCabinProductId);
        }

        /// <summary>
        /// Gets all ElevGenCabinProducts
        /// </summary>
        /// <returns>ElevGenCabinProducts</returns>
        public virtual async Task<IList<elev_gen_cabin_product>> GetElevGenCabinProductsAsync()
        {
            // Ordering by ascending Id gives callers the same sequence on every call while the
            // data is unchanged.
            var query = from elevGenCabinProduct in _elevGenCabinProductRepository.Table
                orderby elevGenCabinProduct.Id
                select elevGenCabinProduct;
            // The query does not run until ToList. Task.Run performs that blocking read on a
            // thread-pool thread so the method can still be awaited.
            return await Task.Run(() => query.ToList());
        }

        /// <summary>
        /// Gets all ElevGenCabinProducts of an ElevGenCabin
        /// </summary>
        /// <returns>ElevGenCabinProducts</returns>
        public virtual async Task<IList<elev_gen_cabin_product>> GetElevGenCabinProductsByElevGenCabinIdAsync(int elevGenCabinId)
        {
            // Placing orderby before where still returns the filtered rows sorted by Id. For cabin
            // id 7 with link records whose Ids are 12, 5 and 9, the result is 5, 9, 12.
            var query = from elevGenCabinProduct in _elevGenCabinProductRepository.Table
                        orderby elevGenCabinProduct.Id
                        where elevGenCabinProduct.ElevGenCabinId == elevGenCabinId
                        select elevGenCabinProduct;
            // The filtered query is materialized the same way as in the unfiltered list read
            // above.
            return await Task.Run(() => query.ToList());
        }

        /// <summary>
        /// Inserts an ElevGenCabinProduct
        /// </summary>
        /// <param name="elevGenCabinProduct">ElevGenCabinProduct</param>
        public virtual async Task InsertElevGenCabinProductAsync(elev_gen_cabin_product elevGenCabinProduct)
        {
            await _elevGenCabinProductRepository.InsertAsync(elevGenCabinProduct);
        }

        /// <summary>
        /// Updates the ElevGenCabinProduct
        /// </summary>
        /// <param name="elevGenCabinProduct">ElevGenCabinProduct</param>
        public virtual async Task UpdateElevGenCabinProductAsync(elev_gen_cabin_product elevGenCabinProduct)
        {
            await _elevGenCabinProductRepository.UpdateAsync(elevGenCabinProduct);
        }


        #endregion
    }
}
