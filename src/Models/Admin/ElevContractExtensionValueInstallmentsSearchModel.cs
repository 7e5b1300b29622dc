/*
 * Paged search filter for installments, scoped to one contract extension value by
 * ElevContractExtensionValueId.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

public partial record ElevContractExtensionValueInstallmentsSearchModel : BaseSearchModel
{
    #region Properties

    public int ElevContractExtensionValueId { get; set; }

    #endregion
}
