using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
	/// <summary>
	/// Represents an ElevChangedPartsAssayNote search model
	/// </summary>
	public record ElevChangedPartsAssayNoteSearchModel : BaseSearchModel
	{
		/// <summary>
		/// Options of the active filter (select option / yes / no)
		/// </summary>
		public IList<SelectListItem> AvailableActiveOptions { get; set; } = new List<SelectListItem>();
	}
}
