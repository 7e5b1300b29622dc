using System;
using System.Collections.Generic;
using System.Linq;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Services.Orders;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// ElevArtSupply service
    /// </summary>
    public partial class ElevArtSupplyService : IElevArtSupplyService
    {
        #region Fields

        private readonly IRepository<elev_art_supply> _elevArtSupplyRepository;

        #endregion

        #region Ctor

        public ElevArtSupplyService(IRepository<elev_art_supply> elevArtSupplyRepository)
        {
            _elevArtSupplyRepository = elevArtSupplyRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes an elevArtSupply
        /// </summary>
        /// <param name="elevArtSupply">ElevArtSupply</param>
        public virtual async System.Threading.Tasks.Task DeleteElevArtSupplyAsync(elev_art_supply elevArtSupply)
        {
            await _elevArtSupplyRepository.DeleteAsync(elevArtSupply);
        }

        /// <summary>
        /// Gets all elevArtSupplys
        /// </summary>
        /// <param name="createdFromUtc">Order date from; null to load all records</param>
        /// <param name="createdToUtc">Order date to; null to load all records</param>
        /// <param name="supplyFinished">Supply Finished; null to load all elevArtSupplys</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>ElevArtSupplys</returns>
        public virtual async System.Threading.Tasks.Task<IPagedList<elev_art_supply>> GetAllElevArtSupplysAsync(
            DateTime? createdFromUtc = null,
            DateTime? createdToUtc = null,
            string searchText = null,
            bool? supplyFinished = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            //add sorting
            return await _elevArtSupplyRepository.GetAllPagedAsync(query =>
            {
                // The bound is inclusive and compares against SupplyStartDateUtc, so a
                // time of day on the bound excludes earlier starts that same day.
                if (createdFromUtc.HasValue)
                    query = query.Where(elevArtSupply => createdFromUtc.Value <= elevArtSupply.SupplyStartDateUtc);
                // Also inclusive; a to-date at midnight leaves out orders later that day, so
                // callers pass the end of the day when they mean the whole day.
                if (createdToUtc.HasValue)
                    query = query.Where(elevArtSupply => createdToUtc.Value >= elevArtSupply.SupplyStartDateUtc);
                // Filters combine with AND; any that is null or empty is skipped, and with none
                // set all supplies are returned.
                if (!string.IsNullOrEmpty(searchText))
                {
                    query = query.Where(elevArtSupply => elevArtSupply.Name.Contains(searchText));
                }

                // A null value leaves out the finished-state filter, so finished and unfinished
                // supplies both come back.
                if (supplyFinished.HasValue)
                    query = query.Where(elevArtSupply => supplyFinished.Value == elevArtSupply.SupplyFinished);
                // Sorted by creation (Id), not by the start date filtered above, so rows inside a
                // date range may not be in start-date order.
                query = query.OrderByDescending(m => m.Id);

                return query;
            }, pageIndex, pageSize);
        }

        /// <summary>
        /// Gets a elevArtSupply
        /// </summary>
        /// <param name="elevArtSupplyId">ElevArtSupply identifier</param>
        /// <returns>ElevArtSupply</returns>
        public virtual async System.Threading.Tasks.Task<elev_art_supply> GetElevArtSupplyByIdAsync(int elevArtSupplyId)
        {
            // Not cached, so changes to the finished state are seen at once.
            return await _elevArtSupplyRepository.GetByIdAsync(elevArtSupplyId, cache => default);
        }
        /// <summary>
        /// Gets elevArtSupplys that are not finished
        /// </summary>
        /// <returns>ElevArtSupplys</returns>
        public virtual async System.Threading.Tasks.Task<IList<elev_art_supply>> GetElevArtSupplysNotFinishedAsync()
        {
            // Returns every unfinished supply in one list with no paging or ordering, so its size
            // grows with the open orders.
            return await _elevArtSupplyRepository.GetAllAsync(query =>
            {
                // Selects only rows where SupplyFinished is false; finished rows are left out, and
                // this is the same test as passing false to the paged search.
                return (from st in query
                        where st.SupplyFinished == false
                        select st);
            }, cache => default);
        }

        /// <summary>
        /// Inserts an elevArtSupply
        /// </summary>
        /// <param name="elevArtSupply">ElevArtSupply</param>
        public virtual async System.Threading.Tasks.Task InsertElevArtSupplyAsync(elev_art_supply elevArtSupply)
        {
            await _elevArtSupplyRepository.InsertAsync(elevArtSupply);
        }

        /// <summary>
        /// Updates the elevArtSupply
        /// </summary>
        /// <param name="elevArtSupply">ElevArtSupply</param>
        public virtual async System.Threading.Tasks.Task UpdateElevArtSupplyAsync(elev_art_supply elevArtSupply)
        {
            await _elevArtSupplyRepository.UpdateAsync(elevArtSupply);
        }

        #endregion
    }
}
