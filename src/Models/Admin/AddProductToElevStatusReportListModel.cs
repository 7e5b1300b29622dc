namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents the list model of the popup that picks catalog products for a status report
    /// </summary>
    public partial record AddProductToElevStatusReportListModel : AddProductListModel
    {
    }
}
