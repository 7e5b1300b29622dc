/*
 * Builds the admin view models for maintenance cards and their visits, and maps card models back
 * to entities. The card list converts the user's date filters to UTC, queries one page of cards,
 * and adds customer, contract and elevator details to each row. The card editor fills a model
 * either from a stored card or with new-card defaults. It then adds fixed select lists, permission
 * flags, localized values, employee and contract dropdowns, and the nested visits grid settings.
 * The visit methods page a card's visits with technician names, or fill one visit model. They
 * require the parent card; one overload first looks that card up from an identifier. The factory
 * keeps no state between calls beyond the injected services.
 */
using Nop.Core;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core.Domain.Common;
using Nop.Core.Domain.Customers;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Common;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Services.Seo;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Models.Common;
using Nop.Services.Security;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;
using Nop.Plugin.FenriNia.Eevator.Factories;

namespace Nop.Plugin.FenriNia.Eevator.Factories;

/// <summary>
/// Represents the elev maintenance card model factory implementation
/// </summary>
public partial class ElevMaintenanceCardModelFactory : IElevMaintenanceCardModelFactory
{
    #region Fields

    /// <summary>
    /// Used by both grids to look up rows by identifier: card customers in the card list,
    /// technicians in the visits list, and full names for display.
    /// </summary>
    private readonly ICustomerService _customerService;
    private readonly IDateTimeHelper _dateTimeHelper;
    private readonly IElevAdminModelFactory _elevAdminModelFactory;
    /// <summary>
    /// Resolves the elevator name shown in each card row from the card's ElevGenElevatorId.
    /// </summary>
    private readonly IElevGenElevatorService _elevGenElevatorService;
    /// <summary>
    /// Serves the card list query and the card lookup by identifier used by the visit overload that
    /// takes only a card id.
    /// </summary>
    private readonly IElevMaintenanceCardService _elevMaintenanceCardService;
    /// <summary>
    /// Has the same interface type as the card service field but comes from its own constructor
    /// argument. Only the visits list uses it, to fetch a card's visits.
    /// </summary>
    private readonly IElevMaintenanceCardService _elevMaintenanceCardVisitsService;
    private readonly IElevMaintenanceContractService _elevMaintenanceContractService;
    private readonly ILocalizationService _localizationService;
    /// <summary>
    /// Builds one localized model per language for the card and visit editors.
    /// </summary>
    private readonly ILocalizedModelFactory _localizedModelFactory;
    /// <summary>
    /// Answers the admin-panel permission check behind the IsUser, IsAdmin, IsModerator and
    /// IsExecutive_Technical_Director flags on both editors.
    /// </summary>
    private readonly IPermissionService _permissionService;

    #endregion

    #region Ctor

    /// <summary>
    /// Stores each injected dependency as given; the constructor does no other work.
    /// </summary>
    public ElevMaintenanceCardModelFactory(ICustomerService customerService,
                                           IDateTimeHelper dateTimeHelper,
                                           IElevAdminModelFactory elevAdminModelFactory,
                                           IElevGenElevatorService elevGenElevatorService,
                                           IElevMaintenanceCardService elevMaintenanceCardService,
                                           IElevMaintenanceCardService elevMaintenanceCardVisitsService,
                                           IElevMaintenanceContractService elevMaintenanceContractService,
                                           ILocalizationService localizationService,
                                           ILocalizedModelFactory localizedModelFactory,
                                           IPermissionService permissionService)
    {
        _customerService = customerService;
        _dateTimeHelper = dateTimeHelper;
        _elevAdminModelFactory = elevAdminModelFactory;
        _elevGenElevatorService = elevGenElevatorService;
        _elevMaintenanceCardService = elevMaintenanceCardService;
        _elevMaintenanceCardVisitsService = elevMaintenanceCardVisitsService;
        _elevMaintenanceContractService = elevMaintenanceContractService;
        _localizationService = localizationService;
        _localizedModelFactory = localizedModelFactory;
        _permissionService = permissionService;
    }

    #endregion

    #region Utilities

    /// <summary>
    /// Format a stored visit delay as hours and minutes
    /// </summary>
    /// <param name="visitDateDelay">Delay as a whole number of minutes or as a time span ("h:mm", "d.hh:mm")</param>
    /// <returns>The delay as "X Hours and Y Minutes"; a value read neither way is returned as stored</returns>
    protected virtual string ElevMaintenanceCardDelay(string visitDateDelay)
    {
        // The whole-minutes form is tried first, so "90" means 90 minutes. TimeSpan.TryParse alone
        // would read a bare integer as a number of days.
        TimeSpan delay;
        if (int.TryParse(visitDateDelay, NumberStyles.Integer, CultureInfo.InvariantCulture, out var minutes))
            delay = TimeSpan.FromMinutes(minutes);
        else if (!TimeSpan.TryParse(visitDateDelay, CultureInfo.InvariantCulture, out delay))
            return visitDateDelay;

        // TotalHours is truncated to whole hours and Minutes is the remainder. For example, "95"
        // gives 1 Hours and 35 Minutes. "1.02:30" gives TotalHours 26.5, shown as 26 Hours and 30
        // Minutes. "-95" gives -1 Hours and -35 Minutes.
        return $"{(int)delay.TotalHours} Hours and {delay.Minutes} Minutes";
    }

    #endregion

    #region Visits

    /// <summary>
    /// Prepare elev maintenance card visits search model
    /// </summary>
    /// <param name="searchModel">Elev maintenance card visits search model</param>
    /// <param name="elevMaintenanceCard">Elev maintenance card</param>
    /// <returns>Elev maintenance card visits search model</returns>
    protected virtual ElevMaintenanceCardVisitsSearchModel PrepareElevMaintenanceCardVisitsSearchModel(ElevMaintenanceCardVisitsSearchModel searchModel,
        elev_maintenance_card elevMaintenanceCard)
    {
        // The grid lists the visits of this card; a new card (no entity yet) has none.
        searchModel.ElevMaintenanceCardId = elevMaintenanceCard?.Id ?? 0;

        //prepare page parameters
        searchModel.SetGridPageSize();

        // Returns the same instance it was given, now holding the card id and the page settings.
        return searchModel;
    }
    #endregion
    #region Methods

