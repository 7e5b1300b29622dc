using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
	/// <summary>
	/// Represents an ElevChangedPartsAssayNote list model
	/// </summary>
	public record ElevChangedPartsAssayNoteListModel : BasePagedListModel<ElevChangedPartsAssayNoteModel>
	{
	}
}
