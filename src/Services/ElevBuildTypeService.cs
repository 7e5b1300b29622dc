using LinqToDB;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    public partial class ElevBuildTypeService : IElevBuildTypeService
    {
        #region Fields

        private readonly IRepository<elev_build_type> _elevBuildTypeRepository;

        #endregion

        #region Ctor

        public ElevBuildTypeService(IRepository<elev_build_type> elevBuildTypeRepository)
        {
            _elevBuildTypeRepository = elevBuildTypeRepository;
        }

        #endregion


        /// <summary>
        /// Deletes an ElevBuildType
        /// </summary>
        /// <param name="elevBuildType">ElevBuildType</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task DeleteElevBuildTypeAsync(elev_build_type elevBuildType)
        {
            await _elevBuildTypeRepository.DeleteAsync(elevBuildType);
        }

        /// <summary>
        /// Gets all ElevBuildTypes
        /// </summary>
        /// <param name="searchText"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public virtual async Task<IPagedList<elev_build_type>> GetAllElevBuildTypesAsync(
            string? searchText = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            var query = _elevBuildTypeRepository.Table;

            // A null or empty search text returns every build type. Otherwise only build types
            // whose name contains the text are kept.
            if (!string.IsNullOrEmpty(searchText))
                query = query.Where(build => build.Name.Contains(searchText));
#pragma warning restore CA1307

            // Sorting is by name in descending order, from Z to A, not by creation time as in the
            // other services.
            query = query.OrderByDescending(article => article.Name);

            // pageIndex starts at zero. For example, pageIndex 1 with pageSize 10 returns the 11th
            // to the 20th names. With the default pageSize everything comes back in one page.
            return await query.ToPagedListAsync(pageIndex, pageSize);
        }

        /// <summary>
        /// Gets an ElevBuildType by identifier
        /// </summary>
        /// <param name="elevBuildTypeId">elevBuildTypeId identifier</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task<elev_build_type> GetElevBuildTypeByIdAsync(int elevBuildTypeId)
        {
            // The cache key function returns default, so each call reads from the database instead
            // of the cache.
            return await _elevBuildTypeRepository.GetByIdAsync(elevBuildTypeId, cache => default);
        }

        /// <summary>
        /// Inserts an ElevBuildType
        /// </summary>
        /// <param name="elevBuildType">ElevBuildType</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task InsertElevBuildTypeAsync(elev_build_type elevBuildType)
        {
            await _elevBuildTypeRepository.InsertAsync(elevBuildType);
        }

        /// <summary>
        /// Updates the ElevBuildType
        /// </summary>
        /// <param name="elevBuildType">ElevBuildType</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task UpdateElevBuildTypeAsync(elev_build_type elevBuildType)
        {
            await _elevBuildTypeRepository.UpdateAsync(elevBuildType);
        }

    }
}
