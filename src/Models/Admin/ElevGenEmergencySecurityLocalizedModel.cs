/*
 * Holds one language's copy of an emergency security entry's text fields. The admin form can then
 * edit Name, Description and the electrical connections texts separately for each language.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

public record ElevGenEmergencySecurityLocalizedModel : ILocalizedLocaleModel
{
    /// <summary>
    /// Language these texts belong to. The parent model's Locales list holds one entry per
    /// language.
    /// </summary>
    public int LanguageId { get; set; }

    #region Ctor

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

    #endregion
}
