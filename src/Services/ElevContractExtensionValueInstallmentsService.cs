/*
 * Keeps the installments of contract extension values in one repository. Single rows are inserted,
 * updated, fetched by key or deleted, and the rows of one value can be listed or deleted together.
 * Lists come back sorted by ascending Id and are loaded in full, with no paging. The value
 * service, and the extension service through it, forward their installment calls here.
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
    /// ElevContractExtensionValueInstallments service
    /// </summary>
    public partial class ElevContractExtensionValueInstallmentsService : IElevContractExtensionValueInstallmentsService
    {
        #region Fields

        /// <summary>
        /// The only store this class touches; no other service is called.
        /// </summary>
        private readonly IRepository<elev_contractextension_value_installments> _elevContractExtensionValueInstallmentsRepository;

        #endregion

        #region Ctor

        public ElevContractExtensionValueInstallmentsService(IRepository<elev_contractextension_value_installments> elevContractExtensionValueInstallmentsRepository)
        {
            _elevContractExtensionValueInstallmentsRepository = elevContractExtensionValueInstallmentsRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes an installment
        /// </summary>
        /// <param name="aWorkDetail">Installment</param>
        public virtual async Task DeleteElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments aWorkDetail)
        {
            // Removes only this installment; the value it belongs to is left unchanged.
            await _elevContractExtensionValueInstallmentsRepository.DeleteAsync(aWorkDetail);
        }

        /// <summary>
        /// Deletes all installments of a contract extension value
        /// </summary>
        /// <param name="elevContractExtensionValue">ElevContractExtensionValue identifier</param>
        public virtual async Task DeleteElevContractExtensionValueInstallmentssAsync(int elevContractExtensionValue)
        {
            // Deleting by parent first loads the matching rows and then passes them to the
            // repository's list delete, so every installment of that value is read into memory
            // before removal.
            var installments = await _elevContractExtensionValueInstallmentsRepository.GetAllAsync(query =>
            {
                // The value identifier is the only filter: with installments 4, 5 and 9 under
                // value 12, passing 12 selects all three and leaves the rows of other values
                // alone.
                return query.Where(i => i.ElevContractExtensionValueId == elevContractExtensionValue);
            });
            await _elevContractExtensionValueInstallmentsRepository.DeleteAsync(installments);
        }

        /// <summary>
        /// Gets an installment by identifier
        /// </summary>
        /// <param name="elevContractExtensionValueInstallmentsId">Installment identifier</param>
        public virtual async Task<elev_contractextension_value_installments> GetElevContractExtensionValueInstallmentsByIdAsync(int elevContractExtensionValueInstallmentsId)
        {
            // Lookup by primary key; the lambda passed as the cache-key function returns default.
            return await _elevContractExtensionValueInstallmentsRepository.GetByIdAsync(elevContractExtensionValueInstallmentsId, cache => default);
        }

        /// <summary>
        /// Gets the installments of a contract extension value
        /// </summary>
        /// <param name="elevContractExtensionValueId">ElevContractExtensionValue identifier</param>
        /// <returns>Installments in the order they were entered</returns>
        public virtual async Task<IList<elev_contractextension_value_installments>> GetElevContractExtensionValueInstallmentssByElevContractExtensionValueIdAsync(int elevContractExtensionValueId)
        {
            // Rows are sorted by ascending Id, so rows 7, 3 and 5 of one value come back as 3, 5,
            // 7; a value with no installments yields an empty list.
            var query = from installment in _elevContractExtensionValueInstallmentsRepository.Table
                        where installment.ElevContractExtensionValueId == elevContractExtensionValueId
                        orderby installment.Id
                        select installment;

            return await query.ToListAsync();
        }

        /// <summary>
        /// Gets all installments
        /// </summary>
        public virtual async Task<IList<elev_contractextension_value_installments>> GetElevContractExtensionValueInstallmentssAsync()
        {
            // Returns every installment of every value, unfiltered and unpaged, in ascending Id
            // order.
            var query = from installment in _elevContractExtensionValueInstallmentsRepository.Table
                        orderby installment.Id
                        select installment;

            return await query.ToListAsync();
        }

        /// <summary>
        /// Inserts an installment
        /// </summary>
        /// <param name="aWorkDetail">Installment</param>
        public virtual async Task InsertElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments aWorkDetail)
        {
            // Inserts the row as given; its value link is not checked here.
            await _elevContractExtensionValueInstallmentsRepository.InsertAsync(aWorkDetail);
        }

        /// <summary>
        /// Updates the installment
        /// </summary>
        /// <param name="aWorkDetail">Installment</param>
        public virtual async Task UpdateElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments aWorkDetail)
        {
            // Saves the row as given, so a changed ElevContractExtensionValueId moves it under
            // another value.
            await _elevContractExtensionValueInstallmentsRepository.UpdateAsync(aWorkDetail);
        }

        #endregion
    }
}
