/*
 * Gives async create, read, update and delete access to assay header records and their detail rows
 * through two injected nopCommerce repositories, and builds a filtered, paged list of assays. The
 * list method combines optional filters on approval, elevator number, AssayDate range and free
 * text into one query that runs only when the page is fetched. Each method makes a single
 * repository call, and nothing here links a header to its details, so changing one never touches
 * the other.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    public partial class ElevChangedPartsAssayService : IElevChangedPartsAssayService
    {
        #region Fields

        /// <summary>
        /// Detail-row repository; only the methods with Detail in their name use it.
        /// </summary>
        private readonly IRepository<elev_changed_parts_assay_detail> _elevChangedPartsAssayDetailRepository;
        /// <summary>
        /// Header repository, used by the list method and the header CRUD methods.
        /// </summary>
        private readonly IRepository<elev_changed_parts_assay> _elevChangedPartsAssayRepository;

        #endregion

        #region Ctor

        /// <summary>
        /// Both repositories come from dependency injection and are stored without null checks.
        /// </summary>
        public ElevChangedPartsAssayService(IRepository<elev_changed_parts_assay_detail> elevChangedPartsAssayDetailRepository,
                                            IRepository<elev_changed_parts_assay> elevChangedPartsAssayRepository)
        {
            _elevChangedPartsAssayDetailRepository = elevChangedPartsAssayDetailRepository;
            _elevChangedPartsAssayRepository = elevChangedPartsAssayRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes a elevChangedPartsAssay
        /// </summary>
        /// <param name="elevChangedPartsAssay">The elevChangedPartsAssay</param>
        public virtual async Task DeleteElevChangedPartsAssayAsync(elev_changed_parts_assay elevChangedPartsAssay)
        {
            await _elevChangedPartsAssayRepository.DeleteAsync(elevChangedPartsAssay);
        }
        public virtual async Task DeleteElevChangedPartsAssayDetailAsync(elev_changed_parts_assay_detail elevChangedPartsAssayDetail)
        {
            await _elevChangedPartsAssayDetailRepository.DeleteAsync(elevChangedPartsAssayDetail);
        }

        /// <summary>
        /// Gets all elevChangedPartsAssays
        /// </summary>
        /// <param name="searchText">Search text searches across Region and ElevatorNum</param>
        public virtual async Task<IPagedList<elev_changed_parts_assay>> GetAllElevChangedPartsAssaysAsync(bool customerApproved = false, string elevatorNum = null,
            DateTime? createdFromUtc = null, DateTime? createdToUtc = null, string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // The table is an unexecuted query; each filter below adds an AND condition to it, so
            // an assay must pass every filter that is set.
            var query = _elevChangedPartsAssayRepository.Table;

            // false means no approval filter, not unapproved only: with the default false,
            // approved and unapproved assays are both returned.
            if (customerApproved)
                query = query.Where(x => x.CustomerApproved);
            // Exact match, unlike searchText: elevatorNum "E12" matches only "E12", while
            // searchText "E12" would also match "E123".
            if (!string.IsNullOrEmpty(elevatorNum))
                query = query.Where(x => x.ElevatorNum == elevatorNum);
            // Although named created, both bounds are compared with AssayDate and include the
            // boundary; each is skipped when null, so passing only createdFromUtc gives an
            // open-ended range, and a createdToUtc at midnight leaves out assays later that same
            // day.
            if (createdFromUtc.HasValue)
                query = query.Where(x => x.AssayDate >= createdFromUtc.Value);
            if (createdToUtc.HasValue)
                query = query.Where(x => x.AssayDate <= createdToUtc.Value);

            // Keeps assays whose Region or ElevatorNum contains the text; a null column drops out
            // of its side of the OR, and null or empty text adds no filter.
            if (!string.IsNullOrEmpty(searchText))
                query = query.Where(x => (x.Region != null && x.Region.Contains(searchText)) ||
                                         (x.ElevatorNum != null && x.ElevatorNum.Contains(searchText))
                );

            // Highest Id first, which also gives paging a stable order.
            query = query.OrderByDescending(x => x.Id);

            // pageIndex is zero-based: pageIndex 0 with pageSize 25 returns the 25 highest-Id
            // matches, and the default pageSize of int.MaxValue returns every match at once.
            return await query.ToPagedListAsync(pageIndex, pageSize);
        }

        /// <summary>
        /// Gets a elevChangedPartsAssay
        /// </summary>
        /// <param name="elevChangedPartsAssayId">The elevChangedPartsAssay identifier</param>
        /// <returns>A task that represents the asynchronous operation. The task result contains the elev_changed_parts_assay</returns>
        public virtual async Task<elev_changed_parts_assay> GetElevChangedPartsAssayByIdAsync(int elevChangedPartsAssayId)
        {
            // Returns the repository lookup result as is, without an existence check.
            return await _elevChangedPartsAssayRepository.GetByIdAsync(elevChangedPartsAssayId);
        }
        public virtual async Task<elev_changed_parts_assay_detail> GetElevChangedPartsAssayDetailByIdAsync(int elevChangedPartsAssayDetailId)
        {
            return await _elevChangedPartsAssayDetailRepository.GetByIdAsync(elevChangedPartsAssayDetailId);
        }

        /// <summary>
        /// Inserts a elevChangedPartsAssay
        /// </summary>
        /// <param name="elevChangedPartsAssay">The elevChangedPartsAssay</param>
        public virtual async Task InsertElevChangedPartsAssayAsync(elev_changed_parts_assay elevChangedPartsAssay)
        {
            await _elevChangedPartsAssayRepository.InsertAsync(elevChangedPartsAssay);
        }
        public virtual async Task InsertElevChangedPartsAssayDetailAsync(elev_changed_parts_assay_detail elevChangedPartsAssayDetail)
        {
            await _elevChangedPartsAssayDetailRepository.InsertAsync(elevChangedPartsAssayDetail);
        }

        /// <summary>
        /// Updates the elevChangedPartsAssay
        /// </summary>
        /// <param name="elevChangedPartsAssay">The elevChangedPartsAssay</param>
        public virtual async Task UpdateElevChangedPartsAssayAsync(elev_changed_parts_assay elevChangedPartsAssay)
        {
            await _elevChangedPartsAssayRepository.UpdateAsync(elevChangedPartsAssay);
        }
        public virtual async Task UpdateElevChangedPartsAssayDetailAsync(elev_changed_parts_assay_detail elevChangedPartsAssayDetail)
        {
            await _elevChangedPartsAssayDetailRepository.UpdateAsync(elevChangedPartsAssayDetail);
        }
        #endregion
    }
}
