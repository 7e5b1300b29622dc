/*
 * Stores the product rows linked to emergency security entries in one repository. Single rows are
 * inserted, updated, fetched by key or deleted. The rows of one entry can be listed or deleted
 * together, and all rows can be listed at once. Lists are sorted by ascending Id and loaded whole,
 * with no paging, and deleting by entry first loads the matching rows and then deletes that list.
 */
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// ElevGenEmergencySecurityProduct service
    /// </summary>
    public partial class ElevGenEmergencySecurityProductService : IElevGenEmergencySecurityProductService
    {
        #region Fields

        /// <summary>
        /// The only store this class uses; no other service is injected.
        /// </summary>
        private readonly IRepository<elev_gen_emergency_security_product> _elevGenEmergencySecurityProductRepository;

        #endregion

        #region Ctor

        public ElevGenEmergencySecurityProductService(IRepository<elev_gen_emergency_security_product> elevGenEmergencySecurityProductRepository)
        {
            _elevGenEmergencySecurityProductRepository = elevGenEmergencySecurityProductRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes an ElevGenEmergencySecurityProduct
        /// </summary>
        /// <param name="aWorkDetail">ElevGenEmergencySecurityProduct</param>
        public virtual async Task DeleteElevGenEmergencySecurityProductAsync(elev_gen_emergency_security_product aWorkDetail)
        {
            // Removes only this product link; the emergency security entry is left unchanged.
            await _elevGenEmergencySecurityProductRepository.DeleteAsync(aWorkDetail);
        }

        /// <summary>
        /// Deletes all ElevGenEmergencySecurityProducts of an ElevGenEmergencySecurity
        /// </summary>
        /// <param name="elevGenEmergencySecurity">The ElevGenEmergencySecurity identifier</param>
        public virtual async Task DeleteElevGenEmergencySecurityProductsAsync(int elevGenEmergencySecurity)
        {
            // The rows are read into memory before deletion; if the entry has none, an empty list
            // is passed on to the repository.
            var elevGenEmergencySecurityProducts = await _elevGenEmergencySecurityProductRepository.GetAllAsync(query =>
            {
                // The entry identifier is the only filter: passing 8 removes every product row
                // whose ElevGenEmergencySecurityId is 8, whatever product it names.
                return query.Where(p => p.ElevGenEmergencySecurityId == elevGenEmergencySecurity);
            });
            await _elevGenEmergencySecurityProductRepository.DeleteAsync(elevGenEmergencySecurityProducts);
        }

        /// <summary>
        /// Gets an ElevGenEmergencySecurityProduct
        /// </summary>
        /// <param name="elevGenEmergencySecurityProductId">The ElevGenEmergencySecurityProduct identifier</param>
        public virtual async Task<elev_gen_emergency_security_product> GetElevGenEmergencySecurityProductByIdAsync(int elevGenEmergencySecurityProductId)
        {
            // Unlike the by-key lookups of the other services, this one passes no cache-key
            // function, so the repository's default for that parameter applies.
            return await _elevGenEmergencySecurityProductRepository.GetByIdAsync(elevGenEmergencySecurityProductId);
        }

        /// <summary>
        /// Gets the ElevGenEmergencySecurityProducts of an ElevGenEmergencySecurity
        /// </summary>
        /// <param name="elevGenEmergencySecurityId">The ElevGenEmergencySecurity identifier</param>
        public virtual async Task<IList<elev_gen_emergency_security_product>> GetElevGenEmergencySecurityProductsByElevGenEmergencySecurityIdAsync(
            int elevGenEmergencySecurityId)
        {
            // Returns the rows of one entry in ascending Id order, so Ids 12, 10 and 11 come back
            // as 10, 11, 12; an entry with no products yields an empty list.
            var query = from elevGenEmergencySecurityProduct in _elevGenEmergencySecurityProductRepository.Table
                        where elevGenEmergencySecurityProduct.ElevGenEmergencySecurityId == elevGenEmergencySecurityId
                        orderby elevGenEmergencySecurityProduct.Id
                        select elevGenEmergencySecurityProduct;

            return await query.ToListAsync();
        }

        /// <summary>
        /// Gets all ElevGenEmergencySecurityProducts
        /// </summary>
        public virtual async Task<IList<elev_gen_emergency_security_product>> GetElevGenEmergencySecurityProductsAsync()
        {
            // Returns every row across all entries in one unpaged list, so its size grows with the
            // whole table.
            var query = from elevGenEmergencySecurityProduct in _elevGenEmergencySecurityProductRepository.Table
                        orderby elevGenEmergencySecurityProduct.Id
                        select elevGenEmergencySecurityProduct;

            return await query.ToListAsync();
        }

        /// <summary>
        /// Inserts an ElevGenEmergencySecurityProduct
        /// </summary>
        /// <param name="aWorkDetail">ElevGenEmergencySecurityProduct</param>
        public virtual async Task InsertElevGenEmergencySecurityProductAsync(elev_gen_emergency_security_product aWorkDetail)
        {
            // Inserts the row as given; its entry link is not checked here.
            await _elevGenEmergencySecurityProductRepository.InsertAsync(aWorkDetail);
        }

        /// <summary>
        /// Updates the ElevGenEmergencySecurityProduct
        /// </summary>
        /// <param name="aWorkDetail">ElevGenEmergencySecurityProduct</param>
        public virtual async Task UpdateElevGenEmergencySecurityProductAsync(elev_gen_emergency_security_product aWorkDetail)
        {
            // Saves the row as given, so a changed ElevGenEmergencySecurityId moves it to another
            // entry.
            await _elevGenEmergencySecurityProductRepository.UpdateAsync(aWorkDetail);
        }

        #endregion
    }
}
