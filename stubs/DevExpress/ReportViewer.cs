// Stand-in for the reporting library's report viewer page: it asks the application's report storage for the report a
// URL names ("ReportMaintenanceCard?id=5"), makes its document and answers with it as a plain PDF. Nothing of the real
// viewer (its scripts, toolbars or export formats) is rebuilt.
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Web.Extensions;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;

namespace DevExpress.XtraReports.Web.Extensions
{
    /// <summary>Where the report viewer gets the reports; the application registers one in its services.</summary>
    public abstract partial class ReportStorageWebExtension
    {
        /// <summary>Whether the URL can name a report.</summary>
        public virtual bool IsValidUrl(string url) => !string.IsNullOrWhiteSpace(url);

        /// <summary>Gets the report the URL names (report name, then its query); null when it names none.</summary>
        public abstract Task<XtraReport> GetReportAsync(string url);
    }
}

namespace DevExpress.AspNetCore.Reporting
{
    /// <summary>The report viewer's page for the reports the admin pages print.</summary>
    public partial class ReportController : Controller
    {
        public Task<IActionResult> ReportMaintenanceCard(int id) => ShowStoredReportAsync($"{nameof(ReportMaintenanceCard)}?id={id}");

        public Task<IActionResult> ReportWarrantyMaintenanceCertificate(int id) => ShowStoredReportAsync($"{nameof(ReportWarrantyMaintenanceCertificate)}?id={id}");

        /// <summary>Answers with the stored report the URL names as a PDF, or 404 when there is none.</summary>
        protected async Task<IActionResult> ShowStoredReportAsync(string url)
        {
            var storage = HttpContext.RequestServices.GetService<ReportStorageWebExtension>();
            var report = storage != null && storage.IsValidUrl(url) ? await storage.GetReportAsync(url) : null;
            if (report == null)
                return NotFound();

            await report.CreateDocumentAsync();
            using var stream = new MemoryStream();
            report.ExportToPdf(stream);

            return File(stream.ToArray(), "application/pdf", $"{url.Split('?')[0]}.pdf");
        }
    }
}
