/*
 * Carries one language's translated Name, Description and WrittenPrice for a contract extension
 * value, as one entry of ElevContractExtensionValueModel.Locales.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

public partial record ElevContractExtensionValueLocalizedModel : ILocalizedLocaleModel
{
    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
    public string Name { get; set; }

    /// <summary>
    /// The label key here is Fields.DescriptionWithKeyWords, while the main model's Description
    /// uses Admin.Description, so the two fields can show different captions.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.DescriptionWithKeyWords")]
    public string Description { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.TotalWithTaxWritten")]
    public string WrittenPrice { get; set; }

}
