/*
 * Carries one language's translations of a contract extension's text blocks (title, greeting,
 * opening and footer), matching the same-named fields on ElevContractExtensionModel, which keeps
 * these entries in Locales.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
	/// <summary>
	/// Represents an ElevContractExtension localized model
	/// </summary>
	public record ElevContractExtensionLocalizedModel : ILocalizedLocaleModel
	{
		#region Properties

		/// <summary>
		/// Identifies the language that these four texts belong to.
		/// </summary>
		public int LanguageId { get; set; }

		[NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_contract_extension.Name")]
		public string Title { get; set; }

		[NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_contract_extension.Greeting")]
		public string Greeting { get; set; }

		[NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_contract_extension.Opening")]
		public string Opening { get; set; }

		[NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_contract_extension.Footer")]
		public string Footer { get; set; }

		#endregion
	}
}
