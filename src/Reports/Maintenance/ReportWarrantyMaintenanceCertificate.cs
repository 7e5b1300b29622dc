/*
 * Builds a printable certificate from the one warranty and maintenance record given to the
 * constructor. The synchronous BeforePrint hook blocks on FillAsync. FillAsync adds a header, a
 * detail and a footer band, looks up the customer and elevator type through the two injected
 * services, and fills the bands with labels made from the record and those lookups.
 */
using System.Threading.Tasks;
using DevExpress.XtraReports.UI;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Customers;

namespace Nop.Plugin.FenriNia.Eevator.Reports.Maintenance
{
    /// <summary>
    /// A warranty and maintenance certificate as a report
    /// </summary>
    public partial class ReportWarrantyMaintenanceCertificate : XtraReport
    {
        #region Fields

        private readonly ICustomerService _customerService;
        private readonly IElevTypeService _elevTypeService;
        /// <summary>
        /// The record that every label is drawn from; it is read only in FillAsync.
        /// </summary>
        private readonly elev_warranty_maintenance_certificate _certificate;

        #endregion

        #region Ctor

        public ReportWarrantyMaintenanceCertificate(ICustomerService customerService,
            IElevTypeService elevTypeService,
            elev_warranty_maintenance_certificate certificate)
        {
            _customerService = customerService;
            _elevTypeService = elevTypeService;
            _certificate = certificate;
            Name = nameof(ReportWarrantyMaintenanceCertificate);
        }

        #endregion

        protected override void BeforePrint()
        {
            // The hook cannot be awaited, so it waits on FillAsync; GetResult rethrows a failed
            // lookup as its original exception rather than as an AggregateException.
            FillAsync().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Puts the certificate's data in the report's bands
        /// </summary>
        protected virtual async Task FillAsync()
        {
            var certificate = _certificate;
            var header = new ReportHeaderBand();
            var detail = new DetailBand();
            var footer = new ReportFooterBand();
            Bands.Add(header);
            Bands.Add(detail);
            Bands.Add(footer);

            // Both lookups finish before any label is made, so the customer and type are ready
            // when the detail band is filled.
            var customer = await _customerService.GetCustomerByIdAsync(certificate.CustomerId);
            var elevType = await _elevTypeService.GetElevTypeByIdAsync(certificate.ElevTypeId);

            header.Controls.Add(new XRLabel { Name = "Title", Text = certificate.Title });
            header.Controls.Add(new XRLabel { Name = "Number", Text = $"Certificate number: {certificate.WarrantyMaintenanceCertificateNum}" });
            // Only the date part is printed, as year-month-day.
            header.Controls.Add(new XRLabel { Name = "Date", Text = $"Date: {certificate.WarrantyMaintenanceCertificateDateUtc:yyyy-MM-dd}" });
            detail.Controls.Add(new XRLabel { Name = "Header", Text = certificate.Header });
            detail.Controls.Add(new XRLabel { Name = "Customer", Text = $"Customer: {await _customerService.GetCustomerFullNameAsync(customer)}" });
            detail.Controls.Add(new XRLabel { Name = "Project", Text = $"Project: {certificate.ProjectName}, {certificate.ProjectAddress}" });
            // If no elevator type is found, elevType?.Name gives null and TrimEnd drops the space
            // left before it, so 3 elevators with no type print as Elevators: 3.
            detail.Controls.Add(new XRLabel { Name = "Elevators", Text = $"Elevators: {certificate.ElevatorsNumber} {elevType?.Name}".TrimEnd() });
            footer.Controls.Add(new XRLabel { Name = "WarrantyNote", Text = certificate.WarrantyNote });
            footer.Controls.Add(new XRLabel { Name = "MaintenanceNote", Text = certificate.MaintenanceNote });
        }
    }
}
