/*
 * Builds a maintenance card report around a card record that EevatorReportStorage passes in. At
 * print time, FillAsync resolves the card's elevator, installation and maintenance contracts and
 * people through the injected services, and lays them out in header, detail and footer bands, with
 * one footer label per visit in date order. CustomerNameAsync turns each customer id into a full
 * name.
 */
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraReports.UI;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Customers;

namespace Nop.Plugin.FenriNia.Eevator.Reports.Maintenance
{
    /// <summary>
    /// A maintenance card as a report: its elevator, contracts, period, maintenance types, manager and technician, and
    /// its visits
    /// </summary>
    public partial class ReportMaintenanceCard : XtraReport
    {
        #region Fields

        private readonly ICustomerService _customerService;
        private readonly IElevContractService _elevContractService;
        private readonly IElevGenElevatorService _elevGenElevatorService;
        private readonly IElevMaintenanceCardService _elevMaintenanceCardService;
        private readonly IElevMaintenanceContractService _elevMaintenanceContractService;
        /// <summary>
        /// The card is fixed at construction; the report prints this record and never looks it up
        /// by id.
        /// </summary>
        private readonly elev_maintenance_card _elevMaintenanceCard;

        #endregion

        #region Ctor

        public ReportMaintenanceCard(ICustomerService customerService,
            IElevContractService elevContractService,
            IElevGenElevatorService elevGenElevatorService,
            IElevMaintenanceCardService elevMaintenanceCardService,
            IElevMaintenanceContractService elevMaintenanceContractService,
            elev_maintenance_card elevMaintenanceCard)
        {
            _customerService = customerService;
            _elevContractService = elevContractService;
            _elevGenElevatorService = elevGenElevatorService;
            _elevMaintenanceCardService = elevMaintenanceCardService;
            _elevMaintenanceContractService = elevMaintenanceContractService;
            _elevMaintenanceCard = elevMaintenanceCard;
            // The report name equals the key that EevatorReportStorage matches in the URL.
            Name = nameof(ReportMaintenanceCard);
        }

        #endregion

        protected override void BeforePrint()
        {
            // BeforePrint cannot be async, so the fill is waited on synchronously.
            FillAsync().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Puts the card's data in the report's bands
        /// </summary>
        protected virtual async Task FillAsync()
        {
            var card = _elevMaintenanceCard;
            var header = new ReportHeaderBand();
            var detail = new DetailBand();
            var footer = new ReportFooterBand();
            Bands.Add(header);
            Bands.Add(detail);
            Bands.Add(footer);

            // Nullable ids on the card are passed as 0 when unset. The labels below read the
            // results through ?., so a missing record prints as blank.
            var elevator = await _elevGenElevatorService.GetElevGenElevatorByIdAsync(card.ElevGenElevatorId ?? 0);
            var installContract = await _elevContractService.GetElevContractByIdAsync(card.InstallContractId ?? 0);
            var maintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(card.MaintenanceContractId ?? 0);
            // Keeps the words whose flag is set, in free, paid, quick order. FreeMaintenanceType
            // and QuickMaintenanceType set to true give "Maintenance: free, quick"; with no flag
            // set the label is just "Maintenance: ".
            var types = new[] { (card.FreeMaintenanceType, "free"), (card.PaidMaintenanceType, "paid"), (card.QuickMaintenanceType, "quick") }
                .Where(type => type.Item1).Select(type => type.Item2);

            header.Controls.Add(new XRLabel { Name = "Title", Text = "Maintenance card" });
            header.Controls.Add(new XRLabel { Name = "CardName", Text = card.Name });
            detail.Controls.Add(new XRLabel { Name = "Description", Text = card.Description });
            // TrimEnd removes the trailing space when ElevatorNum is null or empty.
            detail.Controls.Add(new XRLabel { Name = "Elevator", Text = $"Elevator: {elevator?.Name} {card.ElevatorNum}".TrimEnd() });
            detail.Controls.Add(new XRLabel { Name = "Customer", Text = $"Customer: {await CustomerNameAsync(card.CustomerId)}" });
            detail.Controls.Add(new XRLabel { Name = "Contracts", Text = $"Installation contract: {installContract?.ContractNum}; maintenance contract: {maintenanceContract?.MaintenanceContractNum}" });
            detail.Controls.Add(new XRLabel { Name = "Period", Text = $"Maintenance period: {card.MaintenanceStartDateUtc:yyyy-MM-dd} to {card.MaintenanceEndDateUtc:yyyy-MM-dd}" });
            detail.Controls.Add(new XRLabel { Name = "Types", Text = $"Maintenance: {string.Join(", ", types)}" });
            detail.Controls.Add(new XRLabel { Name = "Manager", Text = $"Maintenance manager: {await CustomerNameAsync(card.MaintenanceManagerId)}" });
            detail.Controls.Add(new XRLabel { Name = "Technician", Text = $"Technician: {await CustomerNameAsync(card.TechnianId)}" });

            footer.Controls.Add(new XRLabel { Name = "Visits", Text = "Visits:" });
            var visits = await _elevMaintenanceCardService.GetElevMaintenanceCardVisitsByMaintenanceCardIdAsync(card.Id);
            // Visits print oldest first, and each label is named by the visit's id. The awaits
            // inside the loop fetch each technician's name one visit at a time. Comparing the
            // signatures with true makes a null signature print as "no".
            foreach (var visit in visits.OrderBy(visit => visit.VisitDateUtc))
                footer.Controls.Add(new XRLabel
                {
                    Name = $"Visit{visit.Id}",
                    Text = $"{visit.VisitDateUtc:yyyy-MM-dd} {await CustomerNameAsync(visit.TechnicianId)}: {visit.Notes}" +
                        $" (technician signed: {(visit.TechnicianSignature == true ? "yes" : "no")}, customer signed: {(visit.CustomerSignature == true ? "yes" : "no")})"
                });
        }

        /// <summary>
        /// Makes two lookups per call, the customer and then the full name. It runs once for each
        /// person label above and once per visit.
        /// </summary>
        private async Task<string> CustomerNameAsync(int customerId) =>
            await _customerService.GetCustomerFullNameAsync(await _customerService.GetCustomerByIdAsync(customerId));
    }
}
