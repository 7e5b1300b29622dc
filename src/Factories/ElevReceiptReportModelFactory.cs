using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Helpers;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Framework.Models.Extensions;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Localization;
using Nop.Web.Framework.Factories;

namespace Nop.Plugin.FenriNia.Eevator.Factories;

/// <summary>
/// Represents the elev receipt report model factory implementation
/// </summary>
public partial class ElevReceiptReportModelFactory : IElevReceiptReportModelFactory
{
    #region Fields

    private readonly IDateTimeHelper _dateTimeHelper;
    private readonly IElevReceiptReportService _elevReceiptReportService;
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedModelFactory _localizedModelFactory;

    #endregion

    #region Ctor

    public ElevReceiptReportModelFactory(IDateTimeHelper dateTimeHelper,
                                         IElevReceiptReportService elevReceiptReportService,
                                         ILocalizationService localizationService,
                                         ILocalizedModelFactory localizedModelFactory)
    {
        _dateTimeHelper = dateTimeHelper;
        _elevReceiptReportService = elevReceiptReportService;
        _localizationService = localizationService;
        _localizedModelFactory = localizedModelFactory;
    }

    #endregion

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
        var startDateValue = !searchModel.CreatedOnFrom.HasValue ? null
            : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnFrom.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());
        // One day is added to the end date so records from the whole end day are matched, for
        // example an end of 5 May becomes midnight 6 May in UTC.
        var endDateValue = !searchModel.CreatedOnTo.HasValue ? null : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnTo.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync()).AddDays(1);

        //get elev receipt reports
        var elevReceiptReports = await _elevReceiptReportService.GetAllElevReceiptReportsAsync(searchModel.SearchCustomerId, searchModel.SearchContractId, null, startDateValue, endDateValue, searchModel.SearchTitle,
            searchModel.Page - 1, pageSize: searchModel.PageSize);

        //prepare list model
        var model = new ElevReceiptReportListModel().PrepareToGrid(searchModel, elevReceiptReports, () =>
        {
            return elevReceiptReports.Select(receiptReport =>
            {
                //fill in model values from the entity
                var elevReceiptReportModel = receiptReport.ToModel<ElevReceiptReportModel>();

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
            model = model ?? elevReceiptReport.ToModel<ElevReceiptReportModel>();

            //prepare nested search model
            model.ElevReceiptReportPledgeSearchModel = PrepareElevReceiptReportPledgeSearchModel(model.ElevReceiptReportPledgeSearchModel, elevReceiptReport);

            //define localized model configuration action
            localizedModelConfiguration = async (locale, languageId) =>
            {
                // The localized title comes from the report's Title property for each language.
                locale.Title = await _localizationService.GetLocalizedAsync(elevReceiptReport, entity => entity.Title, languageId, false, false);
            };
        }

        //prepare localized models
        if (!excludeProperties && elevReceiptReport != null)
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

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
        // Both arguments are required; the pledges are loaded by the report's id.
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        if (elevReceiptReport == null)
            throw new ArgumentNullException(nameof(elevReceiptReport));

        //get elev receipt report pledges
        var elevReceiptReportPledges = (await _elevReceiptReportService.GetElevReceiptReportPledgesByReceiptReportIdAsync(elevReceiptReport.Id))
            .ToPagedList(searchModel);

        //prepare grid model
        var model = new ElevReceiptReportPledgeListModel().PrepareToGrid(searchModel, elevReceiptReportPledges, () =>
        {
            return elevReceiptReportPledges.Select(elevReceiptReportPledge =>
            {
                //fill in model values from the entity
                return new ElevReceiptReportPledgeModel
                {
                    Id = elevReceiptReportPledge.Id,
                    Pledge = elevReceiptReportPledge.Pledge,
                    DisplayOrder = elevReceiptReportPledge.DisplayOrder ?? 0,
                    ElevReceiptReportId = elevReceiptReportPledge.ElevReceiptReportId,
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
        elev_receipt_report elevReceiptReport, bool excludeProperties = false, elev_receipt_report_pledge elevReceiptReportPledge = null)
    {
        // Stays null when no pledge is given, so the localized step is skipped.
        Func<ElevReceiptReportPledgeLocalizedModel, int, Task> localizedModelConfiguration = null;

        if (elevReceiptReportPledge != null)
        {
            //fill in model values from the entity
            model = model ?? new ElevReceiptReportPledgeModel
            {
                Id = elevReceiptReportPledge.Id,
                Pledge = elevReceiptReportPledge.Pledge,
                DisplayOrder = elevReceiptReportPledge.DisplayOrder ?? 0,
                ElevReceiptReportId = elevReceiptReportPledge.ElevReceiptReportId,
            };

            //define localized model configuration action
            localizedModelConfiguration = async (locale, languageId) =>
            {
                locale.Pledge = await _localizationService.GetLocalizedAsync(elevReceiptReportPledge, entity => entity.Pledge, languageId, false, false);
            };
        }

        //prepare localized models
        if (!excludeProperties && elevReceiptReportPledge != null)
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

        // The report argument is not read here; only the pledge drives the model.
        return model;
    }

    #endregion
}
