using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
///     Represents an emergency security search model
/// </summary>
public record ElevGenEmergencySecuritySearchModel : BaseSearchModel
{
    #region Properties

    /// <summary>
    /// Free-text filter for the emergency security list; uses a label key shared by all three
    /// search models.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.SearchTitle")]
    public string SearchTitle { get; set; }

    #endregion
}
