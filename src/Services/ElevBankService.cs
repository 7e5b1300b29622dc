using LinqToDB;
using LinqToDB.Async;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    public partial class ElevBankService : IElevBankService
    {
        #region Fields

        private readonly IRepository<elev_bank> _elevBankRepository;

        #endregion

        #region Ctor

        public ElevBankService(IRepository<elev_bank> elevBankRepository)
        {
            _elevBankRepository = elevBankRepository;
        }

        #endregion

        /// <summary>
        /// Deletes an ElevBank
        /// </summary>
        /// <param name="elevBank">ElevBank</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task DeleteElevBankAsync(elev_bank elevBank)
        {
            await _elevBankRepository.DeleteAsync(elevBank);
        }

        /// <summary>
        /// Gets all ElevBanks
        /// </summary>
        /// <param name="corporateId"></param>
        /// <param name="searchText"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public virtual async Task<IPagedList<elev_bank>> GetAllElevBanksAsync(int corporateId = 0, string? searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var query = _elevBankRepository.Table;
            // A corporateId of zero or less applies no company filter, so banks of all companies
            // are returned.
            if (corporateId > 0)
                query = query.Where(sc => sc.CorporateId == corporateId);

            // The search looks for the text anywhere in the bank name. A null or empty search
            // text returns all records.
            if (!string.IsNullOrEmpty(searchText))
                query = query.Where(transaction => transaction.Name.Contains(searchText));
#pragma warning restore CA1307

            // Newest records come first, so paging returns the same slices between requests.
            query = query.OrderByDescending(article => article.Id);

            // pageIndex starts at zero. With the default pageSize, every matching bank comes back
            // in one page.
            return await query.ToPagedListAsync(pageIndex, pageSize);
        }

        /// <summary>
        /// Gets a ElevBank by identifier
        /// </summary>
        /// <param name="elevBankId">elevBankId identifier</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task<elev_bank> GetElevBankByIdAsync(int elevBankId)
        {
            // Returning default as the cache key means this lookup reads from the database instead
            // of the cache.
            return await _elevBankRepository.GetByIdAsync(elevBankId, cache => default);
        }

        /// <summary>
        /// Inserts a ElevBank
        /// </summary>
        /// <param name="elevBank">ElevBank</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task InsertElevBankAsync(elev_bank elevBank)
        {
            await _elevBankRepository.InsertAsync(elevBank);
        }

        /// <summary>
        /// Updates the ElevBank
        /// </summary>
        /// <param name="elevBank">ElevBank</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task UpdateElevBankAsync(elev_bank elevBank)
        {
            await _elevBankRepository.UpdateAsync(elevBank);
        }

    }
}
