using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Services;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// ElevGenCabin service
    /// </summary>
    public partial class ElevGenCabinService : IElevGenCabinService
    {
        #region Fields

        private readonly IRepository<elev_gen_cabin_product> _elevGenCabinProductRepository;
        private readonly IElevGenCabinProductService _elevGenCabinProductService;
        private readonly IRepository<elev_gen_cabin> _elevGenCabinRepository;

        #endregion

        #region Ctor

        public ElevGenCabinService(IRepository<elev_gen_cabin_product> elevGenCabinProductRepository,
                                   IElevGenCabinProductService elevGenCabinProductService,
                                   IRepository<elev_gen_cabin> elevGenCabinRepository)
        {
            _elevGenCabinProductRepository = elevGenCabinProductRepository;
            _elevGenCabinProductService = elevGenCabinProductService;
            _elevGenCabinRepository = elevGenCabinRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes an ElevGenCabin
        /// </summary>
        /// <param name="elevGenCabin">ElevGenCabin</param>
        public virtual async Task DeleteElevGenCabinAsync(elev_gen_cabin elevGenCabin)
        {
            // Deletes only the cabin row. Its product rows stay in place unless they are removed
            // separately, for example through DeleteElevGenCabinProductsAsync on the product
            // service.
            await _elevGenCabinRepository.DeleteAsync(elevGenCabin);
        }

        /// <summary>
        /// Deletes an ElevGenCabinProduct
        /// </summary>
        /// <param name="elevGenCabinProduct">ElevGenCabinProduct</param>
        public virtual async Task DeleteElevGenCabinProductAsync(elev_gen_cabin_product elevGenCabinProduct)
        {
            // Product operations in this class pass through to the product service, so product
            // rows are written in only one place.
            await _elevGenCabinProductService.DeleteElevGenCabinProductAsync(elevGenCabinProduct);
        }

        /// <summary>
        /// Gets ElevGenCabin
        /// </summary>
        /// <param name="elevGenCabinId">The ElevGenCabin identifier</param>
        /// <returns>ElevGenCabin</returns>
        public virtual async Task<elev_gen_cabin> GetElevGenCabinByIdAsync(int elevGenCabinId)
        {
            return await _elevGenCabinRepository.GetByIdAsync(elevGenCabinId);
        }

        /// <summary>
        /// Gets ElevGenCabinProduct
        /// </summary>
        /// <param name="elevGenCabinProductId">The ElevGenCabinProduct identifier</param>
        /// <returns>ElevGenCabinProduct</returns>
        public virtual async Task<elev_gen_cabin_product> GetElevGenCabinProductByIdAsync(int elevGenCabinProductId)
        {
            return await _elevGenCabinProductService.GetElevGenCabinProductByIdAsync(elevGenCabinProductId);
        }

        /// <summary>
        /// Gets all ElevGenCabin
        /// </summary>
        /// <returns>ElevGenCabins</returns>
        public virtual async Task<IPagedList<elev_gen_cabin>> GetAllElevGenCabinsAsync(int elevManufactureOfId = 0,
            string searchText = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            // A manufacturer id of 0 means
            // any manufacturer, and a null searchText means no text filter. The search ignores
            // case and surrounding spaces on both sides. For example, " Glass " matches a cabin
            // whose name is "glass wall" or whose description contains "GLASS".
            var query = from elevGenCabin in _elevGenCabinRepository.Table
                        orderby elevGenCabin.Name
                        where (elevManufactureOfId == 0 || (elevGenCabin.ElevManufactureOfId == elevManufactureOfId)) &&
                        (searchText == null || elevGenCabin.Name.ToLower().Trim().Contains(searchText.ToLower().Trim()) || elevGenCabin.Description.ToLower().Trim().Contains(searchText.ToLower().Trim()))
                        select elevGenCabin;
            // pageIndex is zero-based. The default pageSize of int.MaxValue returns every match on
            // a single page.
            return await query.ToPagedListAsync(pageIndex, pageSize);
        }

        /// <summary>
        /// Gets all ElevGenCabinProducts of an ElevGenCabin
        /// </summary>
        /// <returns>ElevGenCabinProducts</returns>
        public virtual async Task<IList<elev_gen_cabin_product>> GetAllElevGenCabinDProductsAsync(int elevGenCabinId)
        {
            // Reads the product repository directly rather than going through the product service.
            // It returns the same id-ordered rows for one cabin.
            var query = from elevGenCabinProduct in _elevGenCabinProductRepository.Table
                        orderby elevGenCabinProduct.Id
                        where elevGenCabinProduct.ElevGenCabinId == elevGenCabinId
                        select elevGenCabinProduct;
            // The synchronous ToList is moved onto a thread-pool thread.
            return await Task.Run(() => query.ToList());
        }

        /// <summary>
        /// Inserts an elevGenCabin
        /// </summary>
        /// <param name="elevGenCabin">ElevGenCabin</param>
        public virtual async Task InsertElevGenCabinAsync(elev_gen_cabin elevGenCabin)
        {
            await _elevGenCabinRepository.InsertAsync(elevGenCabin);
        }

        /// <summary>
        /// Inserts an ElevGenCabinProduct
        /// </summary>
        /// <param name="elevGenCabinProduct">ElevGenCabinProduct</param>
        public virtual async Task InsertElevGenCabinProductAsync(elev_gen_cabin_product elevGenCabinProduct)
        {
            await _elevGenCabinProductService.InsertElevGenCabinProductAsync(elevGenCabinProduct);
        }

        /// <summary>
        /// Updates the elevGenCabin
        /// </summary>
        /// <param name="elevGenCabin">ElevGenCabin</param>
        public virtual async Task UpdateElevGenCabinAsync(elev_gen_cabin elevGenCabin)
        {
            await _elevGenCabinRepository.UpdateAsync(elevGenCabin);
        }

        /// <summary>
        /// Updates the ElevGenCabinProduct
        /// </summary>
        /// <param name="elevGenCabinProduct">ElevGenCabinProduct</param>
        public virtual async Task UpdateElevGenCabinProductAsync(elev_gen_cabin_product elevGenCabinProduct)
        {
            await _elevGenCabinProductService.UpdateElevGenCabinProductAsync(elevGenCabinProduct);
        }

        public virtual Task<elev_gen_cabin> GetByIdAsync(int id) => GetElevGenCabinByIdAsync(id);

        public virtual Task InsertAsync(elev_gen_cabin elevGenCabin) => InsertElevGenCabinAsync(elevGenCabin);

        public virtual Task UpdateAsync(elev_gen_cabin elevGenCabin) => UpdateElevGenCabinAsync(elevGenCabin);

        public virtual Task DeleteAsync(elev_gen_cabin elevGenCabin) => DeleteElevGenCabinAsync(elevGenCabin);

        #endregion
    }
}
