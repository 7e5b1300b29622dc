namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents the product list of the popup that picks products to link to an emergency and security option
    /// </summary>
    public partial record AddProductToElevGenEmergencySecurityListModel : AddProductListModel
    {
    }
}
