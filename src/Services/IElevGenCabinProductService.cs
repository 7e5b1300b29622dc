using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// ElevGenCabinProduct service interface
    /// </summary>
    public partial interface IElevGenCabinProductService
    {
        /// <summary>
        /// Delete ElevGenCabinProduct
        /// </summary>
        /// <param name="aWorkDetail">ElevGenCabinProduct</param>
        Task DeleteElevGenCabinProductAsync(elev_gen_cabin_product aWorkDetail);

        /// <summary>
        /// Delete ElevGenCabinProduct by ElevGenCabin
        /// </summary>
        /// <param name="elevGenCabin">ElevGenCabin</param>
        Task DeleteElevGenCabinProductsAsync(int elevGenCabin);

        /// <summary>
        /// Gets a ElevGenCabinProduct
        /// </summary>
        /// <param name="elevGenCabinProductId">The ElevGenCabinProduct identifier</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the td result
        Task<elev_gen_cabin_product> GetElevGenCabinProductByIdAsync(int elevGenCabinProductId);

        /// <summary>
        /// Gets ElevGenCabinProduct
        /// </summary>
        /// <param name="elevGenCabinId">ElevGenCabinID</param>
        Task<IList<elev_gen_cabin_product>> GetElevGenCabinProductsByElevGenCabinIdAsync(
            int elevGenCabinId);

        /// <summary>
        /// Gets all ElevGenCabinProducts
        /// </summary>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the ElevGenCabinProducts
        Task<IList<elev_gen_cabin_product>> GetElevGenCabinProductsAsync();

        /// <summary>
        /// Inserts a ElevGenCabinProduct
        /// </summary>
        /// <param name="aWorkDetail">ElevGenCabinProduct</param>
        Task InsertElevGenCabinProductAsync(elev_gen_cabin_product aWorkDetail);

        /// <summary>
        /// Updates the ElevGenCabinProduct
        /// </summary>
        /// <param name="aWorkDetail">ElevGenCabinProduct</param>
        Task UpdateElevGenCabinProductAsync(elev_gen_cabin_product aWorkDetail);
    }
}
