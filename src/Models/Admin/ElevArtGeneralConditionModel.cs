/*
 * Admin model for a general condition, holding its name, descriptions, default flag, timestamps,
 * soft-delete state and per-language translations. It also embeds the search model used for the
 * condition's detail lines. Because it is a record, equality compares properties by value, but
 * Locales and the embedded search model are compared by reference.
 */
using Nop.Web.Framework;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents an elevart generalcondition model
/// </summary>
public partial record ElevArtGeneralConditionModel : BaseNopEntityModel, ILocalizedModel<ElevArtGeneralConditionLocalizedModel>
{
    #region Ctor

    public ElevArtGeneralConditionModel()
    {
        // Locales begins as an empty list, while the detail search model is not created here and
        // stays null until it is set.
        Locales = new List<ElevArtGeneralConditionLocalizedModel>();
    }

    #endregion

    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.DescriptionWithKeyWords")]
    public string Description { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
    public string FullDescription { get; set; }

    public IList<ElevArtGeneralConditionLocalizedModel> Locales { get; set; }

    public ElevArtGeneralConditionDetailSearchModel ElevArtGeneralConditionDetailSearchModel { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.DefaultRecord")]
    public bool DefaultRecord { get; set; }

    /// <summary>
    /// Created and updated times as posted back by the edit form; an empty value becomes the
    /// current time on save.
    /// </summary>
    public DateTime? Createdat { get; set; }
    public DateTime? Updatedat { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.Deleted")]
    public bool Deleted { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.Deletedreason")]
    public string Deletedreason { get; set; }

    #endregion
}
