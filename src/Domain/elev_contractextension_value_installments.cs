/*
 * One installment of a contract extension's value: a name, a share of the price as a percentage,
 * the amount, and the condition for paying it.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain;

public partial class elev_contractextension_value_installments : BaseEntity, ILocalizedEntity
{
    public string Name { get; set; }
    public decimal? PaymentPercentage { get; set; }
    public decimal? Payment { get; set; }
    public string PaymentCondition { get; set; }

    public int ElevContractExtensionValueId { get; set; }
}
