using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// ElevWarrantyCard service; also handles the visits of a card
    /// </summary>
    public partial class ElevWarrantyCardService : IElevWarrantyCardService
    {
        #region Fields

        private readonly IRepository<elev_warranty_card> _elevWarrantyCardRepository;
        private readonly IRepository<elev_warranty_card_visit> _elevWarrantyCardVisitRepository;

        #endregion

        #region Ctor

        public ElevWarrantyCardService(IRepository<elev_warranty_card> elevWarrantyCardRepository,
            IRepository<elev_warranty_card_visit> elevWarrantyCardVisitRepository)
        {
            _elevWarrantyCardRepository = elevWarrantyCardRepository;
            _elevWarrantyCardVisitRepository = elevWarrantyCardVisitRepository;
        }

        #endregion

        #region Methods

        #region elev_warranty_card

        /// <summary>
        /// Inserts a warranty card
        /// </summary>
        /// <param name="elevWarrantyCard">Warranty card</param>
        public virtual async Task InsertElevWarrantyCardAsync(elev_warranty_card elevWarrantyCard)
        {
            await _elevWarrantyCardRepository.InsertAsync(elevWarrantyCard);
        }

        /// <summary>
        /// Updates the warranty card
        /// </summary>
        /// <param name="elevWarrantyCard">Warranty card</param>
        public virtual async Task UpdateElevWarrantyCardAsync(elev_warranty_card elevWarrantyCard)
        {
            await _elevWarrantyCardRepository.UpdateAsync(elevWarrantyCard);
        }

        /// <summary>
        /// Deletes a warranty card
        /// </summary>
        /// <param name="elevWarrantyCard">Warranty card</param>
        public virtual async Task DeleteElevWarrantyCardAsync(elev_warranty_card elevWarrantyCard)
        {
            await _elevWarrantyCardRepository.DeleteAsync(elevWarrantyCard);
        }

        /// <summary>
        /// Gets a warranty card by identifier
        /// </summary>
        /// <param name="elevWarrantyCardId">Warranty card identifier</param>
        public virtual async Task<elev_warranty_card> GetElevWarrantyCardByIdAsync(int elevWarrantyCardId)
        {
            return await _elevWarrantyCardRepository.GetByIdAsync(elevWarrantyCardId, cache => default);
        }

        /// <summary>
        /// Gets all warranty cards
        /// </summary>
        /// <param name="customerId">Customer identifier; 0 for all</param>
        /// <param name="contractId">Contract identifier; 0 for all</param>
        /// <param name="elevatorNum">Elevator number (exact match); null or empty for all</param>
        /// <param name="startRangeUtc">Warranty start from (inclusive); null for no bound</param>
        /// <param name="endRangeUtc">Warranty start to (inclusive); null for no bound</param>
        /// <param name="searchText">Text looked for in the name, description and elevator number</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        public virtual async Task<IPagedList<elev_warranty_card>> GetAllElevWarrantyCardsAsync(int customerId = 0,
            int contractId = 0, string elevatorNum = null, DateTime? startRangeUtc = null, DateTime? endRangeUtc = null,
            string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var query = _elevWarrantyCardRepository.Table;

            if (customerId > 0)
                query = query.Where(x => x.CustomerId == customerId);

            if (contractId > 0)
                query = query.Where(x => x.ContractId == contractId);

            if (!string.IsNullOrEmpty(elevatorNum))
                query = query.Where(x => x.ElevatorNum == elevatorNum);

            // The range applies to the start of the warranty.
            if (startRangeUtc.HasValue)
                query = query.Where(x => x.WarrantyStartDateUtc >= startRangeUtc.Value);

            if (endRangeUtc.HasValue)
                query = query.Where(x => x.WarrantyStartDateUtc <= endRangeUtc.Value);

            if (!string.IsNullOrEmpty(searchText))
                query = query.Where(x => x.Name.Contains(searchText) || x.Description.Contains(searchText)
                    || x.ElevatorNum.Contains(searchText));

            // Soft-deleted cards are left out.
            query = query.Where(x => x.Deleted == false);

            // Newest cards first, so paging returns the same slices between requests.
            query = query.OrderByDescending(x => x.WarrantyStartDateUtc).ThenByDescending(x => x.Id);

            return await query.ToPagedListAsync(pageIndex, pageSize);
        }

        #endregion

        #region elev_warranty_card_visit

        /// <summary>
        /// Inserts a warranty card visit
        /// </summary>
        /// <param name="elevWarrantyCardVisit">Warranty card visit</param>
        public virtual async Task InsertElevWarrantyCardVisitAsync(elev_warranty_card_visit elevWarrantyCardVisit)
        {
            await _elevWarrantyCardVisitRepository.InsertAsync(elevWarrantyCardVisit);
        }

        /// <summary>
        /// Updates the warranty card visit
        /// </summary>
        /// <param name="elevWarrantyCardVisit">Warranty card visit</param>
        public virtual async Task UpdateElevWarrantyCardVisitAsync(elev_warranty_card_visit elevWarrantyCardVisit)
        {
            await _elevWarrantyCardVisitRepository.UpdateAsync(elevWarrantyCardVisit);
        }

        /// <summary>
        /// Deletes a warranty card visit
        /// </summary>
        /// <param name="elevWarrantyCardVisit">Warranty card visit</param>
        public virtual async Task DeleteElevWarrantyCardVisitAsync(elev_warranty_card_visit elevWarrantyCardVisit)
        {
            await _elevWarrantyCardVisitRepository.DeleteAsync(elevWarrantyCardVisit);
        }

        /// <summary>
        /// Gets a warranty card visit by identifier
        /// </summary>
        /// <param name="elevWarrantyCardVisitId">Warranty card visit identifier</param>
        public virtual async Task<elev_warranty_card_visit> GetElevWarrantyCardVisitByIdAsync(int elevWarrantyCardVisitId)
        {
            return await _elevWarrantyCardVisitRepository.GetByIdAsync(elevWarrantyCardVisitId, cache => default);
        }

        #endregion

        #endregion
    }
}