    #region Elev maintenance card
    /// <summary>
    /// Prepare elev maintenance card search model
    /// </summary>
    /// <param name="searchModel">Elev maintenance card search model/param>
    /// <returns>Elev maintenance card search model</returns>
    public virtual async Task<ElevMaintenanceCardSearchModel> PrepareElevMaintenanceCardSearchModelAsync(ElevMaintenanceCardSearchModel searchModel)
    {
        // Only page parameters are set here. The filter fields keep whatever values the caller put
        // in the search model.
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        //prepare page parameters
        searchModel.SetGridPageSize();

        // No awaited work happens here, so the task completes as soon as the method returns.
        return searchModel;
    }

    /// <summary>
    /// Prepare paged elev maintenance card list model
    /// </summary>
    /// <param name="searchModel">Elev maintenance card search model</param>
    /// <returns>Elev maintenance card list model</returns>
    public virtual async Task<ElevMaintenanceCardListModel> PrepareElevMaintenanceCardListModelAsync(ElevMaintenanceCardSearchModel searchModel)
    {
        // The list cannot be built without the search model. It supplies both the filters and
        // the paging values.
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        // The From and To filters are entered in the user's time zone. Each one is converted to
        // UTC so it can be compared with the stored UTC creation time. A null bound is passed as
        // null. The grid's 1-based Page becomes the service's zero-based pageIndex by subtracting
        // 1.
        DateTime? startDateValue = searchModel.CreatedOnFrom == null ? null
            : _dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnFrom.Value);

