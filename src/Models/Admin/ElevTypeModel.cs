/*
 * Edits an elevator type's name and description, with per-language overrides kept as
 * ElevTypeLocalizedModel entries in Locales.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

public partial record ElevTypeModel : BaseNopEntityModel, ILocalizedModel<ElevTypeLocalizedModel>
{
    #region Ctor

    public ElevTypeModel()
    {
        // Created empty so locale entries can be added without first checking for null.
        Locales = new List<ElevTypeLocalizedModel>();
    }

    #endregion

    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
    public string Name { get; set; }


    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
    public string FullDescription { get; set; }

    public IList<ElevTypeLocalizedModel> Locales { get; set; }

    #endregion
}
