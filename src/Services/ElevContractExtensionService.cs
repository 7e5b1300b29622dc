/*
 * Inserts, updates, deletes, fetches and lists contract extensions through their repository, and
 * passes every value and installment call on to the injected value service. That value service
 * hands installment calls on again to the installments service, so an installment written here
 * passes through two services before it reaches its repository. The list method builds one query
 * from an optional text filter, drops extensions flagged as deleted, then sorts and pages the
 * result. The single lookup by key applies no such flag filter.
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
    /// ElevContractExtension service; also handles the values and installments of an extension
    /// </summary>
    public partial class ElevContractExtensionService : IElevContractExtensionService
    {
        #region Fields

        private readonly IRepository<elev_contract_extension> _elevContractExtensionRepository;
        /// <summary>
        /// Receives every value and installment call this class exposes; this class holds no
        /// repository for either.
        /// </summary>
        private readonly IElevContractExtensionValueService _elevContractExtensionValueService;

        #endregion

        #region Ctor

        public ElevContractExtensionService(IRepository<elev_contract_extension> elevContractExtensionRepository,
            IElevContractExtensionValueService elevContractExtensionValueService)
        {
            _elevContractExtensionRepository = elevContractExtensionRepository;
            _elevContractExtensionValueService = elevContractExtensionValueService;
        }

        #endregion

        #region Methods

        #region elev_contract_extension

        /// <summary>
        /// Inserts a contract extension
        /// </summary>
        /// <param name="elevContractExtension">Contract extension</param>
        public virtual async Task InsertElevContractExtensionAsync(elev_contract_extension elevContractExtension)
        {
            // Writes the extension as given; no fields are checked or filled in here.
            await _elevContractExtensionRepository.InsertAsync(elevContractExtension);
        }

        /// <summary>
        /// Updates the contract extension
        /// </summary>
        /// <param name="elevContractExtension">Contract extension</param>
        public virtual async Task UpdateElevContractExtensionAsync(elev_contract_extension elevContractExtension)
        {
            await _elevContractExtensionRepository.UpdateAsync(elevContractExtension);
        }

        /// <summary>
        /// Deletes a contract extension
        /// </summary>
        /// <param name="elevContractExtension">Contract extension</param>
        public virtual async Task DeleteElevContractExtensionAsync(elev_contract_extension elevContractExtension)
        {
            await _elevContractExtensionRepository.DeleteAsync(elevContractExtension);
        }

        /// <summary>
        /// Gets a contract extension by identifier
        /// </summary>
        /// <param name="elevContractExtensionId">Contract extension identifier</param>
        public virtual async Task<elev_contract_extension> GetElevContractExtensionByIdAsync(int elevContractExtensionId)
        {
            // Looks the row up by key alone; unlike the list method, this path applies no Deleted
            // check of its own, and the lambda passed as the cache-key function returns default.
            return await _elevContractExtensionRepository.GetByIdAsync(elevContractExtensionId, cache => default);
        }

        /// <summary>
        /// Gets all contract extensions
        /// </summary>
        /// <param name="searchText">Text looked for in the title, greeting, opening and footer; null or empty for all</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        public virtual async Task<IPagedList<elev_contract_extension>> GetAllElevContractExtensionsAsync(string searchText = null,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // Table is a query that has not run yet, so each Where below only narrows the SQL that
            // ToPagedListAsync finally runs.
            var query = _elevContractExtensionRepository.Table;

            // A null or empty text adds no filter. A match in any one of the four columns is
            // enough, so searching for a word finds an extension whose footer alone holds it.
            if (!string.IsNullOrEmpty(searchText))
                query = query.Where(x => x.Title.Contains(searchText) || x.Greeting.Contains(searchText)
                    || x.Opening.Contains(searchText) || x.Footer.Contains(searchText));

            // Soft-deleted extensions are left out.
            query = query.Where(x => x.Deleted == false);

            // Latest extension date first, then newest record, so pages stay stable.
            query = query.OrderByDescending(x => x.ExtensionDateUtc).ThenByDescending(x => x.Id);

            // Pages count from zero: pageIndex 2 with pageSize 10 skips 20 rows and returns up to
            // the next 10. The default pageSize of int.MaxValue returns every match on page 0.
            return await query.ToPagedListAsync(pageIndex, pageSize);
        }

        #endregion

        #region elev_contractextension_value

        /// <summary>
        /// Each value call below goes unchanged to the value service, and its task is returned
        /// without being awaited here, so an exception from that async method surfaces when the
        /// caller awaits.
        /// </summary>
        public virtual Task InsertElevContractExtensionValueAsync(elev_contractextension_value elevContractExtensionValue) => _elevContractExtensionValueService.InsertElevContractExtensionValueAsync(elevContractExtensionValue);

        public virtual Task UpdateElevContractExtensionValueAsync(elev_contractextension_value elevContractExtensionValue) => _elevContractExtensionValueService.UpdateElevContractExtensionValueAsync(elevContractExtensionValue);

        public virtual Task DeleteElevContractExtensionValueAsync(elev_contractextension_value elevContractExtensionValue) => _elevContractExtensionValueService.DeleteElevContractExtensionValueAsync(elevContractExtensionValue);

        public virtual Task<elev_contractextension_value> GetElevContractExtensionValueByIdAsync(int elevContractExtensionValueId) => _elevContractExtensionValueService.GetElevContractExtensionValueByIdAsync(elevContractExtensionValueId);

        #endregion

        #region elev_contractextension_value_installments

        /// <summary>
        /// Installment calls go to the value service, which forwards them again to the installments
        /// service; there, delete removes only the given installment.
        /// </summary>
        public virtual Task InsertElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments elevContractExtensionValueInstallments) => _elevContractExtensionValueService.InsertElevContractExtensionValueInstallmentsAsync(elevContractExtensionValueInstallments);

        public virtual Task UpdateElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments elevContractExtensionValueInstallments) => _elevContractExtensionValueService.UpdateElevContractExtensionValueInstallmentsAsync(elevContractExtensionValueInstallments);

        public virtual Task DeleteElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments elevContractExtensionValueInstallments) => _elevContractExtensionValueService.DeleteElevContractExtensionValueInstallmentsAsync(elevContractExtensionValueInstallments);

        public virtual Task<elev_contractextension_value_installments> GetElevContractExtensionValueInstallmentsByIdAsync(int elevContractExtensionValueInstallmentsId) => _elevContractExtensionValueService.GetElevContractExtensionValueInstallmentsByIdAsync(elevContractExtensionValueInstallmentsId);

        #endregion

        #endregion
    }
}
