using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elev receipt report model factory
    /// </summary>
    public partial interface IElevReceiptReportModelFactory
    {
        /// <summary>
        /// Prepare elev receipt report search model
        /// </summary>
        /// <param name="searchModel">Elev receipt report search model</param>
        /// <returns>Elev receipt report search model</returns>
        Task<ElevReceiptReportSearchModel> PrepareElevReceiptReportSearchModelAsync(ElevReceiptReportSearchModel searchModel);

        /// <summary>
        /// Prepare elev receipt report list model
        /// </summary>
        /// <param name="searchModel">Elev receipt report search model</param>
        /// <returns>Elev receipt report list model</returns>
        Task<ElevReceiptReportListModel> PrepareElevReceiptReportListModelAsync(ElevReceiptReportSearchModel searchModel);

        /// <summary>
        /// Prepare elev receipt report model
        /// </summary>
        /// <param name="model">Elev receipt report model</param>
        /// <param name="elevReceiptReport">Elev receipt report</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>Elev receipt report model</returns>
        Task<ElevReceiptReportModel> PrepareElevReceiptReportModelAsync(ElevReceiptReportModel model, elev_receipt_report elevReceiptReport, bool excludeProperties = false);

        /// <summary>
        /// Prepare elev receipt report pledge list model
        /// </summary>
        /// <param name="searchModel">Elev receipt report pledge search model</param>
        /// <param name="elevReceiptReport">Elev receipt report</param>
        /// <returns>Elev receipt report pledge list model</returns>
        Task<ElevReceiptReportPledgeListModel> PrepareElevReceiptReportPledgeListModelAsync(ElevReceiptReportPledgeSearchModel searchModel, elev_receipt_report elevReceiptReport);

        /// <summary>
        /// Prepare elev receipt report pledge model
        /// </summary>
        /// <param name="model">Elev receipt report pledge model</param>
        /// <param name="elevReceiptReport">Elev receipt report</param>
        /// <param name="elevReceiptReportPledge">Elev receipt report pledge</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>Elev receipt report pledge model</returns>
        Task<ElevReceiptReportPledgeModel> PrepareElevReceiptReportPledgeModelAsync(ElevReceiptReportPledgeModel model, elev_receipt_report elevReceiptReport, bool excludeProperties = false, elev_receipt_report_pledge elevReceiptReportPledge = null);
    }
}
