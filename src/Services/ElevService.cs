/*
 * Data access for door types and their product links through an Entity Framework Core context.
 * Each insert, update and delete calls SaveChangesAsync at once, so each call is saved on its own
 * and not batched with later calls.
 */
using Microsoft.EntityFrameworkCore;
using Nop.Core;
using Nop.Data.Domain;
using Nop.Plugin.FenriNia.Eevator.Domain;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// Every method works through the single context that the constructor receives.
    /// </summary>
    public class ElevService : IElevService
    {
        protected IDbContext _dbContext;
        public ElevService(IDbContext dbContext)
        {
            _dbContext = dbContext;
        }

        /// <summary>
        /// A null argument throws ArgumentNullException; otherwise the row is removed and saved.
        /// </summary>
        public async Task DeleteElevDoorTypeAsync(elev_door_type elevDoorType)
        {
            if (elevDoorType == null)
                throw new ArgumentNullException(nameof(elevDoorType));

            _dbContext.WWW_ELEV_DOOR_TYPE.Remove(elevDoorType);
            await _dbContext.SaveChangesAsync();
        }

        /// <summary>
        /// Deletes a product link by its key; an unknown id returns quietly instead of throwing.
        /// </summary>
        public async Task DeleteElevDoorTypeOptionAsync(int option)
        {
            //try to get a product door type with the specified id
            var specificationAttributeOption = await _dbContext.WWW_ELEV_PRODUCT_DOOR_TYPE
                .Where(x => x.www_elev_product_door_type_id == option).FirstOrDefaultAsync();
            if (specificationAttributeOption == null)
                return;

            _dbContext.WWW_ELEV_PRODUCT_DOOR_TYPE.Remove(specificationAttributeOption);
            await _dbContext.SaveChangesAsync();
        }

        /// <summary>
        /// Loads the whole door type table, unfiltered.
        /// </summary>
        public async Task<IList<elev_door_type>> GetElevDoorTypeListAsync()
        {
            return await _dbContext.WWW_ELEV_DOOR_TYPE.ToListAsync();
        }

        /// <summary>
        /// An id of 0 returns null without querying, since database-generated keys start above 0.
        /// </summary>
        public async Task<elev_door_type> GetElevDoorTypeByIdAsync(int elevDoorTypeId)
        {
            if (elevDoorTypeId == 0)
                return null;

            return await _dbContext.WWW_ELEV_DOOR_TYPE
                .Where(e => e.elev_door_type_id == elevDoorTypeId)
                .FirstOrDefaultAsync();
        }

        /// <summary>
        /// All links of the door type are read into memory before paging. Example: 25 links with
        /// pageIndex 1 and pageSize 10 give links 11 to 20; the defaults return every link as one
        /// page.
        /// </summary>
        public async Task<IPagedList<elev_product_door_type>> GetElevDoorTypeOptionsAsync(int elevDoorTypeId, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var options = await _dbContext.WWW_ELEV_PRODUCT_DOOR_TYPE
                .Where(x => x.elev_door_type_id == elevDoorTypeId)
                .ToListAsync();

            return new PagedList<elev_product_door_type>(options, pageIndex, pageSize);
        }

        /// <summary>
        /// After SaveChangesAsync, Entity Framework writes the generated key back into the entity,
        /// and callers such as the controller's Create read it.
        /// </summary>
        public async Task InsertElevDoorTypeAsync(elev_door_type elevDoorType)
        {
            if (elevDoorType == null)
                throw new ArgumentNullException(nameof(elevDoorType));

            await _dbContext.WWW_ELEV_DOOR_TYPE.AddAsync(elevDoorType);
            await _dbContext.SaveChangesAsync();
        }

        public async Task InsertElevDoorTypeOptionAsync(elev_product_door_type elevDoorTypeOption)
        {
            if (elevDoorTypeOption == null)
                throw new ArgumentNullException(nameof(elevDoorTypeOption));

            await _dbContext.WWW_ELEV_PRODUCT_DOOR_TYPE.AddAsync(elevDoorTypeOption);
            await _dbContext.SaveChangesAsync();
        }

        /// <summary>
        /// Update marks every mapped column as modified, so the whole row is written, not just the
        /// changed fields.
        /// </summary>
        public async Task UpdateElevDoorTypeAsync(elev_door_type elevDoorType)
        {
            if (elevDoorType == null)
                throw new ArgumentNullException(nameof(elevDoorType));

            _dbContext.WWW_ELEV_DOOR_TYPE.Update(elevDoorType);
            await _dbContext.SaveChangesAsync();
        }

        public async Task UpdateElevDoorTypeOptionAsync(elev_product_door_type elevDoorTypeOption)
        {
            if (elevDoorTypeOption == null)
                throw new ArgumentNullException(nameof(elevDoorTypeOption));

            _dbContext.WWW_ELEV_PRODUCT_DOOR_TYPE.Update(elevDoorTypeOption);
            await _dbContext.SaveChangesAsync();
        }
    }
}
