/*
 * Declares the asynchronous operations that build admin view models for contract value records and
 * their detail rows. Search preparation methods take a search model and return the same type.
 * Paged list methods take a search model. The detail list and detail model methods also take the
 * parent contract value entity, so detail rows are prepared in relation to that parent.
 */
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elevArtContractValue model factory
    /// </summary>
    public partial interface IElevArtContractValueModelFactory
    {
        Task<ElevArtContractValueDetailSearchModel> PrepareElevArtContractValueDetailSearchModelAsync(ElevArtContractValueDetailSearchModel searchModel);

        Task<ElevArtContractValueSearchModel> PrepareElevArtContractValueSearchModelAsync(ElevArtContractValueSearchModel searchModel);

        /// <summary>
        /// Takes only the detail search model with no parent entity, unlike the detail list method
        /// below, yet returns the same detail list model type.
        /// </summary>
        Task<ElevArtContractValueDetailListModel> PrepareElevArtContractValueDetailPaymentsListModelAsync(ElevArtContractValueDetailSearchModel searchModel);

        Task<ElevArtContractValueListModel> PrepareElevArtContractValueListModelAsync(ElevArtContractValueSearchModel searchModel);

        /// <summary>
        /// Prepare elevArtContractValue model
        /// </summary>
        /// <param name="model">elevArtContractValue model</param>
        /// <param name="elevArtContractValue">elevArtContractValue</param>
        /// <returns>elevArtContractValue model</returns>
        Task<ElevArtContractValueModel> PrepareElevArtContractValueModelAsync(ElevArtContractValueModel model, elev_art_contract_value elevArtContractValue, bool excludeProperties = false);

        /// <summary>
        /// Both detail list methods share ElevArtContractValueDetailSearchModel, the type that the
        /// detail search preparation above returns.
        /// </summary>
        Task<ElevArtContractValueDetailListModel> PrepareElevArtContractValueDetailListModelAsync(
        ElevArtContractValueDetailSearchModel searchModel,
        elev_art_contract_value elevArtContractValue);

        /// <summary>
        /// Needs both the parent contract value and the detail entity; excludeProperties defaults
        /// to false, so callers may omit it.
        /// </summary>
        Task<ElevArtContractValueDetailModel> PrepareElevArtContractValueDetailModelAsync(
        ElevArtContractValueDetailModel model,
        elev_art_contract_value elevArtContractValue,
        elev_art_contract_value_detail elevArtContractValueDetail,
        bool excludeProperties = false);

    }
}
