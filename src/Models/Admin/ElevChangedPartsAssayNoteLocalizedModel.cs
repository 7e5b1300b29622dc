/*
 * Carries one language's translation of an assay note's text; ElevChangedPartsAssayNoteModel keeps
 * these in its Locales list, one per LanguageId.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
	/// <summary>
	/// Represents an ElevChangedPartsAssayNote localized model
	/// </summary>
	public record ElevChangedPartsAssayNoteLocalizedModel : ILocalizedLocaleModel
	{
		#region Properties

		public int LanguageId { get; set; }

		[NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Assay.Name")]
		public string Note { get; set; }


		#endregion
	}
}
