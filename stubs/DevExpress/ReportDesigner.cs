// Stand-in for the reporting library's web report designer (DevExpress.AspNetCore.Reporting): the admin page
// Report/ReportDesigner?reportId=..&entityId=.. opens a stored report filled for one record. Plainly: a stored report
// is its title and the table its data source reads; the page answers with that record's report (a label a column)
// as a plain PDF. Nothing of the real designer is rebuilt.
using System.Data.Common;
using DevExpress.XtraReports.UI;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace DevExpress.AspNetCore.Reporting
{
    /// <summary>The stored reports by id: the title and the table of the data source (one row, by its Id).</summary>
    public static partial class ReportStorage
    {
        public static IDictionary<int, (string Title, string Table)> Reports { get; } = new Dictionary<int, (string Title, string Table)>
        {
            [400] = ("Contract extension", "elev_contract_extension")
        };

        /// <summary>The data source's connection: the SQLite file the host's settings name.</summary>
        public static DbConnection OpenConnection(IServiceProvider services)
        {
            var configuration = services.GetRequiredService<IConfiguration>();
            var environment = services.GetRequiredService<IWebHostEnvironment>();
            var file = Path.GetFullPath(Path.Combine(environment.ContentRootPath, configuration["Nop:DatabaseFile"] ?? "App_Data/nop.db"));
            DbProviderFactories.RegisterFactory("Microsoft.Data.Sqlite", "Microsoft.Data.Sqlite.SqliteFactory, Microsoft.Data.Sqlite");
            var connection = DbProviderFactories.GetFactory("Microsoft.Data.Sqlite").CreateConnection()!;
            connection.ConnectionString = $"Data Source={file}";
            connection.Open();
            return connection;
        }
    }

    [Area("Admin")]
    public partial class ReportController : Controller
    {
        /// <summary>Answers the stored report <paramref name="reportId"/> filled for the record <paramref name="entityId"/> as a PDF.</summary>
        public async Task<IActionResult> ReportDesigner(int reportId, int entityId)
        {
            if (!ReportStorage.Reports.TryGetValue(reportId, out var stored))
                return NotFound();

            var report = new XtraReport { Name = $"Report{reportId}", DisplayName = stored.Title };
            var header = new ReportHeaderBand();
            header.Controls.Add(new XRLabel { Name = "title", Text = stored.Title });
            var detail = new DetailBand();
            using (var connection = ReportStorage.OpenConnection(HttpContext.RequestServices))
            using (var command = connection.CreateCommand())
            {
                command.CommandText = $"SELECT * FROM \"{stored.Table}\" WHERE \"Id\" = @id";
                var parameter = command.CreateParameter();
                parameter.ParameterName = "@id";
                parameter.Value = entityId;
                command.Parameters.Add(parameter);
                using var reader = await command.ExecuteReaderAsync();
                if (!await reader.ReadAsync())
                    return NotFound();
                for (var i = 0; i < reader.FieldCount; i++)
                    detail.Controls.Add(new XRLabel { Name = reader.GetName(i), Text = $"{reader.GetName(i)}: {reader.GetValue(i)}" });
            }
            report.Bands.Add(header);
            report.Bands.Add(detail);

            await report.CreateDocumentAsync();
            using var stream = new MemoryStream();
            report.ExportToPdf(stream);
            return File(stream.ToArray(), "application/pdf", $"{stored.Title}-{entityId}.pdf");
        }
    }
}
