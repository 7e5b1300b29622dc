using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Helpers;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Eevator.Factories;

/// <summary>
/// Represents the elev receipt report model factory implementation
/// </summary>
public partial class ElevReceiptReportModelFactory : IElevReceiptReportModelFactory
{
    #region Utilities

    /// <summary>
    /// Prepare elev receipt report pledge search model
    /// </summary>
    /// <param name="searchModel">Elev receipt report pledge search model</param>
    /// <param name="elevReceiptReport">Elev receipt report</param>
    /// <returns>Elev receipt report pledge search model</returns>
    protected virtual ElevReceiptReportPledgeSearchModel PrepareElevReceiptReportPledgeSearchModel(ElevReceiptReportPledgeSearchModel searchModel,
        elev_receipt_report elevReceiptReport)
    {
        // Both arguments are required because the grid is keyed on the report id.
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        if (elevReceiptReport == null)
            throw new ArgumentNullException(nameof(elevReceiptReport));

        // Ties the nested pledge grid to this report so its later requests load only these
        // pledges.
        searchModel.ElevReceiptReportId = elevReceiptReport.Id;

        searchModel.SetGridPageSize();

        return searchModel;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Prepare elev receipt report search model
    /// </summary>
    /// <param name="searchModel">Elev receipt report search model</param>
    /// <returns>
    /// A task that represents the asynchronous operation
    /// The task result contains the Elev receipt report search model
    /// </returns>
    public virtual Task<ElevReceiptReportSearchModel> PrepareElevReceiptReportSearchModelAsync(ElevReceiptReportSearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        searchModel.SetGridPageSize();

        return Task.FromResult(searchModel);
    }

    /// <summary>
    /// Prepare paged elev receipt report list model
    /// </summary>
    /// <param name="searchModel">Elev receipt report search model</param>
    /// <returns>
    /// A task that represents the asynchronous operation
    /// The task result contains the elev receipt report list model
    /// </returns>
    public virtual async Task<ElevReceiptReportListModel> PrepareElevReceiptReportListModelAsync(ElevReceiptReportSearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        //get parameters to filter elev receipt reports
        var startDateValue = !searchModel.StartDate.HasValue ? null
            : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.StartDate.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());
        // One day is added to the end date so records from the whole end day are matched, for
        // example an end of 5 May becomes midnight 6 May in UTC.
        var endDateValue = !searchModel.EndDate.HasValue ? null : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.EndDate.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync()).AddDays(1);

        //get elev receipt reports
        var elevReceiptReports = await _elevReceiptReportService.GetPaginatedListAsync(startDateValue, endDateValue, searchModel.Status, searchModel.ElevQuoteId,
            searchModel.Page - 1, pageSize: searchModel.PageSize);

        //prepare list model
        var model = new ElevReceiptReportListModel().PrepareToGrid(searchModel, elevReceiptReports, () =>
        {
            // Date conversions block on Result for every row, so each row waits synchronously.
            return elevReceiptReports.Select(receiptReport =>
            {
                //fill in model values from the entity
                var elevReceiptReportModel = new ElevReceiptReportModel
                {
                    Id = receiptReport.Id,
                    MarketingMaterialCollection_PostingFaceImage = receiptReport.MarketingMaterialCollection_PostingFaceImage,
                    ServiceItems_Item_Gear_Model_Number = receiptReport.ServiceItems_Item_Gear_Model_Number,
                    ServiceItems_Item_Gear_Serial_Number = receiptReport.ServiceItems_Item_Gear_Serial_Number,
                    Signature = receiptReport.Signature,
                    CreateTime = _dateTimeHelper.ConvertToUserTimeAsync(receiptReport.CreateTime, DateTimeKind.Utc).Result,
                    UpdateTime = _dateTimeHelper.ConvertToUserTimeAsync(receiptReport.UpdateTime, DateTimeKind.Utc).Result,
                    UserId = receiptReport.UserId,
                    ElevQuoteId = receiptReport.ElevQuoteId,
                    ElevReceiptReportStatusId = receiptReport.ElevReceiptReportStatusId,
                    MachineConditionId = receiptReport.MachineConditionId,
                    RequestTypeId = receiptReport.RequestTypeId,
                    ElevReceiptReportStatusStr = _elevService.GetStatusString(receiptReport.ElevReceiptReportStatusId),
                    MachineConditionStr = _elevService.GetMachineCondition(receiptReport.MachineConditionId),
                    RequestTypeStr = _elevService.GetRequestType(receiptReport.RequestTypeId),
                };

                return elevReceiptReportModel;
            });
        });

