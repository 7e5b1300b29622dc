using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents an elevator Install list model
/// </summary>
public partial record ElevArtInstallListModel : BasePagedListModel<ElevArtInstallModel>
{
}
