/*
 * Filter criteria for the admin assay list: a title text to match and a customer-approved flag,
 * added to the paging fields from BaseSearchModel.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
	/// <summary>
	/// Represents an ElevChangedPartsAssay search model
	/// </summary>
	public record ElevChangedPartsAssaySearchModel : BaseSearchModel
	{
        #region Properties

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Assay.SearchTitle")]
        public string SearchTitle { get; set; }

        /// <summary>
        /// A plain bool binds false when the field is absent.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Assay.SearchCustomerApproved")]
        public bool CustomerApproved { get; set; }

        #endregion
    }
}
