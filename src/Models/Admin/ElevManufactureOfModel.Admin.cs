/*
 * Backs the admin edit form of a manufacturer record: a default Name and FullDescription, plus
 * per-language copies of both in Locales.
 */
using System.Collections.Generic;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents the ElevManufactureOf record model
/// </summary>
public partial record ElevManufactureOfModel : BaseNopEntityModel, ILocalizedModel<ElevManufactureOfLocalizedModel>
{
    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
    public string Name { get; set; }
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
    public string FullDescription { get; set; }

    /// <summary>
    /// Has no initializer and the record has no constructor, so Locales is null until a caller
    /// assigns a list.
    /// </summary>
    public IList<ElevManufactureOfLocalizedModel> Locales { get; set; }

    #endregion
}
