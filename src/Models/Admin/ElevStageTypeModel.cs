/*
 * Edit model for a stage type and its translations. The main record holds the default name and
 * description, and Locales holds one ElevStageTypeLocalizedModel per language for nopCommerce's
 * localized editing. A nested search model, keyed by the type's id, supplies paging state for the
 * grid of products tied to the type.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents a elev stage type model
/// </summary>
public record ElevStageTypeModel : BaseNopEntityModel, ILocalizedModel<ElevStageTypeLocalizedModel>
{
    #region Ctor

    /// <summary>
    /// Both collections are created here, so a newly built instance starts with an empty Locales
    /// list and a ready nested search model instead of nulls.
    /// </summary>
    public ElevStageTypeModel()
    {
        Locales = new List<ElevStageTypeLocalizedModel>();
        ElevStageTypeProductSearchModel = new ElevStageTypeProductSearchModel();
    }

    #endregion

    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
    public string FullDescription { get; set; }

    public IList<ElevStageTypeLocalizedModel> Locales { get; set; }

    public ElevStageTypeProductSearchModel ElevStageTypeProductSearchModel { get; set; }
    #endregion
}

public record ElevStageTypeLocalizedModel : ILocalizedLocaleModel
{
    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
    public string FullDescription { get; set; }

}
