/*
 * Carries one maintenance card's data for the admin edit form. It holds the card's own fields, its
 * contract, elevator, staff and customer links, separate name and address strings, and a long
 * block of snake_case fields mirrored from the card entity. Dropdown choices travel in the
 * Available* lists and the visit-month lists, and number-box and time-picker properties hold
 * editor-ready copies of stored values. The nested ElevMaintenanceCardVisitsSearchModel carries
 * the state of the card's visit grid. Locales holds the per-language name and description, one
 * ElevMaintenanceCardLocalizedModel per LanguageId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents an elev model
/// </summary>
public record ElevMaintenanceCardModel : BaseNopEntityModel, ILocalizedModel<ElevMaintenanceCardLocalizedModel>
{
    #region Properties

    /// <summary>
    /// Name and Description take their labels from keys under the elev_maintenance_card group;
    /// null! only silences nullable warnings, so both stay null until a mapper or the posted form
    /// sets them.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.Name")]
    public string Name { get; set; } = null!;

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.Description")]
    public string Description { get; set; } = null!;
    
    //contract 
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.InstallContractId")]
    public int? InstallContractId { get; set; }


    /// <summary>
    /// Both contract links are nullable, so a card may carry an install contract, a maintenance
    /// contract, both or neither; an empty dropdown choice binds as null rather than 0.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.MaintenanceContractId")]
    public int? MaintenanceContractId { get; set; }
    
    /// <summary>
    /// Unlike the contract links, the manager and technician ids are plain ints: a form that posts
    /// no choice binds 0, and this model holds no other marker for no choice.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.MaintenanceManagerId")]
    public int MaintenanceManagerId { get; set; }
    
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.TechnianId")]
    public int TechnianId { get; set; }

    /// <summary>
    /// The card's customer, whom the visit e-mails address.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.SearchCustomerId")]
    public int CustomerId { get; set; }

    /// <summary>
    /// Has no NopResourceDisplayName, so any label for it must come from the view itself.
    /// </summary>
    public string ContractName { get; set;} = null!;
    
    // elevator param
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.Elevator")]
    public int? ElevGenElevatorId { get; set; }

    /// <summary>
    /// The start date exists twice, as a DateTime for the date editor and as a string, and both use
    /// the same StartDateUtc label key. The DateTime is not nullable, so an unset value reads as
    /// DateTime.MinValue.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.StartDateUtc")]
    [UIHint("DateNullable")]
    public DateTime MaintenanceStartDateUtc { get; set; }
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.StartDateUtc")]
    public string MaintenanceStartDateString { get; set; }

    /// <summary>
    /// The end date follows the same pairing, a DateTime for editing and a string copy; nothing in
    /// this model keeps the two in step.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.EndDateUtc")]
    [UIHint("DateNullable")]
    public DateTime MaintenanceEndDateUtc { get; set; }
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.EndDateUtc")]
    public string MaintenanceEndDateString { get; set; }
    
    public string ElevatorName { get; set; } = null!;
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.ElevatorNum")]
    public string ElevatorNum { get; set; } = null!;
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.ElevatorNumbers")]
    public int ElevatorNumbers { get; set; }


    /// <summary>
    /// The customer name parts, e-mail, full name and Address1 are separate strings; nothing here
    /// builds CustomerName from the first and family names.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.CustomerFirstName")]
    public string CustomerFirstName { get; set; } = null!;
    
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.CustomerFamilyName")]
    public string CustomerFamilyName { get; set; } = null!;
    
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.CustomerEmail")]
    public string CustomerEmail { get; set; } = null!;
    
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.CustomerName")]
    public string CustomerName { get; set; } = null!;

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.Address1")]
    public string Address1 { get; set; } = null!;

    /// <summary>
    /// F12 with ApplyFormatInEditMode shows twelve decimal places both when displayed and when
    /// edited, so 35.5 renders as 35.500000000000. DataType.Text makes the editor a plain text box,
    /// and null renders empty.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.Longitude")]
    [DataType(DataType.Text)]
    [DisplayFormat(DataFormatString = "{0:F12}", ApplyFormatInEditMode = true)]
    public decimal? Longitude { get; set; }
    
    /// <summary>
    /// Latitude uses the same twelve-place text format as Longitude; both are nullable, so a card
    /// may have no position at all.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.Latitude")]
    [DataType(DataType.Text)]
    [DisplayFormat(DataFormatString = "{0:F12}", ApplyFormatInEditMode = true)]
    public decimal? Latitude { get; set; }
    
    /// <summary>
    /// The Picture editor template uploads an image and posts back its id; as a plain int, no
    /// picture binds as 0.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.HomeInterancePicture")]
    [UIHint("Picture")]
    public int PictureId { get; set; }


    /// <summary>
    /// The three maintenance type flags are separate bools, and the model allows any mix of them,
    /// including all false. Any rule that only one may be set is kept outside this record.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.FreeMaintenance")]
    public bool FreeMaintenanceType { get; set; }
    
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.PaidMaintenance")]
    public bool PaidMaintenanceType { get; set; }
    
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.QuickMaintenance")]
    public bool QuickMaintenanceType { get; set; }
    
    /// <summary>
    /// These six dropdown lists have no initializer, so each stays null until the code that builds
    /// the form assigns it.
    /// </summary>
    public IList<SelectListItem> AvailableTechnians { get; set; }
    public IList<SelectListItem> AvailableMaintenanceManagers { get; set; }
    public IList<SelectListItem> AvailableInstallContracts { get; set; }
    public IList<SelectListItem> AvailableMaintenanceContracts { get; set; }
    public IList<SelectListItem> AvailableElevGenElevators { get; set; }
    public IList<SelectListItem> AvailableCustomers { get; set; }



    /// <summary>
    /// Created with new(), so the card's visits grid starts with a search model even for a card
    /// that has no visits yet.
    /// </summary>
    public ElevMaintenanceCardVisitsSearchModel ElevMaintenanceCardVisitsSearchModel { get; set; } = new();

    /// <summary>
    /// Starts as an empty list; entries are matched to languages by their LanguageId.
    /// </summary>
    public IList<ElevMaintenanceCardLocalizedModel> Locales { get; set; } = new List<ElevMaintenanceCardLocalizedModel>();

    /// <summary>
    /// The card form's fields as the other ERP's card named them; the same names stand on the card
    /// entity, so the mapper carries them both ways.
    /// </summary>
    public int status_code { get; set; }
    public int customer_gen_id { get; set; }
    public int contract_gen_id { get; set; }
    public int elev_maint_contract_gen_id { get; set; }
    public int engineer_name_gen_id { get; set; }
    public int repairman_name_gen_id { get; set; }
    public int elevator_gen_id { get; set; }
    public int mt_techresp_gen_id { get; set; }
    public int mt_techresp2_gen_id { get; set; }
    public int mt_techresp3_gen_id { get; set; }
    /// <summary>
    /// form_num and the other text fields in this block have no attributes, so they get no resource
    /// label and no validation here.
    /// </summary>
    public string form_num { get; set; }
    public string assignFile { get; set; }
    public string genFile { get; set; }
    public string status_name { get; set; }
    public string mt_town { get; set; }
    public string visit_schedule { get; set; }
    public string visit_date_visit_in_this_month_date { get; set; }
    public string customer_gen_name { get; set; }
    public string listElevatorsJson { get; set; }
    public string visit_time_to { get; set; }
    public string visit_time_from { get; set; }
    public string contract_gen_No_System { get; set; }
    public string contract_gen_No_Free_Text { get; set; }
    public string contract_gen_name { get; set; }
    public string elev_maint_contract_gen_No_System { get; set; }
    public string elev_maint_contract_gen_No_Free_Text { get; set; }
    public string elev_maint_contract_gen_name { get; set; }
    public string engineer_name_gen_name { get; set; }
    public string repairman_name_gen_name { get; set; }
    public string company_name { get; set; }
    public string elevator_name { get; set; }
    public string warr_responsibility { get; set; }
    public string warr_father_co_name { get; set; }
    public string warr_father_co_address { get; set; }
    public string elev_maint_contract_doneByPartner { get; set; }
    public string elev_maint_contract_elevType { get; set; }
    public string elev_maint_contract_brand { get; set; }
    public string elev_maint_contract_speed { get; set; }
    public string elev_maint_contract_responsibility { get; set; }
    public string elev_maint_contract_addSubWarr { get; set; }
    public string mt_sch_visitReportURL { get; set; }
    public string mt_sch_visitReport_UploadVisitreport { get; set; }
    public string cust_add_city { get; set; }
    public string cust_add_address1 { get; set; }
    public string nop_customers__document { get; set; }
    public string cust_country_name { get; set; }
    public string mt_techresp_gen_name { get; set; }
    public string mt_techresp2_gen_name { get; set; }
    public string mt_techresp3_gen_name { get; set; }
    public string order_so_sales_order_elev_num { get; set; }
    public string order_so_customer_name_gen_name { get; set; }
    public string order_so__x0636__x0627__x062a__x0634__x0648__x0631__x062a { get; set; }
    public string order_so_notes { get; set; }
    public string virtual_text7 { get; set; }
    public string virtual_text10 { get; set; }
    public string virtual_text11 { get; set; }
    public string virtual_text12 { get; set; }
    public string virtual_text13 { get; set; }
    public string virtual_text17 { get; set; }
    public string virtual_text18 { get; set; }
    public string virtual_text19 { get; set; }
    public string virtual_text20 { get; set; }
    public string virtual_text21 { get; set; }
    public string virtual_text22 { get; set; }
    public string virtual_text23 { get; set; }
    public string virtual_text24 { get; set; }
    public string virtual_text25 { get; set; }
    public string cust_doc_city { get; set; }
    public string sec_doc_city { get; set; }
    public string cust_doc_address { get; set; }
    public string cust_doc_address_second { get; set; }
    public string ForeomanVirtualName { get; set; }
    public string FonfirmationalForemanCustomerName { get; set; }
    public string nop_customer__customerType { get; set; }
    public string nop_customer_email { get; set; }
    public string nop_customer_mobile { get; set; }
    public string customer_gen_lang { get; set; }
    public string customer_gen_note { get; set; }
    public string customer_gen_notification_method { get; set; }
    public string mt_sch_visitReport_SelectionOrdered { get; set; }
    public string visit_date_delay { get; set; }
    public string visit_Date_First_Call_Time { get; set; }
    public string visit_Date_Second_Call_Time { get; set; }
    public string visit_weekday_date { get; set; }
    public string visit_current_time { get; set; }
    public string mt_status { get; set; }
    public string mt_techresp_note { get; set; }
    public string nop_Customers__unFinishedNotes { get; set; }
    public string customer_gen_eval { get; set; }
    public string order_so_customer_name_gen_c_type { get; set; }
    public string CreatedByUserName { get; set; }
    public string CreatedByUserIP { get; set; }
    public string mt_status_signed_add_note { get; set; }
    public string mt_extra_trip_NotificationMethod { get; set; }
    public string mt_task_details { get; set; }
    /// <summary>
    /// These DateTime fields are not nullable, so any one left unset holds DateTime.MinValue.
    /// </summary>
    public DateTime form_date { get; set; }
    public DateTime warr_installationDate { get; set; }
    public DateTime warr_expiration_date { get; set; }
    public DateTime elev_maint_contract_expiration_date { get; set; }
    public DateTime nop_customers_birthdate { get; set; }
    public DateTime nop_customers__lastVisitDate { get; set; }
    public DateTime order_so_sales_order_elev_date { get; set; }
    public DateTime mt_startTime_date { get; set; }
    public DateTime mt_endTime_date { get; set; }
    public DateTime visit_Date { get; set; }
    public DateTime visit_Date_First_Call_Date { get; set; }
    public DateTime visit_Date_Second_Call_Date { get; set; }
    public DateTime visit_current_date { get; set; }
    public DateTime virtual_date1 { get; set; }
    public DateTime virtual_date2 { get; set; }
    public DateTime virtual_date3 { get; set; }
    public DateTime virtual_date4 { get; set; }
    public DateTime virtual_date5 { get; set; }
    /// <summary>
    /// The two amounts default to 0 and the bool defaults to false when unset.
    /// </summary>
    public decimal warr_amt_cont { get; set; }
    public decimal warr_amt_pay_after_exp { get; set; }
    public bool mt_extra_trip_Reason_for_no_performance { get; set; }

    /// <summary>
    /// Number-box editors: the entity's nullable numbers are shown here with 0 for no value.
    /// </summary>
    public decimal numberBoxWarrAmtCont { get; set; }
    /// <summary>
    /// For example, a stored null and a stored 0 both show as 0 in these boxes, so the boxes alone
    /// cannot tell the two apart.
    /// </summary>
    public int numberBoxElevatorNumber { get; set; }
    public decimal numberBoxElevMaintContractAmt { get; set; }
    public decimal numberBoxElevMaintContractAmtPerMonth { get; set; }
    public decimal numberBoxVirtual_number1 { get; set; }
    public decimal numberBoxVirtual_number2 { get; set; }

    /// <summary>
    /// Day-of-month boxes of the visit schedule, one per weekday in two sets.
    /// </summary>
    public ElevNumberBoxModel numberBoxSaturday { get; set; } = new();
    /// <summary>
    /// Each box starts as an empty ElevNumberBoxModel, so the box itself is never null at first,
    /// but its Value and Format are null until set.
    /// </summary>
    public ElevNumberBoxModel numberBoxSunday { get; set; } = new();
    public ElevNumberBoxModel numberBoxMonday { get; set; } = new();
    public ElevNumberBoxModel numberBoxTuesday { get; set; } = new();
    public ElevNumberBoxModel numberBoxWednesday { get; set; } = new();
    public ElevNumberBoxModel numberBoxThursday { get; set; } = new();
    public ElevNumberBoxModel numberBoxFriday { get; set; } = new();
    /// <summary>
    /// The last-month visit count is a single box placed between the two weekday sets; it belongs
    /// to neither set.
    /// </summary>
    public ElevNumberBoxModel numberBoxLastMonthNumberOfVisit { get; set; } = new();
    /// <summary>
    /// The second set repeats Saturday through Friday with a 2 suffix; it has the same shape as the
    /// first, and nothing here ties one set to the other.
    /// </summary>
    public ElevNumberBoxModel numberBoxSaturday2 { get; set; } = new();
    public ElevNumberBoxModel numberBoxSunday2 { get; set; } = new();
    public ElevNumberBoxModel numberBoxMonday2 { get; set; } = new();
    public ElevNumberBoxModel numberBoxTuesday2 { get; set; } = new();
    public ElevNumberBoxModel numberBoxWednesday2 { get; set; } = new();
    public ElevNumberBoxModel numberBoxThursday2 { get; set; } = new();
    public ElevNumberBoxModel numberBoxFriday2 { get; set; } = new();

    /// <summary>
    /// Visit frequency in months and its choices; the month picker's choices.
    /// </summary>
    public int SchecklistVisitMonths { get; set; }
    /// <summary>
    /// A dropdown bound to SchecklistVisitMonths selects the item whose Value equals the number as
    /// text, so 3 selects the item with Value "3". Both lists start empty, so nothing can be picked
    /// until items are added.
    /// </summary>
    public IList<SelectListItem> SchecklistVisitMonthsList { get; set; } = new List<SelectListItem>();
    public IList<SelectListItem> LastMonthList { get; set; } = new List<SelectListItem>();

    /// <summary>
    /// Time pickers' start values in 12-hour form, apart from the stored visit_time_to and visit_time_from.
    /// </summary>
    public string VisitTimeTo { get; set; }
    public string VisitTimeFrom { get; set; }

    /// <summary>
    /// Two separate material amounts, each defaulting to 0; this model does not compute one from
    /// the other.
    /// </summary>
    public decimal monthMaterialAmount { get; set; }
    public decimal yearMaterialAmount { get; set; }

    /// <summary>
    /// Role flags of the current user for the form.
    /// </summary>
    public bool IsUser { get; set; }
    /// <summary>
    /// Each role flag is set on its own, so the form may show a user as holding several roles at
    /// once; the model does not make them exclusive.
    /// </summary>
    public bool IsAdmin { get; set; }
    public bool IsModerator { get; set; }
    public bool IsExecutive_Technical_Director { get; set; }
    
    #endregion
}

/// <summary>
/// Per-language copy of the card's name and description; LanguageId picks the language of each row,
/// and its fields use the same label keys as the main model.
/// </summary>
public record ElevMaintenanceCardLocalizedModel : ILocalizedLocaleModel
{
    #region Properties

    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.Name")]
    public string Name { get; set; } = null!;

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.Description")]
    public string Description { get; set; } = null!;

    #endregion
}

/// <summary>
/// A number-box editor's value and display format.
/// </summary>
public record ElevNumberBoxModel
{
    /// <summary>
    /// Value is a string rather than a number, so an empty box binds as null instead of 0.
    /// </summary>
    public string Value { get; set; }

    /// <summary>
    /// The display format sent to the editor with the value; this record only stores it and does
    /// not apply it.
    /// </summary>
    public string Format { get; set; }
}
