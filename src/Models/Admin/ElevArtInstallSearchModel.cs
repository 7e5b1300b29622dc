/*
 * Filter model for the installation list, offering a finished-state choice, a created-date range
 * and free text, with paging from BaseSearchModel.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents an elevator install search model
/// </summary>
public partial record ElevArtInstallSearchModel : BaseSearchModel
{
    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevArtInstallFinished")]
    public int SearchElevArtInstallFinishedId { get; set; }
    /// <summary>
    /// Dropdown options whose selected value binds to SearchElevArtInstallFinishedId; the list is
    /// left null here, so it must be filled before rendering.
    /// </summary>
    public IList<SelectListItem> AvailableElevArtInstallFinishedOptions { get; set; }

    /// <summary>
    /// Both dates use the DateNullable editor template and may be left empty.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.CreatedOnFrom")]
    [UIHint("DateNullable")]
    public DateTime? CreatedOnFrom { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.CreatedOnTo")]
    [UIHint("DateNullable")]
    public DateTime? CreatedOnTo { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.SearchText")]
    public string SearchText { get; set; }

    #endregion

}
