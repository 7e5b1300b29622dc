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
    /// Id of the maintenance card these visits belong to; it carries no display attribute, so it is
    /// set by the controller rather than shown as a field.
    /// </summary>
    public int ElevMaintenanceCardId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card_visits.DidYouVisit")]
    public bool DidYouVisit { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card_visits.VisitDateUtc")]
    public DateTime? VisitDateUtc { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card_visits.TechnicianSignature")]
    public bool TechnicianSignature { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card_visits.TechnicianId")]
    public int TechnicianId { get; set; }
    /// <summary>
    /// Display-only text beside TechnicianId; the id is what gets bound on save.
    /// </summary>
    public string TechnicianName { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card_visits.CustomerSignature")]
    public bool CustomerSignature { get; set; }
    /// <summary>
    /// Display-only customer name; no customer id is held on the visit model.
    /// </summary>
    public string CustomerName { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card_visits.Notes")]
    public string Notes { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card_visits.CustomerNotes")]
    public string CustomerNotes { get; set; }
    /// <summary>
    /// Options for the technician dropdown; they are not posted back, so they must be refilled
    /// before the view is shown again after a failed save.
    /// </summary>
    public IList<SelectListItem> AvailableTechnicians { get; set; }
    /// <summary>
    /// One entry per language; only Notes is translated, while CustomerNotes is kept in a single
    /// language.
    /// </summary>
    public IList<ElevMaintenanceCardVisitsLocalizedModel> Locales { get; set; } = new List<ElevMaintenanceCardVisitsLocalizedModel>();
}

public partial record ElevMaintenanceCardVisitsLocalizedModel : ILocalizedLocaleModel
{
    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card_visits.Notes")]
    public string Notes { get; set; }
}
