using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// sunt_elev_gen_external_door service
    /// </summary>
    public partial class ElevGenExternalDoorService : IElevGenExternalDoorService
    {
        #region Fields

        private readonly IRepository<elev_gen_external_door> _elev_gen_external_doorRepository;

        #endregion

        #region Ctor

        public ElevGenExternalDoorService(IRepository<elev_gen_external_door> elev_gen_external_doorRepository)
        {
            _elev_gen_external_doorRepository = elev_gen_external_doorRepository;
        }

        #endregion

        #region Fields

        #endregion

        #region Ctor


        #endregion

        #region Methods



        /// <summary>
        /// Gets sunt_elev_gen_external_door
        /// </summary>
        /// <param name="elevGenExternalDoorId">sunt_elev_gen_external_door identifier</param>
        /// <returns>sunt_elev_gen_external_door</returns>
        public virtual async Task<elev_gen_external_door> GetElevGenExternalDoorByIdAsync(int elevGenExternalDoorId)
        {
            // The cache key function returns default, so the lookup is made without a cache key.
            return await _elev_gen_external_doorRepository.GetByIdAsync(elevGenExternalDoorId, cache => default);
        }

        /// <summary>
        /// Gets sunt_elev_gen_external_door
        /// </summary>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>sunt_elev_gen_external_door list</returns>
        public virtual async Task<IPagedList<elev_gen_external_door>> GetAllElevGenExternalDoorsAsync(
 string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var query = from l in _elev_gen_external_doorRepository.Table
                        select l;
            if (!string.IsNullOrWhiteSpace(searchText))
                query = query.Where(l => l.Name.Contains(searchText));
            // With the default pageSize of int.MaxValue the first page holds every row; pageIndex
            // 1 with pageSize 25 skips 25 rows and returns at most 25, with the count of matching rows
            // attached.
            return await query.ToPagedListAsync(pageIndex, pageSize);
        }

        /// <summary>
        /// Inserts sunt_elev_gen_external_door
        /// </summary>
        /// <param name="elevGenExternalDoor">sunt_elev_gen_external_door</param>
        public virtual async Task InsertElevGenExternalDoorAsync(elev_gen_external_door elevGenExternalDoor)
        {
            await _elev_gen_external_doorRepository.InsertAsync(elevGenExternalDoor);
        }

        /// <summary>
        /// Updates the sunt_elev_gen_external_door
        /// </summary>
        /// <param name="elevGenExternalDoor">sunt_elev_gen_external_door</param>
        public virtual async Task UpdateElevGenExternalDoorAsync(elev_gen_external_door elevGenExternalDoor)
        {
            await _elev_gen_external_doorRepository.UpdateAsync(elevGenExternalDoor);
        }

        /// <summary>
        /// Deleted a sunt_elev_gen_external_door
        /// </summary>
        /// <param name="elevGenExternalDoor">sunt_elev_gen_external_door</param>
        public virtual async Task DeleteElevGenExternalDoorAsync(elev_gen_external_door elevGenExternalDoor)
        {
            // The entity passed in is handed straight to the repository delete.
            await _elev_gen_external_doorRepository.DeleteAsync(elevGenExternalDoor);
        }
        #endregion
    }
}
