namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents the products picked to link to an emergency and security option
    /// </summary>
    public partial record AddProductToElevGenEmergencySecurityModel : AddProductModel
    {
        public int ElevGenEmergencySecurityId { get; set; }
    }
}
