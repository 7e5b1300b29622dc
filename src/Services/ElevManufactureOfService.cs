using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Services.Security;
using Nop.Services.Seo;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// elev_manufacture_of service.
    /// </summary>
   public partial class ElevManufactureOfService : IElevManufactureOfService
    {
        #region Fields

        private readonly IRepository<elev_manufacture_of> _elevManufactureOfRepository;

        #endregion

        #region Ctor

        public ElevManufactureOfService(IRepository<elev_manufacture_of> elevManufactureOfRepository)
        {
            _elevManufactureOfRepository = elevManufactureOfRepository;
        }

        #endregion

        #region Methods


        /// <summary>
        /// Deletes an elev_manufacture_of
        /// </summary>
        /// <param name="elevManufactureOf">elev_manufacture_of to delete</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task DeleteElevManufactureOfAsync(Domain.elev_manufacture_of elevManufactureOf)
        {
            //delete elevManufactureOf
            await _elevManufactureOfRepository.DeleteAsync(elevManufactureOf);
        }


        /// <summary>
        /// Gets an elev_manufacture_of
        /// </summary>
        /// <param name="elevManufactureOfId">The elev_manufacture_of identifier</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task<elev_manufacture_of> GetElevManufactureOfByIdAsync(int elevManufactureOfId)
        {
            // The result may be null when no manufacturer has this id.
            return await _elevManufactureOfRepository.GetByIdAsync(elevManufactureOfId);
        }

        /// <summary>
        /// Lists manufacturers newest first by Id. The default pageSize of int.MaxValue
        /// returns every row in a single page.
        /// </summary>
        public virtual async Task<IPagedList<Domain.elev_manufacture_of>> GetAllElevManufactureOfsAsync(string searchText = null,
            int pageIndex = 0, int pageSize = int.MaxValue)
        
        {
            var query = (from c in _elevManufactureOfRepository.Table
                         select c);

            // A null, empty or whitespace search returns all manufacturers. Otherwise it filters
            // on name containing the text, evaluated in the database.
            if (!string.IsNullOrWhiteSpace(searchText))
                query = query.Where(c => c.Name.Contains(searchText));
            // Ordering must come before ToPagedListAsync so that each page is a consistent slice.
            return await query.OrderByDescending(c => c.Id).ToPagedListAsync(pageIndex, pageSize);
        }



        /// <summary>
        /// Inserts a elev_manufacture_of
        /// </summary>
        /// <param name="elevManufactureOf">The elev_manufacture_of</param>

        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task InsertElevManufactureOfAsync(Domain.elev_manufacture_of elevManufactureOf)
        {
            // The entity is passed to the repository unchanged, with no validation in this method.
            await _elevManufactureOfRepository.InsertAsync(elevManufactureOf);
        }

        /// <summary>
        /// Updates the elev_manufacture_of
        /// </summary>
        /// <param name="elevManufactureOf">The elev_manufacture_of</param>

        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task UpdateElevManufactureOfAsync(Domain.elev_manufacture_of elevManufactureOf)
        {
            // The whole entity is written back to the repository.
            await _elevManufactureOfRepository.UpdateAsync(elevManufactureOf);
        }

        #endregion Methods
    }
}
