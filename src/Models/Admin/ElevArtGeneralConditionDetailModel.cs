/*
 * Admin edit and list model for one detail line of a general condition, carrying its text, display
 * order, soft-delete flag with reason, and per-language translations. Id comes from
 * BaseNopEntityModel, and ElevArtGeneralConditionId ties the line to its parent condition.
 */
using Nop.Web.Framework;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

public record ElevArtGeneralConditionDetailModel : BaseNopEntityModel, ILocalizedModel<ElevArtGeneralConditionDetailLocalizedModel>
{
    #region Ctor

    /// <summary>
    /// Locales starts as an empty list so translations can be added without a null check.
    /// </summary>
    public ElevArtGeneralConditionDetailModel()
    {
        Locales = new List<ElevArtGeneralConditionDetailLocalizedModel>();
    }

    #endregion

    public int ElevArtGeneralConditionId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_art_generalcondition")]
    public string GeneralCondition { get; set; }

    [NopResourceDisplayName("Admin.Configuration.Countries.States.Fields.DisplayOrder")]
    public int DisplayOrder { get; set; }

    public IList<ElevArtGeneralConditionDetailLocalizedModel> Locales { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.Deleted")]
    public bool Deleted { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.Deletedreason")]
    public string Deletedreason { get; set; }
}
