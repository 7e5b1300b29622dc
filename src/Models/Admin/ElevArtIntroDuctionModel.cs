/*
 * Admin model for an introduction text, holding a name, description, body and default flag, with
 * translated copies kept in Locales as ElevArtIntroDuctionLocalizedModel entries.
 */
using Nop.Web.Framework;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents an elev IntroDuction model
/// </summary>
public partial record ElevArtIntroDuctionModel : BaseNopEntityModel, ILocalizedModel<ElevArtIntroDuctionLocalizedModel>
{
    #region Ctor

    /// <summary>
    /// Locales is created empty so each language's copy can be added without a null check.
    /// </summary>
    public ElevArtIntroDuctionModel()
    {
        Locales = new List<ElevArtIntroDuctionLocalizedModel>();
    }

    #endregion

    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
    public string Description { get; set; }

    public IList<ElevArtIntroDuctionLocalizedModel> Locales { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.Body")]
    public string Body { get; set; }

    /// <summary>
    /// A plain boolean, and this model does not itself limit how many records set it.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.DefaultRecord")]
    public bool DefaultRecord { get; set; }

    #endregion
}
