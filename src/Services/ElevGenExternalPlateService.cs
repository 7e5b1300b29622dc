using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// sunt_elev_gen_external_plate service
    /// </summary>
    public partial class ElevGenExternalPlateService : IElevGenExternalPlateService
    {
        #region Fields

        private readonly IRepository<elev_gen_external_plate> _elev_gen_external_plateRepository;

        #endregion

        #region Ctor

        public ElevGenExternalPlateService(IRepository<elev_gen_external_plate> elev_gen_external_plateRepository)
        {
            _elev_gen_external_plateRepository = elev_gen_external_plateRepository;
        }

        #endregion

        #region Fields

        #endregion

        #region Ctor


        #endregion

        #region Methods



        /// <summary>
        /// Gets sunt_elev_gen_external_plate
        /// </summary>
        /// <param name="elevGenExternalPlateId">sunt_elev_gen_external_plate identifier</param>
        /// <returns>sunt_elev_gen_external_plate</returns>
        public virtual async Task<elev_gen_external_plate> GetElevGenExternalPlateByIdAsync(int elevGenExternalPlateId)
        {
            // The cache key function returns default, so the lookup is made without a cache key.
            return await _elev_gen_external_plateRepository.GetByIdAsync(elevGenExternalPlateId, cache => default);
        }

        /// <summary>
        /// Gets sunt_elev_gen_external_plate
        /// </summary>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>sunt_elev_gen_external_plate list</returns>
        public virtual async Task<IPagedList<elev_gen_external_plate>> GetAllElevGenExternalPlatesAsync(
 string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var query = from l in _elev_gen_external_plateRepository.Table
                        select l;
            if (!string.IsNullOrWhiteSpace(searchText))
                query = query.Where(l => l.Name.Contains(searchText));
            // With the default pageSize of int.MaxValue the first page holds every row; pageIndex
            // 3 with pageSize 10 skips 30 rows and returns at most 10, with the count of matching rows
            // attached.
            return await query.ToPagedListAsync(pageIndex, pageSize);
        }

        /// <summary>
        /// Inserts sunt_elev_gen_external_plate
        /// </summary>
        /// <param name="elevGenExternalPlate">sunt_elev_gen_external_plate</param>
        public virtual async Task InsertElevGenExternalPlateAsync(elev_gen_external_plate elevGenExternalPlate)
        {
            await _elev_gen_external_plateRepository.InsertAsync(elevGenExternalPlate);
        }

        /// <summary>
        /// Updates the sunt_elev_gen_external_plate
        /// </summary>
        /// <param name="elevGenExternalPlate">sunt_elev_gen_external_plate</param>
        public virtual async Task UpdateElevGenExternalPlateAsync(elev_gen_external_plate elevGenExternalPlate)
        {
            await _elev_gen_external_plateRepository.UpdateAsync(elevGenExternalPlate);
        }

        /// <summary>
        /// Deleted a sunt_elev_gen_external_plate
        /// </summary>
        /// <param name="elevGenExternalPlate">sunt_elev_gen_external_plate</param>
        public virtual async Task DeleteElevGenExternalPlateAsync(elev_gen_external_plate elevGenExternalPlate)
        {
            // The entity passed in is handed straight to the repository delete.
            await _elev_gen_external_plateRepository.DeleteAsync(elevGenExternalPlate);
        }
        #endregion
    }
}
