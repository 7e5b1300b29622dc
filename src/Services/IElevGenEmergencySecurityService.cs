using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// ElevGenEmergencySecurity service interface
    /// </summary>
    public partial interface IElevGenEmergencySecurityService
    {
        /// <summary>
        /// Insert elevGenEmergencySecurity
        /// </summary>
        /// <param name="elevGenEmergencySecurity">elevGenEmergencySecurity</param>
        Task InsertElevGenEmergencySecurityAsync(elev_gen_emergency_security elevGenEmergencySecurity);

        /// <summary>
        /// Update the elevGenEmergencySecurity
        /// </summary>
        /// <param name="elevGenEmergencySecurity">elevGenEmergencySecurity</param>
        Task UpdateElevGenEmergencySecurityAsync(elev_gen_emergency_security elevGenEmergencySecurity);

        /// <summary>
        /// Delete elevGenEmergencySecurity
        /// </summary>
        /// <param name="elevGenEmergencySecurity">elevGenEmergencySecurity</param>
        Task DeleteElevGenEmergencySecurityAsync(elev_gen_emergency_security elevGenEmergencySecurity);

        /// <summary>
        /// Gets a elevGenEmergencySecurity
        /// </summary>
        /// <param name="elevGenEmergencySecurityId">The elevGenEmergencySecurity identifier</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the td result
        Task<elev_gen_emergency_security> GetElevGenEmergencySecurityByIdAsync(int elevGenEmergencySecurityId);

        /// <summary>
        /// Gets all elevGenEmergencySecuritys
        /// </summary>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the elevGenEmergencySecuritys
        Task<IPagedList<elev_gen_emergency_security>> GetAllElevGenEmergencySecuritysAsync(int elevManufactureOfId = 0, string searchText = null,
            int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Inserts a elevGenEmergencySecurityProduct
        /// </summary>
        /// <param name="elevGenEmergencySecurityProduct">ElevGenEmergencySecurityProduct</param>
        Task InsertElevGenEmergencySecurityProductAsync(elev_gen_emergency_security_product elevGenEmergencySecurityProduct);

        /// <summary>
        /// Updates the ElevGenEmergencySecurityProduct
        /// </summary>
        /// <param name="elevGenEmergencySecurityProduct">ElevGenEmergencySecurityProduct</param>
        Task UpdateElevGenEmergencySecurityProductAsync(elev_gen_emergency_security_product elevGenEmergencySecurityProduct);

        /// <summary>
        /// Delete ElevGenEmergencySecurityProduct
        /// </summary>
        /// <param name="elevGenEmergencySecurityProduct">ElevGenEmergencySecurityProduct</param>
        Task DeleteElevGenEmergencySecurityProductAsync(elev_gen_emergency_security_product elevGenEmergencySecurityProduct);

        /// <summary>
        /// Gets a ElevGenEmergencySecurityProduct
        /// </summary>
        /// <param name="elevGenEmergencySecurityProductId">The ElevGenEmergencySecurityProduct identifier</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the ElevGenEmergencySecurityProduct
        Task<elev_gen_emergency_security_product> GetElevGenEmergencySecurityProductByIdAsync(int elevGenEmergencySecurityProductId);

        /// <summary>
        /// Gets all getAllElevGenEmergencySecurityDProducts
        /// </summary>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the ElevGenEmergencySecurityProducts
        Task<IList<elev_gen_emergency_security_product>> GetAllElevGenEmergencySecurityDProductsAsync(int elevGenEmergencySecurityId);
    }
}
