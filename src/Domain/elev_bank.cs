/*
 * Bank account record of a corporation: a display name, a description, the account holder's name,
 * the account number and the IBAN, keyed by CorporateId.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain;

public class elev_bank : BaseEntity, ILocalizedEntity
{
    public string Name { get; set; }
    public string FullDescription { get; set; }
    public string AccountName { get; set; }
    public string AccountNumber { get; set; }
    public string Iban { get; set; }
    public int CorporateId { get; set; }
}
