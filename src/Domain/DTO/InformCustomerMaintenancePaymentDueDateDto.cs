/*
 * Holds one customer together with a maintenance contract value detail, its due date, instalment
 * amount, contract number and store, passed around as one record.
 */
using System;
using Nop.Core.Domain.Customers;

namespace Nop.Plugin.FenriNia.Eevator.Domain.DTO;

public class InformCustomerMaintenancePaymentDueDateDto
{
    /// <summary>
    /// Gets or sets the customer.
    /// </summary>
    public Customer Customer { get; set; }

    public elev_maintenance_contract_value_detail ContractValueDetail { get; set; }

    public DateTime DueDate { get; set; }

    public decimal Instalment { get; set; }

    public string ContractNum { get; set; }

    /// <summary>
    /// Nullable, so a record can carry no store at all.
    /// </summary>
    public int? StoreId { get; set; }
}
