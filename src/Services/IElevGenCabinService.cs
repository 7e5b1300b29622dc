using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// ElevGenCabin service interface
    /// </summary>
    public partial interface IElevGenCabinService
    {
        /// <summary>
        /// Insert elevGenCabin
        /// </summary>
        /// <param name="elevGenCabin">elevGenCabin</param>
        Task InsertElevGenCabinAsync(elev_gen_cabin elevGenCabin);

        /// <summary>
        /// Update the elevGenCabin
        /// </summary>
        /// <param name="elevGenCabin">elevGenCabin</param>
        Task UpdateElevGenCabinAsync(elev_gen_cabin elevGenCabin);

        /// <summary>
        /// Delete elevGenCabin
        /// </summary>
        /// <param name="elevGenCabin">elevGenCabin</param>
        Task DeleteElevGenCabinAsync(elev_gen_cabin elevGenCabin);

        /// <summary>
        /// Gets a elevGenCabin
        /// </summary>
        /// <param name="elevGenCabinId">The elevGenCabin identifier</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the td result
        Task<elev_gen_cabin> GetElevGenCabinByIdAsync(int elevGenCabinId);


        /// <summary>
        /// Gets all elevGenCabins
        /// </summary>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the elevGenCabins
        Task<IPagedList<elev_gen_cabin>> GetAllElevGenCabinsAsync(int elevManufactureOfId = 0, string searchText = null,
            int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Inserts a elevGenCabinProduct
        /// </summary>
        /// <param name="elevGenCabinProduct">ElevGenCabinProduct</param>
        Task InsertElevGenCabinProductAsync(elev_gen_cabin_product elevGenCabinProduct);

        /// <summary>
        /// Updates the ElevGenCabinProduct
        /// </summary>
        /// <param name="elevGenCabinProduct">ElevGenCabinProduct</param>
        Task UpdateElevGenCabinProductAsync(elev_gen_cabin_product elevGenCabinProduct);

        /// <summary>
        /// Delete ElevGenCabinProduct
        /// </summary>
        /// <param name="elevGenCabinProduct">ElevGenCabinProduct</param>
        Task DeleteElevGenCabinProductAsync(elev_gen_cabin_product elevGenCabinProduct);

        /// <summary>
        /// Gets a ElevGenCabinProduct
        /// </summary>
        /// <param name="elevGenCabinProductId">The ElevGenCabinProduct identifier</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the ElevGenCabinProduct
        Task<elev_gen_cabin_product> GetElevGenCabinProductByIdAsync(int elevGenCabinProductId);


        /// <summary>
        /// Gets all getAllElevGenCabinDProducts
        /// </summary>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the ElevGenCabinProducts
        Task<IList<elev_gen_cabin_product>> GetAllElevGenCabinDProductsAsync(int elevGenCabinId);

        /// <summary>
        /// The short forms of the cabin CRUD methods above, as the controllers call them
        /// </summary>
        Task<elev_gen_cabin> GetByIdAsync(int id);
        Task InsertAsync(elev_gen_cabin elevGenCabin);
        Task UpdateAsync(elev_gen_cabin elevGenCabin);
        Task DeleteAsync(elev_gen_cabin elevGenCabin);
    }
}
