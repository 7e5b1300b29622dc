/*
 * Per-language translation of one general condition detail's text, where LanguageId tells which
 * language the GeneralCondition string belongs to.
 */
using Nop.Web.Framework;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

public record ElevArtGeneralConditionDetailLocalizedModel : ILocalizedLocaleModel
{
    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_art_generalcondition")]
    public string GeneralCondition { get; set; }
}
