/*
 * Holds one customer together with an art contract value detail, its due date, instalment amount,
 * contract number and store, passed around as one record.
 */
using System;
using Nop.Core.Domain.Customers;

namespace Nop.Plugin.FenriNia.Eevator.Domain.DTO;

public class InformCustomerPaymentDueDateDto
{
    public Customer Customer { get; set; }

    /// <summary>
    /// Gets or sets the contract value detail.
    /// </summary>
    public elev_art_contract_value_detail ContractValueDetail { get; set; }

    public DateTime DueDate { get; set; }

    public decimal Instalment { get; set; }

    public string ContractNum { get; set; }

    /// <summary>
    /// Nullable, so a record can carry no store at all.
    /// </summary>
    public int? StoreId { get; set; }
}
