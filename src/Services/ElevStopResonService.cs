using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// Represents the Elevator Stop Reson service implementation
    /// </summary>
    public class ElevStopResonService : IElevStopResonService   
    {
        #region Fields

        private readonly IRepository<elev_stop_reason> _elevStopResonRepository;

        #endregion

        #region Ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="ElevStopResonService"/> class.
        /// </summary>
        /// <param name="elevStopResonRepository">Elevator Stop Reson repository.</param>
        public ElevStopResonService(IRepository<elev_stop_reason> elevStopResonRepository)
        {
            _elevStopResonRepository = elevStopResonRepository;
        }

        #endregion

        #region Methods
          
        /// <summary>
        /// Gets all Elevator Sytop Resons
        /// </summary>
        /// <param name="searchText">searchText</param>
        /// <param name="pageIndex">pageIndex</param>
        /// <param name="pageSize">pageSize</param>
        /// <returns>Elevator Sytop Reson list</returns>
        public virtual async Task<IPagedList<elev_stop_reason>> GetAllElevStopResonsAsync(
            string searchText = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            // Same paging contract as the report search. With no text, every reason is
            // returned in one page by default.
            var all = await _elevStopResonRepository.GetAllPagedAsync(query =>
            {
                // Whitespace-only text does not filter, but the match itself uses the untrimmed
                // text.
                if (searchText?.Trim()?.Length > 0)
                {
                    // A null text column does not match. The null check keeps
                    // the condition a plain boolean when translated.
                    query = query.Where(s =>
                         (s.Name != null && s.Name.Contains(searchText)) ||
                         (s.Name != null && s.Name.Contains(searchText)) ||
                         (s.FullDesription != null && s.FullDesription.Contains(searchText)));
                }

              
                // Sorted by the Name text. Rows where Name is null sort wherever the
                // database puts nulls.
                return query.OrderBy(d => d.Name);
            }, pageIndex, pageSize);

            return all;
        }

        /// <summary>
        /// Get Elevator Sytop Reson by Id
        /// </summary>
        /// <param name="elevStopResonId">Elevator Sytop Reson identifier</param>
        /// <returns>Elevator Sytop Reson</returns>
        public virtual async Task<elev_stop_reason> GetElevStopResonByIdAsync(int elevStopResonId)
        {
            // Primary-key read that ignores isdeleted, so deleted reasons can still be resolved,
            // for example from older reports.
            return await _elevStopResonRepository.GetByIdAsync(elevStopResonId);
        }


        /// <summary>
        /// Insert Elevator Sytop Reson
        /// </summary>
        /// <param name="elevStopReson">Elevator Sytop Reson</param>
        public virtual async Task InsertElevStopResonAsync(elev_stop_reason elevStopReson)
        {
            await _elevStopResonRepository.InsertAsync(elevStopReson);
        }

        /// <summary>
        /// Update Elevator Sytop Reson
        /// </summary>
        /// <param name="elevStopReson">Elevator Sytop Reson</param>
        public virtual async Task UpdateElevStopResonAsync(elev_stop_reason elevStopReson)
        {
            await _elevStopResonRepository.UpdateAsync(elevStopReson);
        }

        /// <summary>
        /// Delete Elevator Sytop Reson
        /// </summary>
        /// <param name="elevStopReson">Elevator Sytop Reson</param>
        public virtual async Task DeleteElevStopResonAsync(elev_stop_reason elevStopReson)
        {
            // Any report that still points to this reason is not checked here.
            await _elevStopResonRepository.DeleteAsync(elevStopReson);
        }
        #endregion
    }
}
