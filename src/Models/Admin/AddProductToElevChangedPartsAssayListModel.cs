namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents the list model of the popup that picks catalog products for a changed-parts assay
    /// </summary>
    public partial record AddProductToElevChangedPartsAssayListModel : AddProductListModel
    {
    }
}
