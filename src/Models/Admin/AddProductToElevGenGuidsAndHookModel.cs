namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents the products picked to link to a guides and hooks option
    /// </summary>
    public partial record AddProductToElevGenGuidsAndHookModel : AddProductModel
    {
        public int ElevGenGuidsAndHookId { get; set; }
    }
}
