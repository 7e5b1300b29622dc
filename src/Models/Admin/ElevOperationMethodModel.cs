/*
 * Carries an operation method between the admin views and the plugin: a name and full description
 * in the default language, plus one ElevOperationMethodLocalizedModel per language in Locales that
 * holds the same two fields for that language. The record's Id comes from BaseNopEntityModel. Each
 * display-name attribute points a field's label at a localization resource key, and both records
 * use the same keys.
 */
using System.Collections.Generic;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents an OperationMethod model
/// </summary>
public partial record ElevOperationMethodModel : BaseNopEntityModel, ILocalizedModel<ElevOperationMethodLocalizedModel>
{
    #region Ctor

    public ElevOperationMethodModel()
    {
        // Locales starts empty rather than null, so views and mappers can add or loop over
        // languages without a null check.
        Locales = new List<ElevOperationMethodLocalizedModel>();
    }

    #endregion

    #region Properties
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
    public string Name { get; set; }
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
    public string FullDescription { get; set; }
    public IList<ElevOperationMethodLocalizedModel> Locales { get; set; }

    #endregion
}

public partial record ElevOperationMethodLocalizedModel : ILocalizedLocaleModel
{
    #region Properties

    public int LanguageId { get; set; }
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
    public string Name { get; set; }
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
    public string FullDescription { get; set; }

    #endregion
}
