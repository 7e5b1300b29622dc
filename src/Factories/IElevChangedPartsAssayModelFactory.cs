/*
 * Declares the asynchronous operations that build admin view models for changed-parts assay
 * records. It also pairs a search model with a list model for picking products to add to an assay.
 * Each search preparation method takes and returns the same search model type. List methods then
 * take that search model to produce paged results. The detail list method also takes the parent
 * assay entity, so its rows are prepared in relation to that record.
 */
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elevChangedPartsAssay model factory
    /// </summary>
    public partial interface IElevChangedPartsAssayModelFactory
    {
        /// <summary>
        /// Builds the product-picking list from the same
        /// AddProductToElevChangedPartsAssaySearchModel type that the next method prepares.
        /// </summary>
        Task<AddProductToElevChangedPartsAssayListModel> PrepareAddProductToElevChangedPartsAssayListModelAsync(
        AddProductToElevChangedPartsAssaySearchModel searchModel);

        /// <summary>
        /// Takes and returns the same search model type, so a caller passes in an instance and
        /// receives a prepared one.
        /// </summary>
        Task<AddProductToElevChangedPartsAssaySearchModel> PrepareAddProductToElevChangedPartsAssaySearchModelAsync(
        AddProductToElevChangedPartsAssaySearchModel searchModel);

        /// <summary>
        /// Its prepared result is the input that the paged list method below takes.
        /// </summary>
        Task<ElevChangedPartsAssaySearchModel> PrepareElevChangedPartsAssaySearchModelAsync(ElevChangedPartsAssaySearchModel searchModel);

        /// <summary>
        /// Prepare paged elevChangedPartsAssay list model
        /// </summary>
        /// <param name="searchModel">elevChangedPartsAssay search model</param>
        /// <returns>elevChangedPartsAssay list model</returns>
        Task<ElevChangedPartsAssayListModel> PrepareElevChangedPartsAssayListModelAsync(ElevChangedPartsAssaySearchModel searchModel);

        /// <summary>
        /// Prepare elevChangedPartsAssay model
        /// </summary>
        /// <param name="model">elevChangedPartsAssay model</param>
        /// <param name="elevChangedPartsAssay">elevChangedPartsAssay</param>
        /// <returns>elevChangedPartsAssay model</returns>
        Task<ElevChangedPartsAssayModel> PrepareElevChangedPartsAssayModelAsync(ElevChangedPartsAssayModel model, elev_changed_parts_assay elevChangedPartsAssay, bool excludeProperties = false);

        /// <summary>
        /// Unlike the top-level list method, this also needs the parent assay entity alongside the
        /// detail search model.
        /// </summary>
        Task<ElevChangedPartsAssayDetailListModel> PrepareElevChangedPartsAssayDetailListModelAsync(
        ElevChangedPartsAssayDetailSearchModel searchModel,
        elev_changed_parts_assay elevChangedPartsAssay);

        /// <summary>
        /// Prepares the detail search model type that the detail list method above consumes.
        /// </summary>
        Task<ElevChangedPartsAssayDetailSearchModel> PrepareElevChangedPartsAssayDetailSearchModelAsync(
        ElevChangedPartsAssayDetailSearchModel searchModel);

    }
}
