/*
 * Extension of a contract, linked by ContractId, holding its own date and title, greeting, opening
 * and footer texts, a Deleted flag and access-control support.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Seo;
using Nop.Core.Domain.Security;
using System;

namespace Nop.Plugin.FenriNia.Eevator.Domain;

public partial class elev_contract_extension : BaseEntity, ILocalizedEntity, ISlugSupported, IAclSupported
{
    public DateTime? ExtensionDateUtc { get; set; }
    public string Title { get; set; }
    public bool Deleted { get; set; }

    public bool SubjectToAcl { get; set; }

    public int ContractId { get; set; }

    public string Greeting { get; set; }

    public string Opening { get; set; }

    public string Footer { get; set; }
}
