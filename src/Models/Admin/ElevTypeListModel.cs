using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

public partial record ElevTypeListModel : BasePagedListModel<ElevTypeModel>
{
}