        return model;
    }

    /// <summary>
    /// Prepare elev receipt report model
    /// </summary>
    /// <param name="model">ElevReceiptReport model</param>
    /// <param name="elevReceiptReport">ElevReceiptReport</param>
    /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
    /// <returns>
    /// A task that represents the asynchronous operation
    /// The task result contains the ElevReceiptReport model
    /// </returns>
    public virtual async Task<ElevReceiptReportModel> PrepareElevReceiptReportModelAsync(ElevReceiptReportModel model,
        elev_receipt_report elevReceiptReport, bool excludeProperties = false)
    {
        // Remains null when no report is given; the localized step below is skipped in that case.
        Func<ElevReceiptReportLocalizedModel, int, Task> localizedModelConfiguration = null;

        // An incoming model is kept as is, so on a posted form none of these entity values
        // overwrite user input.
        if (elevReceiptReport != null)
        {
            //fill in model values from the entity
            model = model ?? new ElevReceiptReportModel
            {
                Id = elevReceiptReport.Id,
                MarketingMaterialCollection_PostingFaceImage = elevReceiptReport.MarketingMaterialCollection_PostingFaceImage,
                ServiceItems_Item_Gear_Model_Number = elevReceiptReport.ServiceItems_Item_Gear_Model_Number,
                ServiceItems_Item_Gear_Serial_Number = elevReceiptReport.ServiceItems_Item_Gear_Serial_Number,
                Signature = elevReceiptReport.Signature,
                Note_CustomerSig = elevReceiptReport.Note_CustomerSig,
                Note_DriverSig = elevReceiptReport.Note_DriverSig,
                Material_CollectDisputeTicket = elevReceiptReport.Material_CollectDisputeTicket,
                Material_CollectPassport = elevReceiptReport.Material_CollectPassport,
                Material_CollectPayment = elevReceiptReport.Material_CollectPayment,
                Ex_MachineConditionOtherDescription = elevReceiptReport.Ex_MachineConditionOtherDescription,
                Ex_ServiceItem_Checked = elevReceiptReport.Ex_ServiceItem_Checked,
                CreateTime = _dateTimeHelper.ConvertToUserTimeAsync(elevReceiptReport.CreateTime, DateTimeKind.Utc).Result,
                UpdateTime = _dateTimeHelper.ConvertToUserTimeAsync(elevReceiptReport.UpdateTime, DateTimeKind.Utc).Result,
                UserId = elevReceiptReport.UserId,
                ElevQuoteId = elevReceiptReport.ElevQuoteId,
                ElevReceiptReportStatusId = elevReceiptReport.ElevReceiptReportStatusId,
                MachineConditionId = elevReceiptReport.MachineConditionId,
                RequestTypeId = elevReceiptReport.RequestTypeId,
                ElevReceiptReportStatusStr = _elevService.GetStatusString(elevReceiptReport.ElevReceiptReportStatusId),
                MachineConditionStr = _elevService.GetMachineCondition(elevReceiptReport.MachineConditionId),
                RequestTypeStr = _elevService.GetRequestType(elevReceiptReport.RequestTypeId),
            };

            //prepare nested search model
            model.ElevReceiptReportPledgeSearchModel = PrepareElevReceiptReportPledgeSearchModel(model.ElevReceiptReportPledgeSearchModel, elevReceiptReport);

            //define localized model configuration action
            localizedModelConfiguration = async (locale, languageId) =>
            {
                // The localized name comes from the report's Name property for each language.
                locale.Name = await _localizationService.GetLocalizedAsync(elevReceiptReport, entity => entity.Name, languageId, false, false);
            };
        }

        //prepare localized models
        if (!excludeProperties && elevReceiptReport != null)
            model.Locales = await _elevAdminModelFactory.PrepareElevReceiptReportLocalizedModelsAsync(localizedModelConfiguration);

        // With a null report the incoming model is returned untouched, possibly null.
        return model;
    }

    /// <summary>
    /// Prepare paged elev receipt report Pledge list model
    /// </summary>
    /// <param name="searchModel">Elev receipt report Pledge search model</param>
    /// <param name="elevReceiptReport">Elev receipt report</param>
    /// <returns>
    /// A task that represents the asynchronous operation
    /// The task result contains the elev receipt report Pledge list model
    /// </returns>
    public virtual async Task<ElevReceiptReportPledgeListModel> PrepareElevReceiptReportPledgeListModelAsync(
        ElevReceiptReportPledgeSearchModel searchModel, elev_receipt_report elevReceiptReport)
    {
        // Both arguments are required; the pledges are loaded by the report's quote id together
        // with its own id.
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        if (elevReceiptReport == null)
            throw new ArgumentNullException(nameof(elevReceiptReport));

        //get elev receipt report pledges
        var elevReceiptReportPledges = (await _elevReceiptReportService.GetReceiptReportPledgesAsync(elevReceiptReport.ElevQuoteId, elevReceiptReport.Id))
            .ToPagedList(searchModel);

        //prepare grid model
        var model = new ElevReceiptReportPledgeListModel().PrepareToGrid(searchModel, elevReceiptReportPledges, () =>
        {
            // The grid rows leave PledgeTypeStr empty; only the single-pledge model fills that
            // text.
            return elevReceiptReportPledges.Select(elevReceiptReportPledge =>
            {
                //fill in model values from the entity
                return new ElevReceiptReportPledgeModel
                {
                    Id = elevReceiptReportPledge.Id,
                    PledgeTypeId = elevReceiptReportPledge.Pledge_Id,
                    Amount = elevReceiptReportPledge.Amount,
                    ElevReceiptReportId = elevReceiptReportPledge.ElevReceiptReport_Id,
                };
            });
        });

        return model;
    }

    /// <summary>
    /// Prepare elev receipt report Pledge model
    /// </summary>
    /// <param name="model">ElevReceiptReportPledge model</param>
    /// <param name="elevReceiptReport">ElevReceiptReport</param>
    /// <param name="elevReceiptReportPledge">ElevReceiptReportPledge</param>
    /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
    /// <returns>
    /// A task that represents the asynchronous operation
    /// The task result contains the elev receipt report pledge model
    /// </returns>
    public virtual async Task<ElevReceiptReportPledgeModel> PrepareElevReceiptReportPledgeModelAsync(ElevReceiptReportPledgeModel model,
        elev_receipt_report elevReceiptReport, elev_receipt_report_pledge elevReceiptReportPledge, bool excludeProperties = false)
    {
        // Stays null when no pledge is given, so the localized step is skipped.
        Func<ElevReceiptReportPledgeLocalizedModel, int, Task> localizedModelConfiguration = null;

        if (elevReceiptReportPledge != null)
        {
            //fill in model values from the entity
            model = model ?? new ElevReceiptReportPledgeModel
            {
                Id = elevReceiptReportPledge.Id,
                PledgeTypeId = elevReceiptReportPledge.Pledge_Id,
                Amount = elevReceiptReportPledge.Amount,
                PledgeTypeStr = _elevService.GetElevPledgeType(elevReceiptReportPledge.Pledge_Id),
                ElevReceiptReportId = elevReceiptReportPledge.ElevReceiptReport_Id,
            };

            //define localized model configuration action
            localizedModelConfiguration = async (locale, languageId) =>
            {
                locale.Name = await _localizationService.GetLocalizedAsync(elevReceiptReportPledge, entity => entity.Name, languageId, false, false);
            };
        }

        //prepare localized models
        if (!excludeProperties && elevReceiptReportPledge != null)
            model.Locales = await _elevAdminModelFactory.PrepareElevReceiptReportPledgeLocalizedModelsAsync(localizedModelConfiguration);

        // The report argument is not read here; only the pledge drives the model.
        return model;
    }

    #endregion
}
