using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
	/// <summary>
	/// Represents an ElevContractExtensionValue installment list model
	/// </summary>
	public record ElevContractExtensionValueInstallmentsListModel : BasePagedListModel<ElevContractExtensionValueInstallmentsModel>
	{
	}
}
