/*
 * Holds one maintenance visit as a flat row, tied to a card through ElevMaintenanceCardId. Its
 * first part records whether the visit happened, when it happened and who signed. The rest repeats
 * form fields by name, mostly text times and non-nullable dates.
 */
using System;
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    /// <summary>
    /// Represents maintenance_card_visits
    /// </summary>
    public partial class elev_maintenance_card_visits : BaseEntity , ILocalizedEntity
    {
        /// <summary>
        /// DidYouVisit and both signature flags are nullable booleans, which gives each a third
        /// null state besides true and false.
        /// </summary>
        public bool? DidYouVisit { get; set; }
        public DateTime? VisitDateUtc { get; set; }
        public bool? TechnicianSignature { get; set; }
        public int TechnicianId { get; set; }
        public bool? CustomerSignature { get; set; }
        public string Notes { get; set; }
        public string CustomerNotes { get; set; }
        public int ElevMaintenanceCardId { get; set; }

        /// <summary>
        /// fridays is stored as a plain integer, and nothing in this class derives it from the
        /// visit dates.
        /// </summary>
        public int fridays { get; set; }

        #region Message tokens

        /// <summary>
        /// total_hours is nullable, so a visit with no recorded hours keeps null instead of 0.
        /// </summary>
        public decimal? total_hours { get; set; }

        #endregion

        /// <summary>
        /// The visit form's fields as the other ERP's visit named them (signing status, call and
        /// visit times, task details); each is a column of the visits table.
        /// </summary>
        public int status_code { get; set; }
        public int warr_nom_years { get; set; }
        /// <summary>
        /// This name keeps its triple underscore exactly, because it is matched to its column by
        /// name.
        /// </summary>
        public string id_contract_num1___Next { get; set; }
        public string mt_parent_code { get; set; }
        public string mt_code { get; set; }
        public string status_name { get; set; }
        public string form_num { get; set; }
        public string visit_Date_First_Call_Time { get; set; }
        public string visit_Date_Second_Call_Time { get; set; }
        public string visit_weekday_date { get; set; }
        public string visit_current_time { get; set; }
        public string mt_status { get; set; }
        public string mt_task_details { get; set; }
        public string mt_extra_trip_NotificationMethod { get; set; }
        /// <summary>
        /// These DateTime fields are non-nullable, so any left unset hold DateTime.MinValue rather
        /// than null, unlike VisitDateUtc above.
        /// </summary>
        public DateTime form_date { get; set; }
        public DateTime nop_customers_birthdate { get; set; }
        public DateTime nop_customers__lastVisitDate { get; set; }
        public DateTime mt_startTime_date { get; set; }
        public DateTime mt_endTime_date { get; set; }
        public DateTime visit_Date { get; set; }
        public DateTime visit_Date_First_Call_Date { get; set; }
        public DateTime visit_Date_Second_Call_Date { get; set; }
        public DateTime visit_current_date { get; set; }
        /// <summary>
        /// An integer radio flag; the form reads only 1 as set.
        /// </summary>
        public int mt_extra_trip_Reason_for_no_performance { get; set; }
    }
}
