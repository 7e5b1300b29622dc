/*
 * Serves the plug-in's reports to the DevExpress report viewer. GetReportAsync splits the
 * requested URL into a report name and an id, loads the record by that id through the matching
 * service, and builds the report around it with the injected services. An unknown name, or a
 * record that is not found, yields null rather than an exception.
 */
using System;
using System.Threading.Tasks;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Web.Extensions;
using Microsoft.AspNetCore.WebUtilities;
using Nop.Plugin.FenriNia.Eevator.Reports.Maintenance;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Customers;

namespace Nop.Plugin.FenriNia.Eevator.Reports
{
    /// <summary>
    /// The plug-in's reports for the report viewer: a URL names the report and the record it prints
    /// ("ReportMaintenanceCard?id=5")
    /// </summary>
    public partial class EevatorReportStorage : ReportStorageWebExtension
    {
        #region Fields

        /// <summary>
        /// Held only to be handed on to the report constructors; the elevator type service is used
        /// only by the warranty certificate report.
        /// </summary>
        private readonly ICustomerService _customerService;
        private readonly IElevContractService _elevContractService;
        private readonly IElevGenElevatorService _elevGenElevatorService;
        private readonly IElevMaintenanceCardService _elevMaintenanceCardService;
        private readonly IElevMaintenanceContractService _elevMaintenanceContractService;
        private readonly IElevTypeService _elevTypeService;
        private readonly IElevWarrantyMaintenanceCertificateService _elevWarrantyMaintenanceCertificateService;

        #endregion

        #region Ctor

        public EevatorReportStorage(ICustomerService customerService,
            IElevContractService elevContractService,
            IElevGenElevatorService elevGenElevatorService,
            IElevMaintenanceCardService elevMaintenanceCardService,
            IElevMaintenanceContractService elevMaintenanceContractService,
            IElevTypeService elevTypeService,
            IElevWarrantyMaintenanceCertificateService elevWarrantyMaintenanceCertificateService)
        {
            _customerService = customerService;
            _elevContractService = elevContractService;
            _elevGenElevatorService = elevGenElevatorService;
            _elevMaintenanceCardService = elevMaintenanceCardService;
            _elevMaintenanceContractService = elevMaintenanceContractService;
            _elevTypeService = elevTypeService;
            _elevWarrantyMaintenanceCertificateService = elevWarrantyMaintenanceCertificateService;
        }

        #endregion

        #region Methods

        public override async Task<XtraReport> GetReportAsync(string url)
        {
            // Splitting at the first '?' keeps any further '?' inside the query; with no '?' the
            // query is empty.
            var parts = url.Split('?', 2);
            var query = QueryHelpers.ParseQuery(parts.Length > 1 ? parts[1] : string.Empty);
            // A missing, empty or non-numeric id gives 0. A repeated id is joined as "5,6", fails
            // to parse and also gives 0. "ReportMaintenanceCard?id=5" gives 5.
            var id = int.TryParse(query.TryGetValue("id", out var value) ? value.ToString() : null, out var parsed) ? parsed : 0;

            // The cases use nameof, so renaming a report class changes the name a URL must carry.
            switch (parts[0])
            {
                case nameof(ReportMaintenanceCard):
                    var card = await _elevMaintenanceCardService.GetElevMaintenanceCardByIdAsync(id);
                    return card == null ? null
                        : new ReportMaintenanceCard(_customerService, _elevContractService, _elevGenElevatorService, _elevMaintenanceCardService, _elevMaintenanceContractService, card);
                case nameof(ReportWarrantyMaintenanceCertificate):
                    var certificate = await _elevWarrantyMaintenanceCertificateService.GetElevWarrantyMaintenanceCertificateByIdAsync(id);
                    return certificate == null ? null
                        : new ReportWarrantyMaintenanceCertificate(_customerService, _elevTypeService, certificate);
                default:
                    return null;
            }
        }

        #endregion
    }
}
