/*
 * Builds a maintenance contract report at print time. FillAsync looks the contract up by its
 * number, then adds labels for its number, title, dates, customer, elevator type, value and
 * ordered conditions to newly created header, detail and footer bands. Services are resolved from
 * EngineContext inside FillAsync, so the report is set up only through its Language and Order_No
 * properties. The three subclasses change only ReportTitle and share the rest of the fill.
 */
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraReports.UI;
using Nop.Core.Domain.Localization;
using Nop.Core.Infrastructure;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Customers;
using Nop.Services.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Reports.Maintenance
{
    /// <summary>
    /// A maintenance contract as a report: the contract numbered Order_No with its customer, elevator type, value and
    /// conditions, in the given language. The other maintenance types' reports differ in their title.
    /// </summary>
    public partial class PrintMaintenanceContract : XtraReport
    {
        /// <summary>
        /// Gets or sets the language the contract's texts are printed in
        /// </summary>
        public Language Language { get; set; }

        /// <summary>
        /// Gets or sets the number of the contract to print
        /// </summary>
        public string Order_No { get; set; }

        /// <summary>
        /// Gets the report's title
        /// </summary>
        protected virtual string ReportTitle => "Maintenance contract (spare parts included)";

        /// <summary>
        /// BeforePrint is a void override, so the asynchronous fill is waited on synchronously
        /// before printing continues.
        /// </summary>
        protected override void BeforePrint()
        {
            FillAsync().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Puts the contract's data in the report's bands
        /// </summary>
        protected virtual async Task FillAsync()
        {
            var contractService = EngineContext.Current.Resolve<IElevMaintenanceContractService>();
            var customerService = EngineContext.Current.Resolve<ICustomerService>();
            var elevTypeService = EngineContext.Current.Resolve<IElevTypeService>();
            var localizationService = EngineContext.Current.Resolve<ILocalizationService>();
            // With no Language the id is 0, and the GetLocalizedAsync calls below then return the
            // entity's own Title and Condition values.
            var languageId = Language?.Id ?? 0;

            var header = new ReportHeaderBand();
            var detail = new DetailBand();
            var footer = new ReportFooterBand();
            Bands.Add(header);
            Bands.Add(detail);
            Bands.Add(footer);

            // The title is virtual, which is how the subclasses below give each contract type its
            // own heading.
            header.Controls.Add(new XRLabel { Name = "Title", Text = ReportTitle });

            //an empty number names no contract
            var contract = string.IsNullOrEmpty(Order_No) ? null : await contractService.GetMaintenanceContractByContractNumAsync(Order_No);
            // When the number is empty or no contract matches, only the title and a notice are
            // printed, and the detail and footer bands stay empty. An empty Order_No prints "No
            // maintenance contract numbered " with nothing after it.
            if (contract == null)
            {
                header.Controls.Add(new XRLabel { Name = "NoContract", Text = $"No maintenance contract numbered {Order_No}" });
                return;
            }

            // Customer, elevator type and value are looked up by the contract's ids. The labels
            // below use ?. on the customer and the type, and skip the value block when the value
            // is null.
            var customer = await customerService.GetCustomerByIdAsync(contract.CustomerId);
            var elevType = await elevTypeService.GetElevTypeByIdAsync(contract.ElevTypeId);
            var value = await contractService.GetElevMaintenanceContractValueByIdAsync(contract.ElevMaintenanceContractValueId);

            header.Controls.Add(new XRLabel { Name = "ContractNum", Text = $"Contract number: {contract.MaintenanceContractNum}" });
            header.Controls.Add(new XRLabel { Name = "ContractTitle", Text = await localizationService.GetLocalizedAsync(contract, entity => entity.Title, languageId) });

            detail.Controls.Add(new XRLabel { Name = "ContractDate", Text = $"Contract date: {contract.MaintenanceContractDateUtc:yyyy-MM-dd}" });
            detail.Controls.Add(new XRLabel { Name = "Period", Text = $"Maintenance period: {contract.MaintenanceContractStartDateUtc:yyyy-MM-dd} to {contract.MaintenanceContractEndDateUtc:yyyy-MM-dd}" });
            // TrimEnd drops the trailing space left when the customer or its email is null.
            detail.Controls.Add(new XRLabel { Name = "Customer", Text = $"Customer: {await customerService.GetCustomerFullNameAsync(customer)} {customer?.Email}".TrimEnd() });
            detail.Controls.Add(new XRLabel { Name = "ElevatorType", Text = $"Elevator type: {elevType?.Name}" });
            detail.Controls.Add(new XRLabel { Name = "ElevatorsNumber", Text = $"Number of elevators: {contract.ElevatorsNumber}" });
            if (value != null)
            {
                detail.Controls.Add(new XRLabel { Name = "Value", Text = $"Contract value: {value.Name}" });
                // N2 prints two decimals with the current culture's separators, so 1234.5 shows as
                // "1,234.50" under en-US.
                detail.Controls.Add(new XRLabel { Name = "SumWithoutTax", Text = $"Sum without tax: {value.SumWithoutTax:N2}" });
                detail.Controls.Add(new XRLabel { Name = "Tax", Text = $"Tax: {value.Tax:N2}" });
                detail.Controls.Add(new XRLabel { Name = "TotalWithTax", Text = $"Total with tax: {value.TotalWithTax:N2}" });
                detail.Controls.Add(new XRLabel { Name = "WrittenPrice", Text = value.WrittenPrice });
            }

            footer.Controls.Add(new XRLabel { Name = "Conditions", Text = "Conditions:" });
            var conditions = await contractService.GetElevMaintenanceContractConditionsByMaintenanceContractIdAsync(contract.Id);
            // Conditions are sorted by DisplayOrder with null counted as 0, and OrderBy keeps list
            // order for ties. Orders 2, null, 1 print as "1." for the null one, "2." for order 1
            // and "3." for order 2. Both the numbering and the label names count from 1.
            foreach (var (condition, index) in conditions.OrderBy(condition => condition.DisplayOrder ?? 0).Select((condition, index) => (condition, index)))
                footer.Controls.Add(new XRLabel { Name = $"Condition{index + 1}", Text = $"{index + 1}. {await localizationService.GetLocalizedAsync(condition, entity => entity.Condition, languageId)}" });
            footer.Controls.Add(new XRLabel { Name = "Approvals", Text = $"Signed by the customer: {(contract.ApprovedByCustomer ? "yes" : "no")}; by the owner: {(contract.ApprovedByOwner ? "yes" : "no")}" });
        }
    }

    /// <summary>
    /// An inspection and repair maintenance contract as a report
    /// </summary>
    public partial class PrintMaintenanceShortTerm : PrintMaintenanceContract
    {
        /// <summary>
        /// Only the heading differs from the base report; the contract lookup and layout are
        /// inherited.
        /// </summary>
        protected override string ReportTitle => "Maintenance contract (inspection and repair)";
    }

    /// <summary>
    /// A periodic maintenance contract as a report
    /// </summary>
    public partial class PrintMaintenanceLongTerm : PrintMaintenanceContract
    {
        protected override string ReportTitle => "Periodic maintenance contract";
    }

    /// <summary>
    /// A spare parts only maintenance contract as a report
    /// </summary>
    public partial class PrintPartsOnly : PrintMaintenanceContract
    {
        protected override string ReportTitle => "Maintenance contract (spare parts only)";
    }
}
