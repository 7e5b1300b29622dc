namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents the products picked in the popup for a status report
    /// </summary>
    public partial record AddProductToElevStatusReportModel : AddProductModel
    {
        public int ElevStatusReportId { get; set; }
    }
}
