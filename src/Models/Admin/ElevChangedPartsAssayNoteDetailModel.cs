/*
 * Admin edit model for one detail line under an assay note: it binds the note text, a sort
 * position and the parent note's id, plus per-language translations in Locales.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
	/// <summary>
	/// Represents an ElevChangedPartsAssayNote detail model
	/// </summary>
	public record ElevChangedPartsAssayNoteDetailModel : BaseNopEntityModel, ILocalizedModel<ElevChangedPartsAssayNoteDetailLocalizedModel>
    {
		#region Properties

		[NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.AssayNote.Name")]
		public string Note { get; set; }
		
        /// <summary>
        /// The label comes from a core resource key that the state/province form also uses, so its
        /// display text is defined there.
        /// </summary>
        [NopResourceDisplayName("Admin.Configuration.Countries.States.Fields.DisplayOrder")]
        public int DisplayOrder { get; set; }

        /// <summary>
        /// Links this detail to its parent note; the detail search model carries the same id to
        /// filter details.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_changed_parts_assay_note")]
        public int ElevChangedPartsAssayNoteId { get; set; }

        /// <summary>
        /// Options of the active drop-down (select option / yes / no)
        /// </summary>
        public IList<SelectListItem> AvailableActiveOptions { get; set; } = new List<SelectListItem>();

        /// <summary>
        /// Locales has no initializer, unlike AvailableActiveOptions, so it stays null until
        /// something assigns it.
        /// </summary>
        public IList<ElevChangedPartsAssayNoteDetailLocalizedModel> Locales { get; set; }
        
        #endregion
    }
}
