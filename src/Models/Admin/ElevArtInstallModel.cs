/*
 * Admin model for an installation record, holding a localized name, description and body, a
 * default flag, the planned period in days, start and end dates, and a finished flag. Locales
 * holds translated copies as ElevArtInstallLocalizedModel entries.
 */
using Nop.Web.Framework;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents an elevator Install model
/// </summary>
public partial record ElevArtInstallModel : BaseNopEntityModel, ILocalizedModel<ElevArtInstallLocalizedModel>
{
    #region Ctor

    /// <summary>
    /// Locales starts empty so translations can be appended directly.
    /// </summary>
    public ElevArtInstallModel()
    {
        Locales = new List<ElevArtInstallLocalizedModel>();
    }

    #endregion

    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
    public string Description { get; set; }

    public IList<ElevArtInstallLocalizedModel> Locales { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.Body")]
    public string Body { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.DefaultRecord")]
    public bool DefaultRecord { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.InstallPeriodDays")]
    public int InstallPeriodDays { get; set; }

    /// <summary>
    /// The start and end dates are nullable, so either can stay unset while InstallPeriodDays still
    /// holds a number.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.QouteEndDate")]
    public DateTime? InstallEndDateUtc { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.InstallFinished")]
    public bool InstallFinished { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.QouteStartDate")]
    public DateTime? InstallStartDateUtc { get; set; }

    #endregion
}
