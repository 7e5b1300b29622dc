using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elevArtPurposeOfContract model factory
    /// </summary>
    public partial interface IElevArtPurposeOfContractModelFactory
    {
        /// <summary>
        /// Prepare elevArtPurposeOfContract search model
        /// </summary>
        /// <param name="searchModel">elevArtPurposeOfContract search model</param>
        /// <returns>elevArtPurposeOfContract search model</returns>
        Task<ElevArtPurposeOfContractSearchModel> PrepareElevArtPurposeOfContractSearchModelAsync(ElevArtPurposeOfContractSearchModel searchModel);

        /// <summary>
        /// Prepare paged elevArtPurposeOfContract list model
        /// </summary>
        /// <param name="searchModel">elevArtPurposeOfContract search model</param>
        /// <returns>elevArtPurposeOfContract list model</returns>
        Task<ElevArtPurposeOfContractListModel> PrepareElevArtPurposeOfContractListModelAsync(ElevArtPurposeOfContractSearchModel searchModel);

        /// <summary>
        /// Prepare elevArtPurposeOfContract model
        /// </summary>
        /// <param name="model">elevArtPurposeOfContract model</param>
        /// <param name="address">elevArtPurposeOfContract</param>
        /// <returns>elevArtPurposeOfContract model</returns>
        Task<ElevArtPurposeOfContractModel> PrepareElevArtPurposeOfContractModelAsync(ElevArtPurposeOfContractModel model, elev_art_purposeofcontract address, bool excludeProperties = false);
    }
}
