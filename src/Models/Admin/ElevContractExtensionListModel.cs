using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
	/// <summary>
	/// Represents an ElevContractExtension list model
	/// </summary>
	public record ElevContractExtensionListModel : BasePagedListModel<ElevContractExtensionModel>
	{
	}
}
