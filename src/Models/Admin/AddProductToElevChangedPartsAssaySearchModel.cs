namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents the search model of the popup that picks catalog products for a changed-parts assay
    /// </summary>
    public partial record AddProductToElevChangedPartsAssaySearchModel : AddProductSearchModel
    {
        public int ElevChangedPartsAssayId { get; set; }
    }
}