        // Converted the same way as the start bound. Any inclusiveness of the range end is decided
        // by the card service, not here.
        DateTime? endDateValue = searchModel.CreatedOnTo == null ? null
            : _dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnTo.Value);

        //get elev maintenance cards
        var elevMaintenanceCards = await _elevMaintenanceCardService.GetAllElevMaintenanceCardsAsync(customerId: searchModel.SearchCustomerId,
            installContractId: searchModel.SearchInstallContractId, maintenanceContractId: searchModel.SearchMaintenanceContractId,
            elevatorNum: searchModel.SearchElevatorNum, maintenanceEnded: null, startRangeUtc: startDateValue, endRangeUtc: endDateValue,
            searchText: searchModel.SearchText, pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

        //prepare grid model
        var model = await new ElevMaintenanceCardListModel().PrepareToGridAsync(searchModel, elevMaintenanceCards, () =>
        {
            // Each card is projected one at a time. Every row awaits its own customer,
            // maintenance-contract and elevator lookups, so the number of lookups grows with the
            // number of cards returned.
            return elevMaintenanceCards.SelectAwait(async elevMaintenanceCard =>
            {
                //fill in model values from the entity
                var elevMaintenanceCardModel = elevMaintenanceCard.ToModel<ElevMaintenanceCardModel>();
                // A null, empty or blank delay is shown as "0 Hours and 0 Minutes". Any other
                // value goes through ElevMaintenanceCardDelay, which returns unparseable text
                // unchanged.
                elevMaintenanceCardModel.visit_date_delay = !string.IsNullOrWhiteSpace(elevMaintenanceCard.visit_date_delay) ? ElevMaintenanceCardDelay(elevMaintenanceCard.visit_date_delay) : "0 Hours and 0 Minutes";
                // The customer is looked up by the card's CustomerId. Its email and full name
                // overwrite whatever the mapper produced for those display columns.
                var customer = await _customerService.GetCustomerByIdAsync(elevMaintenanceCard.CustomerId);
                // When no customer matches the id, the email column is set to null.
                elevMaintenanceCardModel.CustomerEmail = customer?.Email;
                // The contract number shown is the maintenance contract's. It is looked up by
                // MaintenanceContractId and left untouched when no record is found.
                var elevMaintenanceContractMandoob = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(elevMaintenanceCard.MaintenanceContractId ?? 0);
                if (elevMaintenanceContractMandoob != null)
                {
                    // Only the contract number is copied; no other contract field reaches the row.
                    elevMaintenanceCardModel.ContractName = elevMaintenanceContractMandoob.MaintenanceContractNum;
                }
                // A null ElevGenElevatorId is looked up as 0. When no elevator is found, the
                // null-conditional leaves ElevatorName null.
                elevMaintenanceCardModel.ElevatorName = (await _elevGenElevatorService.GetElevGenElevatorByIdAsync(elevMaintenanceCard.ElevGenElevatorId ?? 0))?.Name;
                // Receives the same customer instance fetched above, which may be null when the id
                // matched no customer.
                elevMaintenanceCardModel.CustomerName = await _customerService.GetCustomerFullNameAsync(customer);
                return elevMaintenanceCardModel;
            });
        });

        // The returned model holds one page of rows plus the paging totals taken from the paged
        // card list.
        return model;
    }

    /// <summary>
    /// Prepare elev maintenance card model
    /// </summary>
    /// <param name="model">Elev maintenance card model</param>
    /// <param name="elevMaintenanceCard">Elev maintenance card</param>
    /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
    /// <returns>Elev maintenance card model</returns>
    public virtual async Task<ElevMaintenanceCardModel> PrepareElevMaintenanceCardModelAsync(ElevMaintenanceCardModel model,
       elev_maintenance_card elevMaintenanceCard, bool excludeProperties = false)
    {
        //fill in model values from the entity when no model is given
        model ??= elevMaintenanceCard?.ToModel<ElevMaintenanceCardModel>() ?? throw new ArgumentNullException(nameof(model));

        // Set on every path, before the branch on the entity, so both new and existing cards
        // render this box with the "00.00" format. numberBoxSaturday must already be non-null on
        // the model.
        model.numberBoxSaturday.Format = "00.00";


        // These are the six visit-interval choices: 0, 1, 2, 4, 6 and 12. Each item gets its own
        // SelectListGroup instance named "SchecklistVisitMonths", and Text and Value are always
        // equal.
        var item0 = new SelectListItem { Text = "0", Value = "0", Group = new SelectListGroup { Name = "SchecklistVisitMonths", Disabled = false } };
        var item1 = new SelectListItem { Text = "1", Value = "1", Group = new SelectListGroup { Name = "SchecklistVisitMonths", Disabled = false } };
        var item2 = new SelectListItem { Text = "2", Value = "2", Group = new SelectListGroup { Name = "SchecklistVisitMonths", Disabled = false } };
        var item4 = new SelectListItem { Text = "4", Value = "4", Group = new SelectListGroup { Name = "SchecklistVisitMonths", Disabled = false } };
        var item6 = new SelectListItem { Text = "6", Value = "6", Group = new SelectListGroup { Name = "SchecklistVisitMonths", Disabled = false } };
        var item12 = new SelectListItem { Text = "12", Value = "12", Group = new SelectListGroup { Name = "SchecklistVisitMonths", Disabled = false } };

        // VisitTimeTo and VisitTimeFrom get the server's current local time on every call, for
        // stored and new cards alike. The format is like "3:05 PM", with the AM/PM marker taken
        // from the current culture.
        model.VisitTimeTo = DateTime.Now.ToString("h:mm tt");
        model.VisitTimeFrom = DateTime.Now.ToString("h:mm tt");

        IList<SelectListItem> schecklistVisitMonthsList = new List<SelectListItem>();
        schecklistVisitMonthsList.Add(item0);
        schecklistVisitMonthsList.Add(item1);
        schecklistVisitMonthsList.Add(item2);
        schecklistVisitMonthsList.Add(item4);
        schecklistVisitMonthsList.Add(item6);
        schecklistVisitMonthsList.Add(item12);

        // The items are added in ascending order, and that is the order the dropdown shows.
        model.SchecklistVisitMonthsList = schecklistVisitMonthsList;

        // The else branch runs whenever this test fails. That includes an existing card with
        // excludeProperties true, so the new-card defaults then overwrite those model fields.
        if (!excludeProperties && elevMaintenanceCard != null)
        {
            //fill in model values from the entity
            model.Id = elevMaintenanceCard.Id;
            model.form_num = elevMaintenanceCard.form_num;
            model.assignFile = elevMaintenanceCard.assignFile;
            model.genFile = elevMaintenanceCard.genFile;
            // Stored dates are UTC and are shown in the current user's time zone. The same
            // conversion is used for every date copied below.
            model.form_date = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceCard.form_date, DateTimeKind.Utc);
            model.status_name = elevMaintenanceCard.status_name;
            model.status_code = elevMaintenanceCard.status_code;
            model.mt_town = elevMaintenanceCard.mt_town;
            // The numeric box and the plain warr_amt_cont field below are both filled from the
            // same entity column.
            model.numberBoxWarrAmtCont = elevMaintenanceCard.warr_amt_cont;
            model.visit_schedule = elevMaintenanceCard.visit_schedule;
            model.visit_date_visit_in_this_month_date = elevMaintenanceCard.visit_date_visit_in_this_month_date;
            model.customer_gen_id = elevMaintenanceCard.customer_gen_id;
            model.customer_gen_name = elevMaintenanceCard.customer_gen_name;
            model.listElevatorsJson = elevMaintenanceCard.listElevatorsJson;

            // Copied as stored, with no time-zone conversion, unlike the date fields.
            model.visit_time_to = elevMaintenanceCard.visit_time_to;


            model.visit_time_from = elevMaintenanceCard.visit_time_from;



            model.contract_gen_id = elevMaintenanceCard.contract_gen_id;
            model.contract_gen_No_System = elevMaintenanceCard.contract_gen_No_System;
            model.contract_gen_No_Free_Text = elevMaintenanceCard.contract_gen_No_Free_Text;
            model.contract_gen_name = elevMaintenanceCard.contract_gen_name;

            model.elev_maint_contract_gen_id = elevMaintenanceCard.elev_maint_contract_gen_id;
            model.elev_maint_contract_gen_No_System = elevMaintenanceCard.elev_maint_contract_gen_No_System;
            model.elev_maint_contract_gen_No_Free_Text = elevMaintenanceCard.elev_maint_contract_gen_No_Free_Text;
            model.elev_maint_contract_gen_name = elevMaintenanceCard.elev_maint_contract_gen_name;

            model.engineer_name_gen_id = elevMaintenanceCard.engineer_name_gen_id;
            model.engineer_name_gen_name = elevMaintenanceCard.engineer_name_gen_name;

            model.repairman_name_gen_id = elevMaintenanceCard.repairman_name_gen_id;
            model.repairman_name_gen_name = elevMaintenanceCard.repairman_name_gen_name;

            model.company_name = elevMaintenanceCard.company_name;
            model.elevator_gen_id = elevMaintenanceCard.elevator_gen_id;
            model.elevator_name = elevMaintenanceCard.elevator_name;
            model.warr_responsibility = elevMaintenanceCard.warr_responsibility;
            model.warr_amt_cont = elevMaintenanceCard.warr_amt_cont;
            model.warr_father_co_name = elevMaintenanceCard.warr_father_co_name;
            model.warr_father_co_address = elevMaintenanceCard.warr_father_co_address;
            model.warr_installationDate = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceCard.warr_installationDate, DateTimeKind.Utc);
            model.warr_expiration_date = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceCard.warr_expiration_date, DateTimeKind.Utc);
            model.warr_amt_pay_after_exp = elevMaintenanceCard.warr_amt_pay_after_exp;

            // A null elevator number is shown as 0 in its numeric box. The contract amounts and
            // virtual numbers below use the same fallback.
            model.numberBoxElevatorNumber = elevMaintenanceCard.elevator_number ?? 0;
            model.elev_maint_contract_expiration_date = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceCard.elev_maint_contract_expiration_date, DateTimeKind.Utc);
            model.elev_maint_contract_doneByPartner = elevMaintenanceCard.elev_maint_contract_doneByPartner;
            model.elev_maint_contract_elevType = elevMaintenanceCard.elev_maint_contract_elevType;
            model.elev_maint_contract_brand = elevMaintenanceCard.elev_maint_contract_brand;
            model.elev_maint_contract_speed = elevMaintenanceCard.elev_maint_contract_speed;

            // Total and monthly contract amounts are copied separately; neither is derived from
            // the other here.
            model.numberBoxElevMaintContractAmt = elevMaintenanceCard.elev_maint_contract_cont_amt ?? 0;
            model.numberBoxElevMaintContractAmtPerMonth = elevMaintenanceCard.elev_maint_contract_cont_amt_per_month ?? 0;
            model.elev_maint_contract_responsibility = elevMaintenanceCard.elev_maint_contract_responsibility;
            model.elev_maint_contract_addSubWarr = elevMaintenanceCard.elev_maint_contract_addSubWarr;

            model.mt_sch_visitReportURL = elevMaintenanceCard.mt_sch_visitReportURL;
            model.mt_sch_visitReport_UploadVisitreport = elevMaintenanceCard.mt_sch_visitReport_UploadVisitreport;

            model.nop_customers_birthdate = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceCard.nop_customers_birthdate, DateTimeKind.Utc);
            model.nop_customers__lastVisitDate = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceCard.nop_customers__lastVisitDate, DateTimeKind.Utc);
            model.cust_add_city = elevMaintenanceCard.cust_add_city;
            model.cust_add_address1 = elevMaintenanceCard.cust_add_address1;
            model.nop_customers__document = elevMaintenanceCard.nop_customers__document;
            model.cust_country_name = elevMaintenanceCard.cust_country_name;

            model.mt_techresp_gen_id = elevMaintenanceCard.mt_techresp_gen_id;
            model.mt_techresp_gen_name = elevMaintenanceCard.mt_techresp_gen_name;

            model.mt_techresp2_gen_id = elevMaintenanceCard.mt_techresp2_gen_id;
            model.mt_techresp2_gen_name = elevMaintenanceCard.mt_techresp2_gen_name;

            model.mt_techresp3_gen_id = elevMaintenanceCard.mt_techresp3_gen_id;
            model.mt_techresp3_gen_name = elevMaintenanceCard.mt_techresp3_gen_name;

            model.order_so_sales_order_elev_num = elevMaintenanceCard.order_so_sales_order_elev_num;
            model.order_so_sales_order_elev_date = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceCard.order_so_sales_order_elev_date, DateTimeKind.Utc);
            model.order_so_customer_name_gen_name = elevMaintenanceCard.order_so_customer_name_gen_name;
            model.order_so__x0636__x0627__x062a__x0634__x0648__x0631__x062a = elevMaintenanceCard.order_so__x0636__x0627__x062a__x0634__x0648__x0631__x062a;
            model.order_so_notes = elevMaintenanceCard.order_so_notes;

            model.virtual_text10 = elevMaintenanceCard.virtual_text10;
            model.virtual_text11 = elevMaintenanceCard.virtual_text11;
            model.virtual_text23 = elevMaintenanceCard.virtual_text23;
            model.virtual_text7 = elevMaintenanceCard.virtual_text7;
            model.virtual_text25 = elevMaintenanceCard.virtual_text25;
            model.virtual_text24 = elevMaintenanceCard.virtual_text24;
            model.cust_doc_city = elevMaintenanceCard.cust_doc_city;
            model.sec_doc_city = elevMaintenanceCard.sec_doc_city;
            model.cust_doc_address = elevMaintenanceCard.cust_doc_address;
            model.cust_doc_address_second = elevMaintenanceCard.cust_doc_address_second;
            model.ForeomanVirtualName = elevMaintenanceCard.ForeomanVirtualName;
            model.FonfirmationalForemanCustomerName = elevMaintenanceCard.FonfirmationalForemanCustomerName;

            // Both virtual numbers default to 0 when they are null, matching the new-card
            // defaults.
            model.numberBoxVirtual_number1 = elevMaintenanceCard.virtual_number1 ?? 0;
            model.numberBoxVirtual_number2 = elevMaintenanceCard.virtual_number2 ?? 0;

            model.virtual_text13 = elevMaintenanceCard.virtual_text13;
            model.virtual_text17 = elevMaintenanceCard.virtual_text17;
            model.virtual_text21 = elevMaintenanceCard.virtual_text21;
            model.virtual_text12 = elevMaintenanceCard.virtual_text12;
            model.virtual_text18 = elevMaintenanceCard.virtual_text18;
            model.virtual_text22 = elevMaintenanceCard.virtual_text22;
            model.nop_customer__customerType = elevMaintenanceCard.nop_customer__customerType;
            model.nop_customer_email = elevMaintenanceCard.nop_customer_email;
            model.nop_customer_mobile = elevMaintenanceCard.nop_customer_mobile;
            model.virtual_text19 = elevMaintenanceCard.virtual_text19;
            model.virtual_text20 = elevMaintenanceCard.virtual_text20;
            model.customer_gen_lang = elevMaintenanceCard.customer_gen_lang;
            model.customer_gen_note = elevMaintenanceCard.customer_gen_note;
            model.customer_gen_notification_method = elevMaintenanceCard.customer_gen_notification_method;
            model.mt_sch_visitReport_SelectionOrdered = elevMaintenanceCard.mt_sch_visitReport_SelectionOrdered;

            // The stored integer flag becomes a radio boolean. Only 1 gives true; any other stored
            // value gives false.
            model.mt_extra_trip_Reason_for_no_performance = elevMaintenanceCard.mt_extra_trip_Reason_for_no_performance == 1; // radio


            model.mt_startTime_date = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceCard.mt_startTime_date, DateTimeKind.Utc);
            model.mt_endTime_date = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceCard.mt_endTime_date, DateTimeKind.Utc);

            model.visit_Date = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceCard.visit_Date, DateTimeKind.Utc);
            // The raw stored delay string is copied here. Only the list grid formats it as hours
            // and minutes.
            model.visit_date_delay = elevMaintenanceCard.visit_date_delay;

            model.visit_Date_First_Call_Date = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceCard.visit_Date_First_Call_Date, DateTimeKind.Utc);
            // The call time is copied as stored, while its date next to it is converted to user
            // time.
            model.visit_Date_First_Call_Time = elevMaintenanceCard.visit_Date_First_Call_Time;

            model.visit_Date_Second_Call_Date = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceCard.visit_Date_Second_Call_Date, DateTimeKind.Utc);
            model.visit_Date_Second_Call_Time = elevMaintenanceCard.visit_Date_Second_Call_Time;

            model.visit_weekday_date = elevMaintenanceCard.visit_weekday_date;
            model.visit_current_date = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceCard.visit_current_date, DateTimeKind.Utc);
            model.visit_current_time = elevMaintenanceCard.visit_current_time;

            model.mt_status = elevMaintenanceCard.mt_status;
            model.mt_techresp_note = elevMaintenanceCard.mt_techresp_note;
            model.nop_Customers__unFinishedNotes = elevMaintenanceCard.nop_Customers__unFinishedNotes;
            model.customer_gen_eval = elevMaintenanceCard.customer_gen_eval;
            model.order_so_customer_name_gen_c_type = elevMaintenanceCard.order_so_customer_name_gen_c_type;
            // Creator name and IP are only copied for display; this factory never sets them.
            model.CreatedByUserName = elevMaintenanceCard.CreatedByUserName;
            model.CreatedByUserIP = elevMaintenanceCard.CreatedByUserIP;

            model.mt_status_signed_add_note = elevMaintenanceCard.mt_status_signed_add_note;
            model.mt_extra_trip_NotificationMethod = elevMaintenanceCard.mt_extra_trip_NotificationMethod;

            model.mt_task_details = elevMaintenanceCard.mt_task_details;

            // The five virtual dates get the same UTC-to-user conversion as the other date fields.
            model.virtual_date1 = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceCard.virtual_date1, DateTimeKind.Utc);
            model.virtual_date2 = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceCard.virtual_date2, DateTimeKind.Utc);
            model.virtual_date3 = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceCard.virtual_date3, DateTimeKind.Utc);
            model.virtual_date4 = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceCard.virtual_date4, DateTimeKind.Utc);
            model.virtual_date5 = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceCard.virtual_date5, DateTimeKind.Utc);



        }


        else
        {
            // A new card starts today. DateTime.Today is the server's local date at midnight,
            // not a converted user date.
            model.MaintenanceStartDateUtc = DateTime.Today;
            // A new form starts unsigned.
            model.status_name = "Not Signed";
            // 1 matches the Value of item1, so the interval dropdown starts on "1".
            model.SchecklistVisitMonths = 1;
            model.mt_techresp_note = "There are no important notes";
            // Like MaintenanceStartDateUtc, this is the server's local date, not a user-time
            // conversion.
            model.form_date = DateTime.Today;
            model.nop_customer__customerType = "Company";
            model.numberBoxVirtual_number1 = 0;
            model.numberBoxVirtual_number2 = 0;
            model.numberBoxWarrAmtCont = 0;
            model.numberBoxElevatorNumber = 0;
            model.numberBoxElevMaintContractAmt = 0;
            model.numberBoxElevMaintContractAmtPerMonth = 0;
            model.nop_customers_birthdate = DateTime.Today;
            // Both amounts start at zero. The yearly amount is twelve times the monthly one, so 0
            // × 12 gives 0.
            decimal materialValue = decimal.Zero;
            model.monthMaterialAmount = materialValue;
            model.yearMaterialAmount = materialValue * 12;
            model.ForeomanVirtualName = "";
            // A fixed default text that users can change on the form.
            model.virtual_text23 = "Quranic Teacher";
            model.virtual_text24 = "";
            model.virtual_text25 = "";
             model.FonfirmationalForemanCustomerName = "Foreman";




            // Each box gets the two-digit day of the month; on the 7th every box holds "07".
            // DateTime.Now is read again for each line, so a call that crosses midnight can mix
            // two days.
            model.numberBoxSaturday.Value = DateTime.Now.ToString("dd");
            model.numberBoxSunday.Value = DateTime.Now.ToString("dd");
            model.numberBoxMonday.Value = DateTime.Now.ToString("dd");
            model.numberBoxTuesday.Value = DateTime.Now.ToString("dd");
            model.numberBoxWednesday.Value = DateTime.Now.ToString("dd");
            model.numberBoxThursday.Value = DateTime.Now.ToString("dd");
            model.numberBoxFriday.Value = DateTime.Now.ToString("dd");
            model.numberBoxLastMonthNumberOfVisit.Value = DateTime.Now.ToString("dd");

            // The second row of day boxes gets the same day-of-month default as the first row.
            model.numberBoxSaturday2.Value = DateTime.Now.ToString("dd");
            model.numberBoxSunday2.Value = DateTime.Now.ToString("dd");
            model.numberBoxMonday2.Value = DateTime.Now.ToString("dd");
            model.numberBoxTuesday2.Value = DateTime.Now.ToString("dd");
            model.numberBoxWednesday2.Value = DateTime.Now.ToString("dd");
            model.numberBoxThursday2.Value = DateTime.Now.ToString("dd");
            model.numberBoxFriday2.Value = DateTime.Now.ToString("dd");


        }

        //prepare nested search models
        PrepareElevMaintenanceCardVisitsSearchModel(model.ElevMaintenanceCardVisitsSearchModel, elevMaintenanceCard);

        // Called after the nested preparation, so page size 2 replaces the value set there.
        model.ElevMaintenanceCardVisitsSearchModel.SetGridPageSize(2);

        // The array order defines the order of the LastMonth dropdown, January to December.
        string[] monthNames = new string[] { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" };
        // This initial item is never added to the list; the loop replaces it on every pass.
        var monthItem = new SelectListItem { Text = "January", Value = "January", Group = new SelectListGroup { Name = "LastMonth", Disabled = false } };
        IList<SelectListItem> monthItemsList = new List<SelectListItem>();

        foreach (string monthName in monthNames)
        {
            // The current month is read on every pass, with January as 1 and December as 12.
            int currentMonthID = DateTime.Now.Month;
            int indexCurrentMonth = 0;
            bool greaterThan = false;


            // Together, these twelve tests give each month name its 1-based position. A name not
            // in the list would keep 0.
            if (monthName == "January")
            {
                indexCurrentMonth = 1;
            }

            if (monthName == "February")
            {
                indexCurrentMonth = 2;
            }

            if (monthName == "March")
            {
                indexCurrentMonth = 3;
            }

            if (monthName == "April")
            {
                indexCurrentMonth = 4;
            }

            if (monthName == "May")
            {
                indexCurrentMonth = 5;
            }

            if (monthName == "June")
            {
                indexCurrentMonth = 6;
            }

            if (monthName == "July")
            {
                indexCurrentMonth = 7;
            }

            if (monthName == "August")
            {
                indexCurrentMonth = 8;
            }

            if (monthName == "September")
            {
                indexCurrentMonth = 9;
            }

            if (monthName == "October")
            {
                indexCurrentMonth = 10;
            }

            if (monthName == "November")
            {
                indexCurrentMonth = 11;
            }

            if (monthName == "December")
            {
                indexCurrentMonth = 12;
            }

            // greaterThan is true for months later in the year than now. In April (4), for
            // example, May to December are true.
            if (indexCurrentMonth > currentMonthID)
                greaterThan = true;

            // Both branches add an item with the month's name, so the list always holds all twelve
            // months in calendar order.
            if (greaterThan)
            {
                monthItem = new SelectListItem { Text = monthName, Value = monthName, Group = new SelectListGroup { Name = "LastMonth", Disabled = false } };
                monthItemsList.Add(monthItem);

            }
            else
            {
                monthItem = new SelectListItem { Text = monthName, Value = monthName, Group = new SelectListGroup { Name = "LastMonth", Disabled = false } };
                monthItemsList.Add(monthItem);
            }


        }

        // Like the interval list, this dropdown is rebuilt on every call.
        model.LastMonthList = monthItemsList;

        // All four role flags come from the same admin-panel permission check, so they always hold
        // the same value.
        model.IsUser = await _permissionService.AuthorizeAsync(StandardPermission.Security.ACCESS_ADMIN_PANEL);
        model.IsAdmin = await _permissionService.AuthorizeAsync(StandardPermission.Security.ACCESS_ADMIN_PANEL);
        model.IsModerator = await _permissionService.AuthorizeAsync(StandardPermission.Security.ACCESS_ADMIN_PANEL);
        model.IsExecutive_Technical_Director = await _permissionService.AuthorizeAsync(StandardPermission.Security.ACCESS_ADMIN_PANEL);

        //prepare localized models
        if (!excludeProperties)
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevMaintenanceCardLocalizedModel>(async (locale, languageId) =>
            {
                // For a new card, each language's localized model is left with empty fields.
                if (elevMaintenanceCard == null)
                    return;
                // With returnDefaultValue false, only a value stored for that language is
                // returned, with no fallback to the card's own Name. Description works the same
                // way.
                locale.Name = await _localizationService.GetLocalizedAsync(elevMaintenanceCard, entity => entity.Name, languageId, false, false);
                locale.Description = await _localizationService.GetLocalizedAsync(elevMaintenanceCard, entity => entity.Description, languageId, false, false);
            });

        //prepare the dropdowns
        model.AvailableCustomers = new List<SelectListItem>();
        // Every dropdown starts as a fresh list and is filled by the admin model factory, so stale
        // items from a posted-back model are discarded.
        await _elevAdminModelFactory.PrepareCustomersAsync(model.AvailableCustomers);
        model.AvailableTechnians = new List<SelectListItem>();
        // Technicians and maintenance managers are both filled from the employee list.
        await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableTechnians);
        model.AvailableMaintenanceManagers = new List<SelectListItem>();
        await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableMaintenanceManagers);
        model.AvailableInstallContracts = new List<SelectListItem>();
        // Install contracts and maintenance contracts come from separate preparers.
        await _elevAdminModelFactory.PrepareElevContractAsync(model.AvailableInstallContracts);
        model.AvailableMaintenanceContracts = new List<SelectListItem>();
        await _elevAdminModelFactory.PrepareElevMaintenanceContractAsync(model.AvailableMaintenanceContracts);
        model.AvailableElevGenElevators = new List<SelectListItem>();
        await _elevAdminModelFactory.PrepareElevGenElevatorAsync(model.AvailableElevGenElevators);


        // The model is returned whether it was passed in or created from the entity above.
        return model;
    }


    /// <summary>
    /// Prepare paged elev maintenance card visits list model
    /// </summary>
    /// <param name="searchModel">Elev maintenance card visits search model</param>
    /// <param name="elevMaintenanceCard">Elev maintenance card</param>
    /// <returns>Elev maintenance card visits list model</returns>
    public virtual async Task<ElevMaintenanceCardVisitsListModel> PrepareElevMaintenanceCardVisitsListModelAsync(ElevMaintenanceCardVisitsSearchModel searchModel,
        elev_maintenance_card elevMaintenanceCard)
    {
        // Both arguments are required. Unlike the editor, the visits list has no new-card case.
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        // All of the card's visits are fetched first and then paged in memory by ToPagedList using
        // the search model's page settings.
        if (elevMaintenanceCard == null)
            throw new ArgumentNullException(nameof(elevMaintenanceCard));

        //get elev maintenance card visitss
        var elevMaintenanceCardVisitss = (await _elevMaintenanceCardVisitsService.GetElevMaintenanceCardVisitsByMaintenanceCardIdAsync(elevMaintenanceCard.Id))
            .ToPagedList(searchModel);

        //prepare grid model
        var model = await new ElevMaintenanceCardVisitsListModel().PrepareToGridAsync(searchModel, elevMaintenanceCardVisitss, () =>
        {
            // Visits are projected one by one. Each row awaits its own technician lookup.
            return elevMaintenanceCardVisitss.SelectAwait(async elevMaintenanceCardVisits =>
            {
                //fill in model values from the entity
                var elevMaintenanceCardVisitsModel = elevMaintenanceCardVisits.ToModel<ElevMaintenanceCardVisitsModel>();

                // Copied explicitly after mapping, so the grid shows the stored value even if the
                // mapper leaves it unset.
                elevMaintenanceCardVisitsModel.visit_current_time = elevMaintenanceCardVisits.visit_current_time;

                // The user shown for a visit is its technician, looked up by
                // TechnicianId, not the card's customer.
                var customer = await _customerService.GetCustomerByIdAsync(elevMaintenanceCardVisits.TechnicianId);
                // When no user matches TechnicianId, the name is whatever GetCustomerFullNameAsync
                // returns for a null customer.
                elevMaintenanceCardVisitsModel.TechnicianName = await _customerService.GetCustomerFullNameAsync(customer);

                // Each row carries only the mapped visit values plus the technician name.
                return elevMaintenanceCardVisitsModel;
            });
        });

        return model;
    }

    /// <summary>
    /// Prepare elev maintenance card visits model
    /// </summary>
    /// <param name="model">Elev maintenance card visits model</param>
    /// <param name="elevMaintenanceCard">Elev maintenance card</param>
    /// <param name="elevMaintenanceCardVisits">Elev maintenance card visits</param>
    /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
    /// <returns>Elev maintenance card visits model</returns>
    public virtual async Task<ElevMaintenanceCardVisitsModel> PrepareElevMaintenanceCardVisitsModelAsync(ElevMaintenanceCardVisitsModel model,
        elev_maintenance_card elevMaintenanceCard, elev_maintenance_card_visits elevMaintenanceCardVisits, bool excludeProperties = false)
    {
        // The parent card is required even when a visit is given, matching the list method's
        // precondition. Without a model the visit's values fill a new one.
        model ??= elevMaintenanceCardVisits?.ToModel<ElevMaintenanceCardVisitsModel>() ?? throw new ArgumentNullException(nameof(model));

        // This check runs after the model is resolved. A call with a null model and a null visit
        // therefore fails on the model argument first.
        if (elevMaintenanceCard == null)
            throw new ArgumentNullException(nameof(elevMaintenanceCard));

        // Stored visit values are used only when a visit is given and excludeProperties is false.
        // Otherwise the defaults below apply to a model that is not excluded from them.
        if (!excludeProperties && elevMaintenanceCardVisits != null)
        {
            //fill in model values from the entity
            model.Id = elevMaintenanceCardVisits.Id;
            // These identifiers and codes are copied as stored, with no lookup or checking.
            model.id_contract_num1___Next = elevMaintenanceCardVisits.id_contract_num1___Next;
            model.mt_parent_code = elevMaintenanceCardVisits.mt_parent_code;
            model.mt_code = elevMaintenanceCardVisits.mt_code;
            

            // Visit dates are converted from UTC to user time in the same way as the card's dates.
            model.form_date = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceCardVisits.form_date, DateTimeKind.Utc);
            model.status_name = elevMaintenanceCardVisits.status_name;
            model.status_code = elevMaintenanceCardVisits.status_code;
            model.form_num = elevMaintenanceCardVisits.form_num;

            model.nop_customers_birthdate = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceCardVisits.nop_customers_birthdate, DateTimeKind.Utc);
            model.nop_customers__lastVisitDate = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceCardVisits.nop_customers__lastVisitDate, DateTimeKind.Utc);

            model.mt_startTime_date = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceCardVisits.mt_startTime_date, DateTimeKind.Utc);
            model.mt_endTime_date = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceCardVisits.mt_endTime_date, DateTimeKind.Utc);
            model.visit_Date = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceCardVisits.visit_Date, DateTimeKind.Utc);


            model.visit_Date_First_Call_Date = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceCardVisits.visit_Date_First_Call_Date, DateTimeKind.Utc);
            model.visit_Date_First_Call_Time = elevMaintenanceCardVisits.visit_Date_First_Call_Time;

            model.visit_Date_Second_Call_Date = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceCardVisits.visit_Date_Second_Call_Date, DateTimeKind.Utc);
            model.visit_Date_Second_Call_Time = elevMaintenanceCardVisits.visit_Date_Second_Call_Time;

            model.visit_weekday_date = elevMaintenanceCardVisits.visit_weekday_date;
            model.visit_current_date = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceCardVisits.visit_current_date, DateTimeKind.Utc);
            model.visit_current_time = elevMaintenanceCardVisits.visit_current_time;
            model.mt_status = elevMaintenanceCardVisits.mt_status;
            model.mt_task_details = elevMaintenanceCardVisits.mt_task_details;
            model.warr_nom_years = elevMaintenanceCardVisits.warr_nom_years;
            // As on the card, only a stored 1 makes the radio true.
            model.mt_extra_trip_Reason_for_no_performance = elevMaintenanceCardVisits.mt_extra_trip_Reason_for_no_performance == 1; // radio
            model.mt_extra_trip_NotificationMethod = elevMaintenanceCardVisits.mt_extra_trip_NotificationMethod;
        }

        else if (!excludeProperties)
        {
            // A new visit starts unsigned, like a new card.
            model.status_name = "Not Signed";
            model.mt_extra_trip_Reason_for_no_performance = false; // radio

            // A new visit's dates all take the server's current local date and time, not Today's
            // midnight as the card defaults do. When excludeProperties is true, neither branch
            // runs and the model's dates stay as passed.
            model.VisitDateUtc = DateTime.Now;
            model.form_date = DateTime.Now;
            model.visit_Date = DateTime.Now;
            model.nop_customers_birthdate = DateTime.Now;
            model.nop_customers__lastVisitDate = DateTime.Now;
            model.mt_startTime_date = DateTime.Now;
            model.mt_endTime_date = DateTime.Now;
            model.visit_Date_First_Call_Date = DateTime.Now;
            model.visit_Date_Second_Call_Date = DateTime.Now;

        }

        // As in the card editor, all four flags come from one permission check and always match.
        model.IsUser = await _permissionService.AuthorizeAsync(StandardPermission.Security.ACCESS_ADMIN_PANEL);
        model.IsAdmin = await _permissionService.AuthorizeAsync(StandardPermission.Security.ACCESS_ADMIN_PANEL);
        model.IsModerator = await _permissionService.AuthorizeAsync(StandardPermission.Security.ACCESS_ADMIN_PANEL);
        model.IsExecutive_Technical_Director = await _permissionService.AuthorizeAsync(StandardPermission.Security.ACCESS_ADMIN_PANEL);

        // The visit belongs to the card; its technicians are the employees.
        model.ElevMaintenanceCardId = elevMaintenanceCard.Id;
        // The technician dropdown is rebuilt from the employee list on every call, whatever
        // excludeProperties is.
        model.AvailableTechnicians = new List<SelectListItem>();
        await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableTechnicians);

        //prepare localized models
        if (!excludeProperties)
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevMaintenanceCardVisitsLocalizedModel>(async (locale, languageId) =>
            {
                // Only Notes is localized, and only for a stored visit. A new visit gets empty
                // localized models.
                if (elevMaintenanceCardVisits != null)
                    locale.Notes = await _localizationService.GetLocalizedAsync(elevMaintenanceCardVisits, entity => entity.Notes, languageId, false, false);
            });

        return model;
    }

    /// <summary>
    /// Prepare elev maintenance card visits model for a visit and the identifier of its card
    /// </summary>
    /// <param name="model">Elev maintenance card visits model</param>
    /// <param name="elevMaintenanceCardVisits">Elev maintenance card visits</param>
    /// <param name="elevMaintenanceCardId">Elev maintenance card identifier; null for the visit's own card</param>
    /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
    /// <returns>Elev maintenance card visits model</returns>
    public virtual async Task<ElevMaintenanceCardVisitsModel> PrepareElevMaintenanceCardVisitsModelAsync(ElevMaintenanceCardVisitsModel model,
        elev_maintenance_card_visits elevMaintenanceCardVisits, int? elevMaintenanceCardId, bool excludeProperties = false)
    {
        // An explicit card id wins. Otherwise the visit's own ElevMaintenanceCardId is used, or 0
        // when there is no visit. For example, a null id with a visit of card 12 looks up card 12.
        // If the lookup returns null, the overload below throws ArgumentNullException.
        var elevMaintenanceCard = await _elevMaintenanceCardService.GetElevMaintenanceCardByIdAsync(elevMaintenanceCardId ?? elevMaintenanceCardVisits?.ElevMaintenanceCardId ?? 0);

        // All model filling happens in the overload that takes the card entity.
        return await PrepareElevMaintenanceCardVisitsModelAsync(model, elevMaintenanceCard, elevMaintenanceCardVisits, excludeProperties);
    }

    /// <summary>
    /// Map a new elev maintenance card from its model
    /// </summary>
    /// <param name="model">Elev maintenance card model</param>
    /// <returns>Elev maintenance card</returns>
    public virtual Task<elev_maintenance_card> MapMaintenanceCardAsync(ElevMaintenanceCardModel model)
    {
        // Maps the model onto a new entity. CreatedOnUtc is then set to the current UTC time,
        // replacing any value the mapping produced.
        var elevMaintenanceCard = model.ToEntity<elev_maintenance_card>();
        elevMaintenanceCard.CreatedOnUtc = DateTime.UtcNow;

        // No asynchronous work happens, so the entity is wrapped in an already completed task.
        return Task.FromResult(elevMaintenanceCard);
    }

    /// <summary>
    /// Map the model's values onto an elev maintenance card
    /// </summary>
    /// <param name="elevMaintenanceCard">Elev maintenance card</param>
    /// <param name="model">Elev maintenance card model</param>
    /// <returns>Elev maintenance card</returns>
    public virtual Task<elev_maintenance_card> MapMaintenanceCardAsync(elev_maintenance_card elevMaintenanceCard, ElevMaintenanceCardModel model)
    {
        // Maps the model onto the given entity instance and returns that result in a completed
        // task. Unlike the new-card overload, it does not set CreatedOnUtc.
        return Task.FromResult(model.ToEntity(elevMaintenanceCard));
    }
    #endregion


    #endregion
}
