using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// ElevGenEmergencySecurityProduct service interface
    /// </summary>
    public partial interface IElevGenEmergencySecurityProductService
    {
        /// <summary>
        /// Delete ElevGenEmergencySecurityProduct
        /// </summary>
        /// <param name="aWorkDetail">ElevGenEmergencySecurityProduct</param>
        Task DeleteElevGenEmergencySecurityProductAsync(elev_gen_emergency_security_product aWorkDetail);

        /// <summary>
        /// Delete ElevGenEmergencySecurityProduct by ElevGenEmergencySecurityId
        /// </summary>
        /// <param name="elevGenEmergencySecurity">ElevGenEmergencySecurity</param>
        Task DeleteElevGenEmergencySecurityProductsAsync(int elevGenEmergencySecurity);

        /// <summary>
        /// Gets a ElevGenEmergencySecurityProduct
        /// </summary>
        /// <param name="elevGenEmergencySecurityProductId">The ElevGenEmergencySecurityProduct identifier</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the td result
        Task<elev_gen_emergency_security_product> GetElevGenEmergencySecurityProductByIdAsync(int elevGenEmergencySecurityProductId);

        /// <summary>
        /// Gets ElevGenEmergencySecurityProduct
        /// </summary>
        /// <param name="elevGenEmergencySecurityId">ElevGenEmergencySecurityID</param>
        Task<IList<elev_gen_emergency_security_product>> GetElevGenEmergencySecurityProductsByElevGenEmergencySecurityIdAsync(
            int elevGenEmergencySecurityId);

        /// <summary>
        /// Gets all ElevGenEmergencySecurityProducts
        /// </summary>
        /// <returns>A task that represents the asynchronous operation</returns>
        /// The task result contains the ElevGenEmergencySecurityProducts
        Task<IList<elev_gen_emergency_security_product>> GetElevGenEmergencySecurityProductsAsync();

        /// <summary>
        /// Inserts a ElevGenEmergencySecurityProduct
        /// </summary>
        /// <param name="aWorkDetail">ElevGenEmergencySecurityProduct</param>
        Task InsertElevGenEmergencySecurityProductAsync(elev_gen_emergency_security_product aWorkDetail);

        /// <summary>
        /// Updates the ElevGenEmergencySecurityProduct
        /// </summary>
        /// <param name="aWorkDetail">ElevGenEmergencySecurityProduct</param>
        Task UpdateElevGenEmergencySecurityProductAsync(elev_gen_emergency_security_product aWorkDetail);
    }
}
