namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents the products picked to link to a cabin
    /// </summary>
    public partial record AddProductToElevGenCabinModel : AddProductModel
    {
        public int ElevGenCabinId { get; set; }
    }
}
