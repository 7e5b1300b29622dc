using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
	/// <summary>
	/// Represents an ElevChangedPartsAssayNote detail search model
	/// </summary>
	public record ElevChangedPartsAssayNoteDetailSearchModel : BaseSearchModel
	{
		#region Properties

		/// <summary>
		/// Parent note whose details are listed; the search is scoped to this id.
		/// </summary>
		public int ElevChangedPartsAssayNoteId { get; set; }

		#endregion
	}
}
