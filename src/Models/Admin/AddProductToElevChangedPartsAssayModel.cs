namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents the products picked in the popup for a changed-parts assay
    /// </summary>
    public partial record AddProductToElevChangedPartsAssayModel : AddProductModel
    {
        public int ElevChangedPartsAssayId { get; set; }
    }
}
