/*
 * Price figures for a contract extension: the sum before tax, the tax, the total with tax and the
 * price in words, keyed by corporation and extension.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain;

public partial class elev_contractextension_value : BaseEntity, ILocalizedEntity
{
    public string Name { get; set; }
    public string Description { get; set; }
    public decimal? SumWithoutTax { get; set; }
    public decimal? Tax { get; set; }
    public decimal? TotalWithTax { get; set; }
    public string WrittenPrice { get; set; }

    public int CorporateId { get; set; }

    public int ContractExtensionId { get; set; }
}
