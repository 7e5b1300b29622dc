using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    public partial interface IElevArtContractCopyModelFactory
    {
        /// <summary>
        /// Prepare elev art contract copy search model
        /// </summary>
        /// <param name="searchModel">Elev art contract copy search model</param>
        /// <returns>Elev art contract copy search model</returns>
        Task<ElevArtContractCopySearchModel> PrepareElevArtContractCopySearchModelAsync(ElevArtContractCopySearchModel searchModel);
        /// <summary>
        /// Builds the grid page from the search model's filters and paging.
        /// </summary>
        Task<ElevArtContractCopyListModel> PrepareElevArtContractCopyListModelAsync(ElevArtContractCopySearchModel searchModel);
        /// <summary>
        /// The second parameter is the art contract copy record, named address. excludeProperties
        /// defaults to false.
        /// </summary>
        Task<ElevArtContractCopyModel> PrepareElevArtContractCopyModelAsync(ElevArtContractCopyModel model, elev_art_contract_copy address, bool excludeProperties = false);
    }
}
