/*
 * Edit model for one pledge of a receipt report: its default text, sort position and owning report
 * id, plus per-language texts in Locales.
 */
using System.Collections.Generic;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevReceiptReportPledgeModel : BaseNopEntityModel, ILocalizedModel<ElevReceiptReportPledgeLocalizedModel>
    {
        public ElevReceiptReportPledgeModel()
        {
            Locales = new List<ElevReceiptReportPledgeLocalizedModel>();
        }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevReceiptMinutesPledge")]
        public string Pledge { get; set; }

        /// <summary>
        /// The label reuses an existing country-state display order resource key rather than a
        /// plugin key.
        /// </summary>
        [NopResourceDisplayName("Admin.Configuration.Countries.States.Fields.DisplayOrder")]
        public int DisplayOrder { get; set; }

        //elev receipt report
        public int ElevReceiptReportId { get; set; }

        public IList<ElevReceiptReportPledgeLocalizedModel> Locales { get; set; }
    }
}
