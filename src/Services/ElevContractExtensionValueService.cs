using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// ElevContractExtensionValue service; also handles the installments of a value
    /// </summary>
    public partial class ElevContractExtensionValueService : IElevContractExtensionValueService
    {
        #region Fields

        private readonly IRepository<elev_contractextension_value> _elevContractExtensionValueRepository;
        private readonly IElevContractExtensionValueInstallmentsService _elevContractExtensionValueInstallmentsService;

        #endregion

        #region Ctor

        public ElevContractExtensionValueService(IRepository<elev_contractextension_value> elevContractExtensionValueRepository,
            IElevContractExtensionValueInstallmentsService elevContractExtensionValueInstallmentsService)
        {
            _elevContractExtensionValueRepository = elevContractExtensionValueRepository;
            _elevContractExtensionValueInstallmentsService = elevContractExtensionValueInstallmentsService;
        }

        #endregion

        #region Methods

        #region elev_contractextension_value

        /// <summary>
        /// Inserts a contract extension value
        /// </summary>
        /// <param name="elevContractExtensionValue">Contract extension value</param>
        public virtual async Task InsertElevContractExtensionValueAsync(elev_contractextension_value elevContractExtensionValue)
        {
            await _elevContractExtensionValueRepository.InsertAsync(elevContractExtensionValue);
        }

        /// <summary>
        /// Updates the contract extension value
        /// </summary>
        /// <param name="elevContractExtensionValue">Contract extension value</param>
        public virtual async Task UpdateElevContractExtensionValueAsync(elev_contractextension_value elevContractExtensionValue)
        {
            await _elevContractExtensionValueRepository.UpdateAsync(elevContractExtensionValue);
        }

        /// <summary>
        /// Deletes a contract extension value
        /// </summary>
        /// <param name="elevContractExtensionValue">Contract extension value</param>
        public virtual async Task DeleteElevContractExtensionValueAsync(elev_contractextension_value elevContractExtensionValue)
        {
            await _elevContractExtensionValueRepository.DeleteAsync(elevContractExtensionValue);
        }

        /// <summary>
        /// Gets a contract extension value by identifier
        /// </summary>
        /// <param name="elevContractExtensionValueId">Contract extension value identifier</param>
        public virtual async Task<elev_contractextension_value> GetElevContractExtensionValueByIdAsync(int elevContractExtensionValueId)
        {
            return await _elevContractExtensionValueRepository.GetByIdAsync(elevContractExtensionValueId, cache => default);
        }

        /// <summary>
        /// Gets all contract extension values
        /// </summary>
        /// <param name="searchText">Text looked for in the name, description and written price; null or empty for all</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        public virtual async Task<IPagedList<elev_contractextension_value>> GetAllElevContractExtensionValuesAsync(string searchText = null,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var query = _elevContractExtensionValueRepository.Table;

            if (!string.IsNullOrEmpty(searchText))
                query = query.Where(x => x.Name.Contains(searchText) || x.Description.Contains(searchText)
                    || x.WrittenPrice.Contains(searchText));

            // Newest values first, so paging returns the same slices between requests.
            query = query.OrderByDescending(x => x.Id);

            return await query.ToPagedListAsync(pageIndex, pageSize);
        }

        #endregion

        #region elev_contractextension_value_installments

        public virtual Task InsertElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments elevContractExtensionValueInstallments) => _elevContractExtensionValueInstallmentsService.InsertElevContractExtensionValueInstallmentsAsync(elevContractExtensionValueInstallments);

        public virtual Task UpdateElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments elevContractExtensionValueInstallments) => _elevContractExtensionValueInstallmentsService.UpdateElevContractExtensionValueInstallmentsAsync(elevContractExtensionValueInstallments);

        public virtual Task DeleteElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments elevContractExtensionValueInstallments) => _elevContractExtensionValueInstallmentsService.DeleteElevContractExtensionValueInstallmentsAsync(elevContractExtensionValueInstallments);

        public virtual Task<elev_contractextension_value_installments> GetElevContractExtensionValueInstallmentsByIdAsync(int elevContractExtensionValueInstallmentsId) => _elevContractExtensionValueInstallmentsService.GetElevContractExtensionValueInstallmentsByIdAsync(elevContractExtensionValueInstallmentsId);

        #endregion

        #endregion
    }
}
