using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using System.Threading.Tasks;
namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// Plugin elev art contract copy service
    /// </summary>
    public partial interface IElevArtContractCopyService
    {
        /// <summary>
        /// Inserts a elev art contract copy
        /// </summary>
        /// <param name="elevArtContractCopy">Elev art contract copy</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        Task InsertElevArtContractCopyAsync(elev_art_contract_copy elevArtContractCopy);

        /// <summary>
        /// Updates the elev art contract copy
        /// </summary>
        /// <param name="elevArtContractCopy">Elev art contract copy</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        Task UpdateElevArtContractCopyAsync(elev_art_contract_copy elevArtContractCopy);


        /// <summary>
        /// Deletes a elev art contract copy
        /// </summary>
        /// <param name="elevArtContractCopy">Elev art contract copy</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        Task DeleteElevArtContractCopyAsync(elev_art_contract_copy elevArtContractCopy);

        /// <summary>
        /// Gets a elev art contract copy 
        /// </summary>
        /// <param name="elevArtContractCopyId">Elev art contract copy identifier</param>
        /// <returns>Elev art contract copy</returns>
        Task<elev_art_contract_copy> GetElevArtContractCopyByIdAsync(int elevArtContractCopyId);


        /// <summary>
        /// Gets all elev art contract copys
        /// </summary>
        /// <returns>Elev art contract copies</returns>
        Task<IPagedList<elev_art_contract_copy>> GetAllElevArtContractCopysAsync(
            string  searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);

    }
}
