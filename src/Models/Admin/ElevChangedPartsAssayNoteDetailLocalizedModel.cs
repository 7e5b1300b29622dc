/*
 * Carries one language's translation of a note detail's text; ElevChangedPartsAssayNoteDetailModel
 * keeps these in its Locales list, one entry per LanguageId.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
	/// <summary>
	/// Represents an ElevChangedPartsAssayNote detail localized model
	/// </summary>
	public record ElevChangedPartsAssayNoteDetailLocalizedModel : ILocalizedLocaleModel
	{
		#region Properties

		public int LanguageId { get; set; }

		[NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_changed_parts_assay_note")]
		public string Note { get; set; }


		#endregion
	}
}
