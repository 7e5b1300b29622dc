namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents the search model of the popup that picks catalog products for a status report
    /// </summary>
    public partial record AddProductToElevStatusReportSearchModel : AddProductSearchModel
    {
        public int ElevStatusReportId { get; set; }
    }
}
