using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents an elev art contract copy list model
/// </summary>
public partial record ElevArtContractCopyListModel : BasePagedListModel<ElevArtContractCopyModel>
{
}
