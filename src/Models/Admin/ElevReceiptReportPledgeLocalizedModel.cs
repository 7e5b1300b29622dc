/*
 * Holds one language's translation of a pledge's text, identified by LanguageId within the pledge
 * model's Locales list.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevReceiptReportPledgeLocalizedModel : ILocalizedLocaleModel
    {
        public int LanguageId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevReceiptMinutesPledge")]
        public string Pledge { get; set; }
    }
}
