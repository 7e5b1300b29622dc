/*
 * Admin edit model for an assay note: it binds the note text and parent assay id, offers assay
 * choices for a drop-down, and embeds a search model for listing the note's detail lines. The
 * parameterless constructor creates the assay list, Locales and the nested search model, and
 * AvailableActiveOptions has its own initializer, so views can read all of them without null
 * checks.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
	/// <summary>
	/// Represents an ElevChangedPartsAssayNote model
	/// </summary>
	public record ElevChangedPartsAssayNoteModel : BaseNopEntityModel, ILocalizedModel<ElevChangedPartsAssayNoteLocalizedModel>
	{
		#region Constructors

		public ElevChangedPartsAssayNoteModel()
		{
			AvailableElevChangedPartsAssays = new List<SelectListItem>();
			Locales = new List<ElevChangedPartsAssayNoteLocalizedModel>();
			// The nested search model's ElevChangedPartsAssayNoteId stays 0 until it is set.
			ElevChangedPartsAssayNoteDetailSearchModel = new ElevChangedPartsAssayNoteDetailSearchModel();
		}

		/// <summary>
		/// Starts a note for the given assay.
		/// </summary>
		public ElevChangedPartsAssayNoteModel(int assayId) : this()
		{
			// Runs after this(), so the collections already exist; new
			// ElevChangedPartsAssayNoteModel(5) gives an empty note tied to assay 5.
			ElevChangedPartsAssayId = assayId;
		}

		#endregion

		#region Properties

		[NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Assay.Name")]
		public string Note { get; set; }


		[NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.AssayNote.ElevChangedPartsAssayNoteId")]
		public int ElevChangedPartsAssayId { get; set; }

		public IList<SelectListItem> AvailableElevChangedPartsAssays { get; set; }

		/// <summary>
		/// Options of the active drop-down (select option / yes / no)
		/// </summary>
		public IList<SelectListItem> AvailableActiveOptions { get; set; } = new List<SelectListItem>();

		public ElevChangedPartsAssayNoteDetailSearchModel ElevChangedPartsAssayNoteDetailSearchModel { get; set; }

        public IList<ElevChangedPartsAssayNoteLocalizedModel> Locales { get; set; }

		#endregion
	}
}
