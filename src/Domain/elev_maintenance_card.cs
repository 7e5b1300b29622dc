/*
 * Holds one maintenance card as a single wide row. The first group is the card itself: its period
 * dates, elevator and contract references (nullable where a card may lack them), responsible
 * staff, maintenance-kind flags and ACL state. The rest mirrors a form field by field, with
 * identifiers, display names, dates and amounts stored side by side. ISlugSupported and
 * IAclSupported bring the card into nopCommerce's slug and access-control handling.
 */
using System;
using Nop.Core;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Security;
using Nop.Core.Domain.Seo;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    /// <summary>
    /// Represents maintenance_card
    /// </summary>
    public partial class elev_maintenance_card : BaseEntity , ILocalizedEntity , ISlugSupported, IAclSupported
    {
        public string Name { get; set; }
        /// <summary>
        /// تاريخ بداية الصيانة
        /// </summary>
        public DateTime MaintenanceStartDateUtc { get; set; }        
        /// <summary>
        /// تاريخ نهاية الصيانة
        /// </summary>
        public DateTime MaintenanceEndDateUtc { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// ElevatorNum is text while ElevatorNumbers is an integer count. They are separate fields,
        /// and nothing here keeps them in agreement.
        /// </summary>
        public string ElevatorNum { get; set; }
        public int ElevatorNumbers { get; set; }
        /// <summary>
        /// These three references are nullable, so a card may stand without a generated elevator,
        /// an install contract or a maintenance contract.
        /// </summary>
        public int? ElevGenElevatorId { get; set; }
        public int? InstallContractId { get; set; }
        public int? MaintenanceContractId { get; set; }
        /// <summary>
        /// The manager and technician identifiers are non-nullable ints, so an unassigned value
        /// reads as 0.
        /// </summary>
        public int MaintenanceManagerId { get; set; }
        public int TechnianId { get; set; }
        /// <summary>
        /// IAclSupported requires SubjectToAcl. When it is false, nopCommerce's ACL checks let the
        /// card through regardless of customer role.
        /// </summary>
        public bool SubjectToAcl { get; set; }
        public int CustomerId { get; set; }
        /// <summary>
        /// The three maintenance-kind flags are independent booleans, so nothing here stops more
        /// than one from being true, or all from being false.
        /// </summary>
        public bool FreeMaintenanceType { get; set; }
        public bool PaidMaintenanceType { get; set; }
        public bool QuickMaintenanceType { get; set; }
        /// <summary>
        /// MaintenanceEnded is nullable, so null, false and true are three distinct states.
        /// </summary>
        public bool? MaintenanceEnded { get; set; }
        public DateTime CreatedOnUtc { get; set; }

        /// <summary>
        /// The card form's fields as the other ERP's card named them (signers, contract, warranty,
        /// customer document and visit data); each is a column of the card's table.
        /// </summary>
        public int status_code { get; set; }
        /// <summary>
        /// Each *_gen_id integer is paired with a *_gen_name string further down. The name is
        /// stored separately, so the two can drift apart unless both are written together.
        /// </summary>
        public int customer_gen_id { get; set; }
        public int contract_gen_id { get; set; }
        public int elev_maint_contract_gen_id { get; set; }
        public int engineer_name_gen_id { get; set; }
        public int repairman_name_gen_id { get; set; }
        public int elevator_gen_id { get; set; }
        public int mt_techresp_gen_id { get; set; }
        public int mt_techresp2_gen_id { get; set; }
        public int mt_techresp3_gen_id { get; set; }
        public string form_num { get; set; }
        public string assignFile { get; set; }
        public string genFile { get; set; }
        public string status_name { get; set; }
        public string mt_town { get; set; }
        public string visit_schedule { get; set; }
        public string visit_date_visit_in_this_month_date { get; set; }
        public string customer_gen_name { get; set; }
        /// <summary>
        /// listElevatorsJson is a single string column, so any list it carries must be serialized
        /// into it and parsed out of it by callers.
        /// </summary>
        public string listElevatorsJson { get; set; }
        /// <summary>
        /// Visit times are strings, separate from the DateTime visit dates below, so a visit's date
        /// and time are split across two types.
        /// </summary>
        public string visit_time_to { get; set; }
        public string visit_time_from { get; set; }
        /// <summary>
        /// Each contract has a system number and a free-text number as separate strings, so either
        /// can be filled without the other.
        /// </summary>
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
        /// <summary>
        /// Keep this property name unchanged, character for character, since, like the others, it
        /// names its column.
        /// </summary>
        public string order_so__x0636__x0627__x062a__x0634__x0648__x0631__x062a { get; set; }
        public string order_so_notes { get; set; }
        /// <summary>
        /// The virtual_* fields are generic numbered slots with no meaning fixed in this class. The
        /// text slots skip numbers such as 8 and 14.
        /// </summary>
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
        /// Every DateTime field from here on is non-nullable, so any left unset holds
        /// DateTime.MinValue. Their names carry no Utc suffix to state the time zone.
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
        /// The warranty amounts are non-nullable decimals that default to 0, whereas the contract
        /// amounts and virtual numbers below are nullable and can be null.
        /// </summary>
        public decimal warr_amt_cont { get; set; }
        public decimal warr_amt_pay_after_exp { get; set; }
        public int? elevator_number { get; set; }
        /// <summary>
        /// The contract amount and its per-month figure are stored independently; nothing here
        /// derives one from the other, so a total of 12000 does not set 1000 per month.
        /// </summary>
        public decimal? elev_maint_contract_cont_amt { get; set; }
        public decimal? elev_maint_contract_cont_amt_per_month { get; set; }
        public decimal? virtual_number1 { get; set; }
        public decimal? virtual_number2 { get; set; }
        /// <summary>
        /// An integer radio flag; the form reads only 1 as set.
        /// </summary>
        public int mt_extra_trip_Reason_for_no_performance { get; set; }

    }
}
