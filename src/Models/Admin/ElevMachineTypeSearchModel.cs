/*
 * Search form for machine types: a free-text SearchTitle on top of the paging fields inherited
 * from BaseSearchModel.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents an elev search model
/// </summary>
public record ElevMachineTypeSearchModel : BaseSearchModel
{
    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.SearchTitle")]
    public string SearchTitle { get; set; } = null!;

    #endregion
}
