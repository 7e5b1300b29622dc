using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
///     Represents an external door search model
/// </summary>
public record ElevGenExternalDoorSearchModel : BaseSearchModel
{
    #region Properties

    /// <summary>
    /// Free-text filter for the external door list.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.SearchTitle")]
    public string SearchTitle { get; set; }

    #endregion
}
