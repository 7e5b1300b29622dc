/*
 * Carries one maintenance-card visit between the admin views and the mapping code. It holds the
 * visit's own fields, display names paired with ids, dropdown options, per-language notes, the
 * ERP-style fields and the role flags. Labels come from locale resource keys through
 * NopResourceDisplayName, so fields without that attribute get no resource label. Both records in
 * this file compare by value, and being partial they can be extended elsewhere.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents a ElevMaintenanceCardVisits model
/// </summary>
public partial record ElevMaintenanceCardVisitsModel : BaseNopEntityModel, ILocalizedModel<ElevMaintenanceCardVisitsLocalizedModel>
{
    /// <summary>
    /// Id of the parent maintenance card; it defaults to 0 until it is bound or assigned, and it
    /// has no resource label.
    /// </summary>
    public int ElevMaintenanceCardId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card_visits.DidYouVisit")]
    public bool DidYouVisit { get; set; }

    /// <summary>
    /// Nullable, so an empty date input binds to null rather than to DateTime.MinValue.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card_visits.VisitDateUtc")]
    public DateTime? VisitDateUtc { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card_visits.TechnicianSignature")]
    public bool TechnicianSignature { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card_visits.TechnicianId")]
    public int TechnicianId { get; set; }
    /// <summary>
    /// Carries the technician's name next to TechnicianId for display, without a resource label;
    /// CustomerName plays the same role for the customer.
    /// </summary>
    public string TechnicianName { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card_visits.CustomerSignature")]
    public bool CustomerSignature { get; set; }
    public string CustomerName { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card_visits.Notes")]
    public string Notes { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card_visits.CustomerNotes")]
    public string CustomerNotes { get; set; }
    /// <summary>
    /// Has no initializer, so it stays null until something fills it; a view that enumerates it
    /// needs it assigned first.
    /// </summary>
    public IList<SelectListItem> AvailableTechnicians { get; set; }
    /// <summary>
    /// Initialized to an empty list, so it is not null on a new model; it has no entries until they
    /// are added, one per language.
    /// </summary>
    public IList<ElevMaintenanceCardVisitsLocalizedModel> Locales { get; set; } = new List<ElevMaintenanceCardVisitsLocalizedModel>();

    /// <summary>
    /// The visit form's fields as the other ERP's visit named them; the same names stand on the
    /// visit entity, so the mapper carries them both ways.
    /// </summary>
    public int status_code { get; set; }
    public int warr_nom_years { get; set; }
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
    /// Unlike VisitDateUtc, these dates are not nullable, so an unset one holds DateTime.MinValue.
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
    public bool mt_extra_trip_Reason_for_no_performance { get; set; }

    /// <summary>
    /// Role flags of the current user for the form.
    /// </summary>
    public bool IsUser { get; set; }
    public bool IsAdmin { get; set; }
    public bool IsModerator { get; set; }
    public bool IsExecutive_Technical_Director { get; set; }
}

public partial record ElevMaintenanceCardVisitsLocalizedModel : ILocalizedLocaleModel
{
    /// <summary>
    /// Identifies which language this entry's Notes belong to.
    /// </summary>
    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card_visits.Notes")]
    public string Notes { get; set; }
}
