/*
 * Holds one language's translation of an installment's Name and PaymentCondition.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

public partial record ElevContractExtensionValueInstallmentsLocalizedModel : ILocalizedLocaleModel
{
    /// <summary>
    /// Ties this instance to one language. The NopResourceDisplayName keys below supply the form
    /// labels.
    /// </summary>
    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.PaymentCondition")]
    public string PaymentCondition { get; set; }
}
