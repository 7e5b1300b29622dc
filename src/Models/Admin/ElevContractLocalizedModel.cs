/*
 * One language's translation of a contract's Title. It reuses the Fields.Name label key that
 * ElevContractModel.Title uses, so both show the same caption.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

public partial record ElevContractLocalizedModel : ILocalizedLocaleModel
{
    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.Name")]
    public string Title { get; set; }
}
