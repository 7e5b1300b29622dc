/*
 * Holds the texts of a status report in one language: title, problem, reason of malfunction,
 * general note and customer note. Each instance belongs to a single language.
 */
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevStatusReportLocalizedModel : ILocalizedLocaleModel
    {
        /// <summary>
        /// Tells which language these texts belong to, as ILocalizedLocaleModel requires, so
        /// entries in the owning model's Locales list can be told apart.
        /// </summary>
        public int LanguageId { get; set; }
        
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Assay.Name")]
        public string Title { get; set; }
 
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_status_report.Problem")]
        public string Problem { get; set; }
 
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_status_report.ReasonOfMalfunction")]
        public string ReasonOfMalfunction { get; set; }

        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_status_report.GeneralNote")]
        public string GeneralNote { get; set; }
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_status_report.CustomerNote")]
        public string CustomerNote { get; set; }
    }
}
