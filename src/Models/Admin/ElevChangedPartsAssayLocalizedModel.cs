/*
 * Carries one language's translation of an assay title, keyed by LanguageId so the admin localized
 * editor can bind one entry per language.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
	/// <summary>
	/// Represents an ElevChangedPartsAssay localized model
	/// </summary>
	public record ElevChangedPartsAssayLocalizedModel : ILocalizedLocaleModel
	{
		#region Properties

		public int LanguageId { get; set; }

		[NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Assay.Name")]
		public string Title { get; set; }

		#endregion
	}
}
