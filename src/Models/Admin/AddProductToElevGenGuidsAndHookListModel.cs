namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents the product list of the popup that picks products to link to a guides and hooks option
    /// </summary>
    public partial record AddProductToElevGenGuidsAndHookListModel : AddProductListModel
    {
    }
}
