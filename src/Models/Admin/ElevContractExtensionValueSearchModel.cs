/*
 * Filter for the contract extension value list, made of nopCommerce paging plus a SearchTitle text
 * field with its resource label.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

public partial record ElevContractExtensionValueSearchModel : BaseSearchModel
{
    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.SearchTitle")]
    public string SearchTitle { get; set; }

    #endregion
}
