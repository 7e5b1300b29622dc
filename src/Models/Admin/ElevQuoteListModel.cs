using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents Quote list model
/// </summary>
public partial record ElevQuoteListModel : BasePagedListModel<ElevQuoteModel>
{
}
