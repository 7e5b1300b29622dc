using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
	/// <summary>
	/// Represents an ElevChangedPartsAssayNote detail list model
	/// </summary>
	public record ElevChangedPartsAssayNoteDetailListModel : BasePagedListModel<ElevChangedPartsAssayNoteDetailModel>
	{
	}
}
