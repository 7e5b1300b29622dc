using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elev status report model factory
    /// </summary>
    public partial interface IElevStatusReportModelFactory
    {
        /// <summary>
        /// Prepare list model of products to add to an elev status report
        /// </summary>
        /// <param name="searchModel">Search model</param>
        /// <returns>List model</returns>
        Task<AddProductToElevStatusReportListModel> PrepareAddProductToElevStatusReportListModelAsync(AddProductToElevStatusReportSearchModel searchModel);

        /// <summary>
        /// Prepare search model of products to add to an elev status report
        /// </summary>
        /// <param name="searchModel">Search model</param>
        /// <returns>Search model</returns>
        Task<AddProductToElevStatusReportSearchModel> PrepareAddProductToElevStatusReportSearchModelAsync(AddProductToElevStatusReportSearchModel searchModel);

        /// <summary>
        /// Prepare elev status report search model
        /// </summary>
        /// <param name="searchModel">Elev status report search model</param>
        /// <returns>Elev status report search model</returns>
        Task<ElevStatusReportSearchModel> PrepareElevStatusReportSearchModelAsync(ElevStatusReportSearchModel searchModel);

        /// <summary>
        /// Prepare elev status report list model
        /// </summary>
        /// <param name="searchModel">Elev status report search model</param>
        /// <returns>Elev status report list model</returns>
        Task<ElevStatusReportListModel> PrepareElevStatusReportListModelAsync(ElevStatusReportSearchModel searchModel);

        /// <summary>
        /// Prepare elev status report model
        /// </summary>
        /// <param name="model">Elev status report model</param>
        /// <param name="elevStatusReport">Elev status report</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>Elev status report model</returns>
        Task<ElevStatusReportModel> PrepareElevStatusReportModelAsync(ElevStatusReportModel model, elev_status_report elevStatusReport, bool excludeProperties = false);

        /// <summary>
        /// Prepare elev status report changed item list model
        /// </summary>
        /// <param name="searchModel">Elev status report changed item search model</param>
        /// <param name="elevStatusReport">Elev status report</param>
        /// <returns>Elev status report changed item list model</returns>
        Task<ElevStatusReportChangedItemListModel> PrepareElevStatusReportChangedItemListModelAsync(ElevStatusReportChangedItemSearchModel searchModel, elev_status_report elevStatusReport);

        /// <summary>
        /// Prepare elev status report changed item search model
        /// </summary>
        /// <param name="searchModel">Elev status report changed item search model</param>
        /// <returns>Elev status report changed item search model</returns>
        Task<ElevStatusReportChangedItemSearchModel> PrepareElevStatusReportChangedItemSearchModelAsync(ElevStatusReportChangedItemSearchModel searchModel);
    }
}
