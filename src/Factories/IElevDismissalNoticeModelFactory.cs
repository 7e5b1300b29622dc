using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elevDismissalNotice model factory
    /// </summary>
    public partial interface IElevDismissalNoticeModelFactory
    {
        /// <summary>
        /// Prepare add product to elevDismissalNotice list model
        /// </summary>
        /// <param name="searchModel">AddProduct search model</param>
        /// <returns>AddProduct list model</returns>
        Task<AddProductListModel> PrepareAddProductListModelAsync(AddProductSearchModel searchModel);

        /// <summary>
        /// Prepare add product to elevDismissalNotice search model
        /// </summary>
        /// <param name="searchModel">add product search model</param>
        /// <returns>add product search model</returns>
        Task<AddProductSearchModel> PrepareAddProductSearchModelAsync(AddProductSearchModel searchModel);

        /// <summary>
        /// Prepare elevDismissalNotice search model
        /// </summary>
        /// <param name="searchModel">elevDismissalNotice search model</param>
        /// <returns>elevDismissalNotice search model</returns>
        Task<ElevDismissalNoticeSearchModel> PrepareElevDismissalNoticeSearchModelAsync(ElevDismissalNoticeSearchModel searchModel);

        /// <summary>
        /// Prepare paged elevDismissalNotice list model
        /// </summary>
        /// <param name="searchModel">elevDismissalNotice search model</param>
        /// <returns>elevDismissalNotice list model</returns>
        Task<ElevDismissalNoticeListModel> PrepareElevDismissalNoticeListModelAsync(ElevDismissalNoticeSearchModel searchModel);

        /// <summary>
        /// Prepare elevDismissalNotice model
        /// </summary>
        /// <param name="model">elevDismissalNotice model</param>
        /// <param name="elevDismissalNotice">elevDismissalNotice</param>
        /// <returns>elevDismissalNotice model</returns>
        Task<ElevDismissalNoticeModel> PrepareElevDismissalNoticeModelAsync(ElevDismissalNoticeModel model, elev_dismissal_notice elevDismissalNotice, bool excludeProperties = false);

        /// <summary>
        /// Lists the detail rows of the given dismissal notice, paged by the detail search model;
        /// the parent notice is supplied by the caller, and this interface has no single-row detail
        /// model method.
        /// </summary>
        Task<ElevDismissalNoticeDetailListModel> PrepareElevDismissalNoticeDetailListModelAsync(
        ElevDismissalNoticeDetailSearchModel searchModel,
        elev_dismissal_notice elevDismissalNotice);

    }
}
