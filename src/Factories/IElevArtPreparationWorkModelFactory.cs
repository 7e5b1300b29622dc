using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elevArtPreparationWork model factory
    /// </summary>
    public partial interface IElevArtPreparationWorkModelFactory
    {
        /// <summary>
        /// Prepare elevArtPreparationWork search model
        /// </summary>
        /// <param name="searchModel">elevArtPreparationWork search model</param>
        /// <returns>elevArtPreparationWork search model</returns>
        Task<ElevArtPreparationWorkSearchModel> PrepareElevArtPreparationWorkSearchModelAsync(ElevArtPreparationWorkSearchModel searchModel);

        /// <summary>
        /// Prepare paged elevArtPreparationWork list model
        /// </summary>
        /// <param name="searchModel">elevArtPreparationWork search model</param>
        /// <returns>elevArtPreparationWork list model</returns>
        Task<ElevArtPreparationWorkListModel> PrepareElevArtPreparationWorkListModelAsync(ElevArtPreparationWorkSearchModel searchModel);

        /// <summary>
        /// Prepare elevArtPreparationWork model
        /// </summary>
        /// <param name="model">elevArtPreparationWork model</param>
        /// <param name="elevArtPreparationWork">elevArtPreparationWork</param>
        /// <returns>elevArtPreparationWork model</returns>
        Task<ElevArtPreparationWorkModel> PrepareElevArtPreparationWorkModelAsync(ElevArtPreparationWorkModel model, elev_art_preparationwork elevArtPreparationWork, bool excludeProperties = false);

        /// <summary>
        /// Lists the detail rows owned by the given preparation-work entity, paged by the detail
        /// search model; the caller supplies the parent rather than an id.
        /// </summary>
        Task<ElevArtPreparationWorkDetailListModel> PrepareElevArtPreparationWorkDetailListModelAsync(
        ElevArtPreparationWorkDetailSearchModel searchModel,
        elev_art_preparationwork elevArtPreparationWork);

        /// <summary>
        /// Prepares the edit model for one preparation-work detail row; the parent entity and the
        /// row are passed separately, and excludeProperties follows the same pattern as the parent
        /// model method.
        /// </summary>
        Task<ElevArtPreparationWorkDetailModel> PrepareElevArtPreparationWorkDetailModelAsync(
        ElevArtPreparationWorkDetailModel model,
        elev_art_preparationwork elevArtPreparationWork,
        elev_art_preparationwork_detail elevArtPreparationWorkDetail,
        bool excludeProperties = false);

    }
}
