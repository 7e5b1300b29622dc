/*
 * Persists general-condition records and their detail records through two repositories, one per
 * entity type. Each insert, update, delete and get-by-id call is forwarded straight to the
 * matching repository, with no validation or caching in between. Only general conditions have a
 * listing method, which filters by name and pages the result. The two halves share no state
 * besides the injected repositories, and no call order is required.
 */
using System.Linq;
using System.Threading.Tasks;
using LinqToDB;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using System;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// elev_art_generalcondition service
    /// </summary>
    public partial class ElevArtGeneralConditionService : IElevArtGeneralConditionService
    {
        #region Fields

        /// <summary>
        /// Used only by the four detail methods at the end of the class.
        /// </summary>
        private readonly IRepository<elev_art_general_condition_detail> _genConditionDetailRepository;
        /// <summary>
        /// Backs the condition methods, including the filtered, paged listing.
        /// </summary>
        private readonly IRepository<elev_art_generalcondition> _genConditionRepository;

        #endregion

        #region Ctor

        /// <summary>
        /// Neither repository is checked for null here, so a missing one fails only when the first
        /// method that uses it runs.
        /// </summary>
        public ElevArtGeneralConditionService(IRepository<elev_art_general_condition_detail> genConditionDetailRepository,
                                              IRepository<elev_art_generalcondition> genConditionRepository)
        {
            _genConditionDetailRepository = genConditionDetailRepository;
            _genConditionRepository = genConditionRepository;
        }

        #endregion

        /// <summary>
        /// Inserts a elev_art_generalcondition
        /// </summary>
        /// <param name="elevArtGeneralCondition">elev_art_generalcondition</param>
        public virtual async Task InsertElevArtGeneralConditionAsync(elev_art_generalcondition elevArtGeneralCondition)
        {
            // Hands the entity to the repository unchanged; this service sets none of its fields
            // before saving.
            await _genConditionRepository.InsertAsync(elevArtGeneralCondition);
        }

        /// <summary>
        /// Updates the elev_art_generalcondition
        /// </summary>
        /// <param name="elevArtGeneralCondition">elev_art_generalcondition</param>
        public virtual async Task UpdateElevArtGeneralConditionAsync(elev_art_generalcondition elevArtGeneralCondition)
        {
            // Saves the entity as passed, with no check that it already exists.
            await _genConditionRepository.UpdateAsync(elevArtGeneralCondition);
        }

        /// <summary>
        /// Deletes the elev_art_generalcondition
        /// </summary>
        /// <param name="elevArtGeneralCondition">elev_art_generalcondition</param>
        public virtual async Task DeleteElevArtGeneralConditionAsync(elev_art_generalcondition elevArtGeneralCondition)
        {
            // No related detail rows are looked up or removed first, so what happens to them is
            // left to the repository and database.
            await _genConditionRepository.DeleteAsync(elevArtGeneralCondition);
        }

        /// <summary>
        /// get ElevArtGeneralCondition by id
        /// </summary>
        /// <param name="elevArtGeneralConditionId">elevArtGeneralConditionId</param>
        public virtual async Task<elev_art_generalcondition> GetElevArtGeneralConditionByIdAsync(int elevArtGeneralConditionId)
        {
            // Returns whatever the repository yields for the id; an unknown id is not handled
            // here.
            return await _genConditionRepository.GetByIdAsync(elevArtGeneralConditionId);
        }

        /// <summary>
        /// Gets elev_art_generalcondition
        /// </summary>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>elev_art_generalcondition</returns>
        public virtual async Task<IPagedList<elev_art_generalcondition>> GetAllElevArtGeneralConditionsAsync(
            string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // Table is queryable, so the filter and paging below combine into one database query
            // instead of loading every row first.
            var query = _genConditionRepository.Table;

            // Null or empty text skips the filter and every row is returned; otherwise Contains
            // keeps names holding the text anywhere, so "dry" matches "Dry shaft" if the database
            // comparison ignores case.
            if (!string.IsNullOrEmpty(searchText))
                query = query.Where(x => x.Name.Contains(searchText));

            // With the defaults (page 0, size int.MaxValue) all matches come back as one page;
            // pageSize 10 with pageIndex 2 yields rows 21 to 30. No ordering is applied, so which
            // rows land on a page follows the database's order.
            return await query.ToPagedListAsync(pageIndex, pageSize);
        }

        /// <summary>
        /// Inserts a elev_art_generalcondition_detail
        /// </summary>
        /// <param name="elevArtGeneralConditionDetail">elev_art_generalcondition_detail</param>
        public virtual async Task InsertElevArtGeneralConditionDetailAsync(elev_art_general_condition_detail elevArtGeneralConditionDetail)
        {
            // Detail rows are saved on their own; nothing here links them to a general condition.
            await _genConditionDetailRepository.InsertAsync(elevArtGeneralConditionDetail);
        }

        /// <summary>
        /// Updates the elev_art_generalcondition_detail
        /// </summary>
        /// <param name="elevArtGeneralConditionDetail">elev_art_generalcondition_detail</param>
        public virtual async Task UpdateElevArtGeneralConditionDetailAsync(elev_art_general_condition_detail elevArtGeneralConditionDetail)
        {
            await _genConditionDetailRepository.UpdateAsync(elevArtGeneralConditionDetail);
        }

        /// <summary>
        /// Deletes the elev_art_generalcondition_detail
        /// </summary>
        /// <param name="elevArtGeneralConditionDetail">elev_art_generalcondition_detail</param>
        public virtual async Task DeleteElevArtGeneralConditionDetailAsync(elev_art_general_condition_detail elevArtGeneralConditionDetail)
        {
            // Removes only this detail row and leaves its general condition untouched.
            await _genConditionDetailRepository.DeleteAsync(elevArtGeneralConditionDetail);
        }

        /// <summary>
        /// get ElevArtGeneralConditionDetail by id
        /// </summary>
        /// <param name="elevArtGeneralConditionDetailId">elevArtGeneralConditionDetailId</param>
        public virtual async Task<elev_art_general_condition_detail> GetElevArtGeneralConditionDetailByIdAsync(int elevArtGeneralConditionDetailId)
        {
            // Mirrors the condition lookup above, with no handling of a missing id.
            return await _genConditionDetailRepository.GetByIdAsync(elevArtGeneralConditionDetailId);
        }
    }
}
