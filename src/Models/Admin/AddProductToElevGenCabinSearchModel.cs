namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents the search model of the popup that picks products to link to a cabin
    /// </summary>
    public partial record AddProductToElevGenCabinSearchModel : AddProductSearchModel
    {
    }
}
