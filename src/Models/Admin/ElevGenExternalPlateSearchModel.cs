using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
///     Represents an external plate search model
/// </summary>
public record ElevGenExternalPlateSearchModel : BaseSearchModel
{
    #region Properties

    /// <summary>
    /// Free-text filter for the external plate list.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.SearchTitle")]
    public string SearchTitle { get; set; }

    #endregion
}
