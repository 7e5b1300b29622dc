/*
 * Holds the name and full description of a stop type in one language, with one instance per
 * language given by LanguageId.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

public partial record ElevStopTypeLocalizedModel : ILocalizedLocaleModel
{
    #region Properties

    /// <summary>
    /// Language that these texts belong to.
    /// </summary>
    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
    public string FullDescription { get; set; }

    #endregion
}
