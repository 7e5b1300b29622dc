/*
 * Search input for the products linked to one record, chosen by its id.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

public partial record ElevGenGuidsAndHookProductSearchModel : BaseSearchModel
{
    public int ElevGenGuidsAndHookId { get; set; }    
}
