/*
 * Corporation record owned by a customer, holding a tax number, commercial register, contact
 * numbers, email and a security license, with an address linked by AddressId.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Seo;
using Nop.Core.Domain.Security;

namespace Nop.Plugin.FenriNia.Eevator.Domain;

public partial class elev_corporation : BaseEntity, ILocalizedEntity, ISlugSupported, IAclSupported
{
    public string Name { get; set; }
    public string FullDecription { get; set; }
    public int CustomerId { get; set; }
    /// <summary>
    /// This is a plain flag, because the class does not implement ISoftDeletedEntity; it must be
    /// set by hand to mark the record deleted.
    /// </summary>
    public bool Deleted { get; set; }

    public bool SubjectToAcl { get; set; }
    public string TaxNumber { get; set; }
    public string CommercialRegister { get; set; }
    public string Email { get; set; }
    public string Mobile { get; set; }
    public string LandLine { get; set; }
    public string MailFunctionMobile { get; set; }
    public string SecurityLicense { get; set; }
    public int AddressId { get; set; }
}
