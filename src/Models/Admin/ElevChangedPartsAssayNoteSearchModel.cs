using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
	/// <summary>
	/// Represents an ElevChangedPartsAssayNote search model
	/// </summary>
	public record ElevChangedPartsAssayNoteSearchModel : BaseSearchModel
	{
	}
}
