/*
 * Dismissal notice with a number, date, payment mode (cash or check), sums before and after tax,
 * and the total in words and for the account. It names the staff involved and may link a contract
 * and an elevator.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;
using System;

namespace Nop.Plugin.FenriNia.Eevator.Domain;

public partial class elev_dismissal_notice : BaseEntity, ILocalizedEntity
{
    public string Title { get; set; }
    public string DismissalNoticeNum { get; set; }
    public DateTime? NoticeDate { get; set; }
    public bool? IsCash { get; set; } = false;
    public bool? IsCheck { get; set; } = false;
    public decimal? SumWithoutTax { get; set; } = 0;
    public decimal? Tax { get; set; } = 0;
    public decimal? TotalWithTax { get; set; } = 0;
    public string TotalWithTaxWritten { get; set; }
    public string TotalForAccount { get; set; }

    public bool FromMaintenanceDeparment { get; set; } = false;
    public int CorporationId { get; set; }
    public int NoticeRequesterId { get; set; }
    /// <summary>
    /// These nullable Ids start at 0, not null, so an unset link can be either 0 or null depending
    /// on how the row was created.
    /// </summary>
    public int? ManagerOfNoticeRequesterId { get; set; } = 0;
    public int AccountsDepartmentRepresentativeId { get; set; } = 0;
    public int? AccountsDepartmentReviewerId { get; set; } = 0;
    public int RecipientId { get; set; }
    public int? ContractId { get; set; } = 0;
    public int? ElevGenElevatorId { get; set; } = 0;
}
