/*
 * Admin edit model for one installment of a contract extension value. It holds the installment's
 * name, a payment condition text, a percentage and an amount, the id of the owning value, and
 * per-language translations. The constructor starts Locales as an empty list.
 */
using System.Collections.Generic;
using Nop.Web.Framework;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
	/// <summary>
	/// Represents an ElevContractExtensionValue installment model
	/// </summary>
	public record ElevContractExtensionValueInstallmentsModel : BaseNopEntityModel, ILocalizedModel<ElevContractExtensionValueInstallmentsLocalizedModel>
    {
		#region Ctor

		public ElevContractExtensionValueInstallmentsModel()
		{
			// Starts empty, so a post without locale entries saves none.
			Locales = new List<ElevContractExtensionValueInstallmentsLocalizedModel>();
		}

		#endregion

		#region Properties

		[NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
		public string Name { get; set; }
		
        /// <summary>
        /// Free text, stored as a string.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.PaymentCondition")]
        public string PaymentCondition { get; set; }
		
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.PaymentPercentage")]
        public decimal  PaymentPercentage { get; set; }
		
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.Payment")]
        public decimal Payment { get; set; }

        /// <summary>
        /// Links this installment to its parent contract extension value.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_contractextension_value")]
        public int ElevContractExtensionValueId { get; set; }

        public IList<ElevContractExtensionValueInstallmentsLocalizedModel> Locales { get; set; }
        #endregion
    }
}
