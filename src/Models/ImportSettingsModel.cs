using System.ComponentModel.DataAnnotations;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models;
public record ImportSettingsModel : BaseNopEntityModel
{
    /// <summary>
    /// Names the column that matches imported rows to existing customers.
    /// </summary>
    public string CustomerIdentifierColumn { get; set; }

    public bool OverwriteExistingCustomers { get; set; }

    /// <summary>
    /// Maps source column names to model fields.
    /// </summary>
    public Dictionary<string, string> ColumnMappings { get; set; }

    /// <summary>
    /// E-mail of the imported customer who takes over the addresses of the customer CustomerId
    /// </summary>
    public string ExchangeToCustomer { get; set; }

    public int CustomerId { get; set; }
}
