using System;
using Nop.Core;

namespace Nop.Plugin.FenriNia.Eevator.Domain;

/// <summary>
/// A customer support request in one store, holding the customer's message, the staff reply and a
/// rating.
/// </summary>
public class support_request : BaseEntity
{
    #region Fields

    /// <summary>
    /// Gets or sets the customer identifier
    /// </summary>
    public int CustomerId {get;set;}

    /// <summary>
    /// Gets or sets the store identifier
    /// </summary>
    public int StoreId {get;set;}

    /// <summary>
    /// Text written by the customer.
    /// </summary>
    public string MessageText {get;set;}

    public string ReplyText { get; set; }

    public int Rating { get; set; }

    /// <summary>
    /// Gets or sets the date and time of instance creation
    /// </summary>
    public DateTime CreatedOnUtc { get; set; }

    /// <summary>
    /// Null until the request is changed after creation.
    /// </summary>
    public DateTime? UpdatedOnUtc { get; set; }

    #endregion

    #region Message tokens

    public int department_id { get; set; }
    public int priority_id { get; set; }
    public string subject { get; set; }
    public int support_status_id { get; set; }

    #endregion
}
