/*
 * Provides data access for emergency-security records and for the product rows linked to them,
 * each through its own repository. Reads go straight to the repositories: a single record by
 * identifier, a paged list of parent records optionally filtered by name text, or all product rows
 * for one parent identifier. Writes pass the given entity unchanged to the matching repository's
 * insert, update or delete, with no checks and no coordination between the two tables. The class
 * keeps no state beyond the two repositories, so its methods need no particular call order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using System.Collections;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// sunt_elev_gen_emergency_security service
    /// </summary>
    public partial class ElevGenEmergencySecurityService : IElevGenEmergencySecurityService
    {
        #region Fields

        /// <summary>
        /// Each product row points to its parent record through ElevGenEmergencySecurityId, the
        /// column that GetAllElevGenEmergencySecurityDProductsAsync filters on.
        /// </summary>
        private readonly IRepository<elev_gen_emergency_security_product> _elev_gen_emergency_security_productRepository;
        /// <summary>
        /// Parent records; this is the only table that GetAllElevGenEmergencySecuritysAsync
        /// searches and pages.
        /// </summary>
        private readonly IRepository<elev_gen_emergency_security> _elev_gen_emergency_securityRepository;

        #endregion

        #region Ctor

        /// <summary>
        /// Both repositories come from the caller and are stored as they are; the class creates
        /// neither of them.
        /// </summary>
        public ElevGenEmergencySecurityService(IRepository<elev_gen_emergency_security_product> elev_gen_emergency_security_productRepository,
                                               IRepository<elev_gen_emergency_security> elev_gen_emergency_securityRepository)
        {
            _elev_gen_emergency_security_productRepository = elev_gen_emergency_security_productRepository;
            _elev_gen_emergency_securityRepository = elev_gen_emergency_securityRepository;
        }

        #endregion

        #region Fields

        #endregion

        #region Ctor


        #endregion

        #region Methods



        /// <summary>
        /// Gets sunt_elev_gen_emergency_security
        /// </summary>
        /// <param name="elevGenEmergencySecurityId">sunt_elev_gen_emergency_security identifier</param>
        /// <returns>sunt_elev_gen_emergency_security</returns>
        public virtual async Task<elev_gen_emergency_security> GetElevGenEmergencySecurityByIdAsync(int elevGenEmergencySecurityId)
        {
            // Returns whatever the repository yields for this identifier, with no further
            // filtering.
            return await _elev_gen_emergency_securityRepository.GetByIdAsync(elevGenEmergencySecurityId);
        }

        /// <summary>
        /// Gets sunt_elev_gen_emergency_security
        /// </summary>
        /// <param name="elevManufactureOfId"></param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>sunt_elev_gen_emergency_security list</returns>
        public virtual async Task<IPagedList<elev_gen_emergency_security>> GetAllElevGenEmergencySecuritysAsync(
            int elevManufactureOfId = 0,
            string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // The query is only composed here; nothing runs against the database until
            // ToPagedListAsync runs it.
            var query = from l in _elev_gen_emergency_securityRepository.Table
                        select l;
            // Null, empty or whitespace-only text leaves every row in; otherwise a record matches
            // when its Name contains the text, so "gate" matches "Main gate".
            if (!string.IsNullOrWhiteSpace(searchText))
                query = query.Where(l => l.Name.Contains(searchText));
            // ToPagedListAsync also counts the matching rows, so the returned list carries the total
            // row count; pageIndex 2 with pageSize 10 skips 20 rows and takes up to 10.
            return await query.ToPagedListAsync(pageIndex, pageSize);
        }
        public virtual async Task<IList<elev_gen_emergency_security_product>> GetAllElevGenEmergencySecurityDProductsAsync(int elevGenEmergencySecurityId)
        {
            // Only product rows whose ElevGenEmergencySecurityId equals the given identifier
            // are returned; an identifier with no linked rows gives an empty list.
            var query = _elev_gen_emergency_security_productRepository.Table.Where(p => p.ElevGenEmergencySecurityId == elevGenEmergencySecurityId);

            // ToList runs the query here and copies the matching rows into a new list, so later
            // changes to the table do not alter the returned list.
            return query.ToList();
        }
        public virtual async Task<elev_gen_emergency_security_product> GetElevGenEmergencySecurityProductByIdAsync(int elevGenEmergencySecurityProductId)
        {
            // Looks up a single product row by its own identifier, not by the identifier of its
            // parent.
            return await _elev_gen_emergency_security_productRepository.GetByIdAsync(elevGenEmergencySecurityProductId);
        }


        /// <summary>
        /// Inserts sunt_elev_gen_emergency_security
        /// </summary>
        /// <param name="elevGenEmergencySecurity">sunt_elev_gen_emergency_security</param>
        public virtual async Task InsertElevGenEmergencySecurityAsync(elev_gen_emergency_security elevGenEmergencySecurity)
        {
            // The entity goes straight to the repository; the class neither validates it nor
            // assigns its identifier.
            await _elev_gen_emergency_securityRepository.InsertAsync(elevGenEmergencySecurity);
        }
        public virtual async Task InsertElevGenEmergencySecurityProductAsync(elev_gen_emergency_security_product elevGenEmergencySecurityProduct)
        {
            await _elev_gen_emergency_security_productRepository.InsertAsync(elevGenEmergencySecurityProduct);
        }

        /// <summary>
        /// Updates the sunt_elev_gen_emergency_security
        /// </summary>
        /// <param name="elevGenEmergencySecurity">sunt_elev_gen_emergency_security</param>
        public virtual async Task UpdateElevGenEmergencySecurityAsync(elev_gen_emergency_security elevGenEmergencySecurity)
        {
            await _elev_gen_emergency_securityRepository.UpdateAsync(elevGenEmergencySecurity);
        }
        public virtual async Task UpdateElevGenEmergencySecurityProductAsync(elev_gen_emergency_security_product elevGenEmergencySecurityProduct)
        {
            await _elev_gen_emergency_security_productRepository.UpdateAsync(elevGenEmergencySecurityProduct);
        }

        /// <summary>
        /// Deleted a sunt_elev_gen_emergency_security
        /// </summary>
        /// <param name="elevGenEmergencySecurity">sunt_elev_gen_emergency_security</param>
        public virtual async Task DeleteElevGenEmergencySecurityAsync(elev_gen_emergency_security elevGenEmergencySecurity)
        {
            // Only the given parent record is deleted; within this class, linked product rows are
            // removed only through DeleteElevGenEmergencySecurityProductAsync.
            await _elev_gen_emergency_securityRepository.DeleteAsync(elevGenEmergencySecurity);
        }
        public virtual async Task DeleteElevGenEmergencySecurityProductAsync(elev_gen_emergency_security_product elevGenEmergencySecurityProduct)
        {
            await _elev_gen_emergency_security_productRepository.DeleteAsync(elevGenEmergencySecurityProduct);
        }
        #endregion
    }
}
