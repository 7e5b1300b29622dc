namespace Nop.Plugin.FenriNia.Eevator.Domain;

/// <summary>
/// Statuses of an installation contract, with the values the contract screens test.
/// </summary>
public enum ElevContractStatus
{
    /// <summary>Made, waiting for the customer's signature.</summary>
    Pending = 1,

    /// <summary>Set aside.</summary>
    Inactive = 2,

    /// <summary>Cancelled: its quote is closed.</summary>
    Cancelled = 4,

    /// <summary>Signed by the customer.</summary>
    Signed = 42,

    /// <summary>Carried out: the installation group bills the customer.</summary>
    Completed = 43
}
