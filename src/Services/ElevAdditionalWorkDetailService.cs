/*
 * Data access for additional-work detail rows. Single-row get, insert, update and delete pass
 * straight to the repository, and the list methods return rows ordered by Id.
 * DeleteAdditionalWorkDetailsAsync removes all details of one parent additional-work record by
 * listing them through the parent-id query and deleting each one.
 */
using LinqToDB;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Services.Customers;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    public partial class ElevAdditionalWorkDetailService : IElevAdditionalWorkDetailService
    {
        #region Fields

        private readonly IRepository<elev_additionalwork_detail> _elevAdditionalWork;

        #endregion

        #region Ctor

        public ElevAdditionalWorkDetailService(IRepository<elev_additionalwork_detail> elevAdditionalWork)
        {
            _elevAdditionalWork = elevAdditionalWork;
        }

        #endregion

        public virtual async Task DeleteElevAdditionalWorkDetailAsync(elev_additionalwork_detail elevAdditionalWorkDetail)
        {
            await _elevAdditionalWork.DeleteAsync(elevAdditionalWorkDetail);
        }

        /// <summary>
        /// The parameter is the parent additional-work id. An id with no details deletes nothing,
        /// and each row is deleted in a separate call.
        /// </summary>
        public virtual async Task DeleteAdditionalWorkDetailsAsync(int elevAdditionalWork)
        {
            var list = await GetElevAdditionalWorkDetailsByElevAdditionalWorkIdAsync(elevAdditionalWork);

            foreach (var item in list)
            {
                await DeleteElevAdditionalWorkDetailAsync(item);
            }
        }

        public virtual async Task<elev_additionalwork_detail> GetElevAdditionalWorkDetailByIdAsync(int elevAdditionalWorkDetailId)
        {
            // The cache key factory returns default for the key.
            return await _elevAdditionalWork.GetByIdAsync(elevAdditionalWorkDetailId, cache => default);
        }

        public virtual async Task<IList<elev_additionalwork_detail>> GetElevAdditionalWorkDetailsAsync()
        {
            return await _elevAdditionalWork.GetAllAsync(query =>
           {
               return query.OrderBy(a => a.Id);
           });
        }

        public virtual async Task<IList<elev_additionalwork_detail>> GetElevAdditionalWorkDetailsByElevAdditionalWorkIdAsync(int elevAdditionalWorkId)
        {
            return await _elevAdditionalWork.GetAllAsync(query =>
            {
                // Rows are sorted by Id and then filtered to one parent; the filter keeps that
                // order.
                return query.OrderBy(a => a.Id).Where(lid => lid.ElevAdditionalWorkId == elevAdditionalWorkId);
            });
        }

        public virtual async Task InsertElevAdditionalWorkDetailAsync(elev_additionalwork_detail elevAdditionalWorkDetail)
        {
            await _elevAdditionalWork.InsertAsync(elevAdditionalWorkDetail);
        }

        public virtual async Task UpdateElevAdditionalWorkDetailAsync(elev_additionalwork_detail elevAdditionalWorkDetail)
        {
            await _elevAdditionalWork.UpdateAsync(elevAdditionalWorkDetail);
        }
    }
}
