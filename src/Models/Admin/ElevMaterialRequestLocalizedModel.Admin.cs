/*
 * Holds one language's translated Title for a material request, paired to a language by
 * LanguageId.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents the ElevMaterialRequest record localized model
/// </summary>
public partial record ElevMaterialRequestLocalizedModel : ILocalizedLocaleModel
{
    public int LanguageId { get; set; }
    /// <summary>
    /// Labelled with an Assay.Name resource key, not an elev_material_request one.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Assay.Name")]
    public string Title { get; set; }
}
