/*
 * Carries one emergency security entry between the admin views and the plugin. It holds the
 * default-language texts, one localized copy per language in Locales, and a nested search model
 * for the products linked to the entry. The constructor fills both so neither starts null.
 */
using System.Collections.Generic;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

public record ElevGenEmergencySecurityModel : BaseNopEntityModel, ILocalizedModel<ElevGenEmergencySecurityLocalizedModel>
{
    #region Ctor

    public ElevGenEmergencySecurityModel()
    {
        // Empty rather than null, so code looping over Locales works before any language is added.
        Locales = new List<ElevGenEmergencySecurityLocalizedModel>();
        ElevGenEmergencySecurityProductSearchModel = new ElevGenEmergencySecurityProductSearchModel();
    }

    #endregion

    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
    public string Description { get; set; }

    [NopResourceDisplayName(
        "Plugins.FenriNia.Eevator.Admin.elev_gen_emergency_security.EmergencyLighting")]
    public string ElectricalConnectionsName { get; set; }

    [NopResourceDisplayName(
        "Plugins.FenriNia.Eevator.Admin.elev_gen_emergency_security.ElectricalConnectionsNameDescription")]
    public string ElectricalConnectionsNameDescription { get; set; }

    public IList<ElevGenEmergencySecurityLocalizedModel> Locales { get; set; }

    /// <summary>
    /// Paging and filter state for the grid of products linked to this entry.
    /// </summary>
    public ElevGenEmergencySecurityProductSearchModel ElevGenEmergencySecurityProductSearchModel { get; set; }

    #endregion
}
