/*
 * Holds one language's translations of a receipt report's title, pledge title, header and footer.
 * LanguageId, required by ILocalizedLocaleModel, ties each instance to its language inside the
 * report model's Locales list.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevReceiptReportLocalizedModel : ILocalizedLocaleModel
    {
        public int LanguageId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Title { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevReceiptMinutes.PledgeTitle")]
        public string PledgeTitle { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.Header")]
        public string Header { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.Footer")]
        public string Footer { get; set; }
    }
}
