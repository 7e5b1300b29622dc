/*
 * Holds a contract copy for the admin edit form: the default-language Name, Description and Body,
 * a DefaultRecord flag, and per-language translations, with BaseNopEntityModel supplying the
 * record id.
 */
using System.Collections.Generic;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

public record ElevArtContractCopyModel : BaseNopEntityModel, ILocalizedModel<ElevArtContractCopyLocalizedModel>
{
    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
    public string Description { get; set; }

    /// <summary>
    /// No constructor fills this list, so it stays null until the caller assigns it.
    /// </summary>
    public IList<ElevArtContractCopyLocalizedModel> Locales { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.Body")]
    public string Body { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.DefaultRecord")]
    public bool DefaultRecord { get; set; }
    #endregion
}
