using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elevArtWarrenty model factory
    /// </summary>
    public partial interface IElevArtWarrentyModelFactory
    {
        /// <summary>
        /// Prepare elevArtWarrenty search model
        /// </summary>
        /// <param name="searchModel">elevArtWarrenty search model</param>
        /// <returns>elevArtWarrenty search model</returns>
        Task<ElevArtWarrentySearchModel> PrepareElevArtWarrentySearchModelAsync(ElevArtWarrentySearchModel searchModel);

        /// <summary>
        /// Prepare paged elevArtWarrenty list model
        /// </summary>
        /// <param name="searchModel">elevArtWarrenty search model</param>
        /// <returns>elevArtWarrenty list model</returns>
        Task<ElevArtWarrentyListModel> PrepareElevArtWarrentyListModelAsync(ElevArtWarrentySearchModel searchModel);

        /// <summary>
        /// Prepare elevArtWarrenty model
        /// </summary>
        /// <param name="model">elevArtWarrenty model</param>
        /// <param name="address">elevArtWarrenty</param>
        /// <returns>elevArtWarrenty model</returns>
        Task<ElevArtWarrentyModel> PrepareElevArtWarrentyModelAsync(ElevArtWarrentyModel model, elev_art_warrenty address, bool excludeProperties = false);
    }
}
