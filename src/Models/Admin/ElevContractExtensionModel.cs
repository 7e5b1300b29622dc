/*
 * Admin edit model for a contract extension. It holds a nullable UTC extension date, the
 * default-language title, greeting, opening and footer, the owning contract's id and name,
 * contract choices for a drop-down, and per-language translations. The constructor creates only
 * the Locales list, so AvailableElevContracts stays null until assigned.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
	/// <summary>
	/// Represents an ElevContractExtension model
	/// </summary>
	public record ElevContractExtensionModel : BaseNopEntityModel, ILocalizedModel<ElevContractExtensionLocalizedModel>
    {
		#region Ctor

		public ElevContractExtensionModel()
		{
			// Starts empty, so a post without locale entries saves none.
			Locales = new List<ElevContractExtensionLocalizedModel>();
		}

		#endregion

		#region Properties

		[NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_contract_extension.ExtensionDateUtc")]
		public DateTime? ExtensionDateUtc { get; set; }

		[NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_contract_extension.Name")]
		public string Title { get; set; }

		[NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_contract_extension.Greeting")]
		public string Greeting { get; set; }

		[NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_contract_extension.Opening")]
		public string Opening { get; set; }

		[NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_contract_extension.Footer")]
		public string Footer { get; set; }

		[NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_contract_extension.ContractId")]
		public int ContractId { get; set; }

		/// <summary>
		/// Reuses ContractId's label resource and holds the contract's display name alongside its
		/// id.
		/// </summary>
		[NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_contract_extension.ContractId")]
		public string ContractName { get; set; }

		public IList<SelectListItem> AvailableElevContracts { get; set; }

		public IList<ElevContractExtensionLocalizedModel> Locales { get; set; }

		#endregion
	}
}
