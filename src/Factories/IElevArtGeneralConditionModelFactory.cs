using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elevArtGeneralCondition model factory
    /// </summary>
    public partial interface IElevArtGeneralConditionModelFactory
    {
        /// <summary>
        /// Prepare elevArtGeneralCondition search model
        /// </summary>
        /// <param name="searchModel">elevArtGeneralCondition search model</param>
        /// <returns>elevArtGeneralCondition search model</returns>
        Task<ElevArtGeneralConditionSearchModel> PrepareElevArtGeneralConditionSearchModelAsync(ElevArtGeneralConditionSearchModel searchModel);

        /// <summary>
        /// Prepare paged elevArtGeneralCondition list model
        /// </summary>
        /// <param name="searchModel">elevArtGeneralCondition search model</param>
        /// <returns>elevArtGeneralCondition list model</returns>
        Task<ElevArtGeneralConditionListModel> PrepareElevArtGeneralConditionListModelAsync(ElevArtGeneralConditionSearchModel searchModel);

        /// <summary>
        /// Prepare elevArtGeneralCondition model
        /// </summary>
        /// <param name="model">elevArtGeneralCondition model</param>
        /// <param name="elevArtGeneralCondition">elevArtGeneralCondition</param>
        /// <returns>elevArtGeneralCondition model</returns>
        Task<ElevArtGeneralConditionModel> PrepareElevArtGeneralConditionModelAsync(ElevArtGeneralConditionModel model, elev_art_generalcondition elevArtGeneralCondition, bool excludeProperties = false);

        /// <summary>
        /// Lists the detail rows that belong to the given general condition, paged and filtered by
        /// the search model; the parent entity is passed in directly rather than looked up from the
        /// search model.
        /// </summary>
        Task<ElevArtGeneralConditionDetailListModel> PrepareElevArtGeneralConditionDetailListModelAsync(
        ElevArtGeneralConditionDetailSearchModel searchModel,
        elev_art_generalcondition elevArtGeneralCondition);

        /// <summary>
        /// Prepares the edit model for one detail row of a general condition; both parent and row
        /// are passed, and excludeProperties follows the same pattern as the parent model method.
        /// </summary>
        Task<ElevArtGeneralConditionDetailModel> PrepareElevArtGeneralConditionDetailModelAsync(
        ElevArtGeneralConditionDetailModel model,
        elev_art_generalcondition elevArtGeneralCondition,
        elev_art_general_condition_detail elevArtGeneralConditionDetail,
        bool excludeProperties = false);

    }
}
