namespace Nop.Plugin.FenriNia.Eevator.Domain;

public partial class elev_contract
{
    /// <summary>
    /// The contract's status, one of <see cref="ElevContractStatus"/>.
    /// </summary>
    public int statusId { get; set; }

    /// <summary>
    /// On a resent contract, the contract it was resent from.
    /// </summary>
    public int? extraId { get; set; }
}
