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
        private readonly IRepository<elev_contractextension_value> _elevContractExtensionValueRepository;
        private readonly IRepository<elev_contractextension_value_installments> _elevContractExtensionValueInstallmentsRepository;

        #endregion

        #region Ctor

        public ElevContractExtensionService(IRepository<elev_contract_extension> elevContractExtensionRepository,
            IRepository<elev_contractextension_value> elevContractExtensionValueRepository,
            IRepository<elev_contractextension_value_installments> elevContractExtensionValueInstallmentsRepository)
        {
            _elevContractExtensionRepository = elevContractExtensionRepository;
            _elevContractExtensionValueRepository = elevContractExtensionValueRepository;
            _elevContractExtensionValueInstallmentsRepository = elevContractExtensionValueInstallmentsRepository;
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
            var query = _elevContractExtensionRepository.Table;

            if (!string.IsNullOrEmpty(searchText))
                query = query.Where(x => x.Title.Contains(searchText) || x.Greeting.Contains(searchText)
                    || x.Opening.Contains(searchText) || x.Footer.Contains(searchText));

            // Soft-deleted extensions are left out.
            query = query.Where(x => x.Deleted == false);

            // Latest extension date first, then newest record, so pages stay stable.
            query = query.OrderByDescending(x => x.ExtensionDateUtc).ThenByDescending(x => x.Id);

            return await query.ToPagedListAsync(pageIndex, pageSize);
        }

        #endregion

        #region elev_contractextension_value

        /// <summary>
        /// Inserts a contract extension value
        /// </summary>
        public virtual async Task InsertElevContractExtensionValueAsync(elev_contractextension_value elevContractExtensionValueInstallments)
        {
            await _elevContractExtensionValueRepository.InsertAsync(elevContractExtensionValueInstallments);
        }

        /// <summary>
        /// Updates the contract extension value
        /// </summary>
        public virtual async Task UpdateElevContractExtensionValueAsync(elev_contractextension_value elevContractExtensionValueInstallments)
        {
            await _elevContractExtensionValueRepository.UpdateAsync(elevContractExtensionValueInstallments);
        }

        /// <summary>
        /// Deletes a contract extension value
        /// </summary>
        public virtual async Task DeleteElevContractExtensionValueAsync(elev_contractextension_value elevContractExtensionValueInstallments)
        {
            await _elevContractExtensionValueRepository.DeleteAsync(elevContractExtensionValueInstallments);
        }

        /// <summary>
        /// Gets a contract extension value by identifier
        /// </summary>
        public virtual async Task<elev_contractextension_value> GetElevContractExtensionValueByIdAsync(int elevContractExtensionValueInstallmentsId)
        {
            return await _elevContractExtensionValueRepository.GetByIdAsync(elevContractExtensionValueInstallmentsId, cache => default);
        }

        #endregion

        #region elev_contractextension_value_installments

        /// <summary>
        /// Inserts a contract extension value installment
        /// </summary>
        public virtual async Task InsertElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments elevContractExtensionValueInstallments)
        {
            await _elevContractExtensionValueInstallmentsRepository.InsertAsync(elevContractExtensionValueInstallments);
        }

        /// <summary>
        /// Updates the contract extension value installment
        /// </summary>
        public virtual async Task UpdateElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments elevContractExtensionValueInstallments)
        {
            await _elevContractExtensionValueInstallmentsRepository.UpdateAsync(elevContractExtensionValueInstallments);
        }

        /// <summary>
        /// Deletes a contract extension value installment
        /// </summary>
        public virtual async Task DeleteElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments elevContractExtensionValueInstallments)
        {
            await _elevContractExtensionValueInstallmentsRepository.DeleteAsync(elevContractExtensionValueInstallments);
        }

        /// <summary>
        /// Gets a contract extension value installment by identifier
        /// </summary>
        public virtual async Task<elev_contractextension_value_installments> GetElevContractExtensionValueInstallmentsByIdAsync(int elevContractExtensionValueInstallmentsId)
        {
            return await _elevContractExtensionValueInstallmentsRepository.GetByIdAsync(elevContractExtensionValueInstallmentsId, cache => default);
        }

        #endregion

        #endregion
    }
}
