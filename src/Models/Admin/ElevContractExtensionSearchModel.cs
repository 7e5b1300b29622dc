/*
 * Filter criteria for the admin contract extension list: a title text to search for, added to
 * BaseSearchModel's paging fields.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
	/// <summary>
	/// Represents an ElevContractExtension search model
	/// </summary>
	public record ElevContractExtensionSearchModel : BaseSearchModel
	{
        #region Properties

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.SearchTitle")]
        public string SearchTitle { get; set; }

		#endregion
	}
}
