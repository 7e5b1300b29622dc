/*
 * Checks what installation leaves in a fresh database after the host starts. The first test
 * compares the plugin's entity classes with the tables in the SQLite file and looks for one locale
 * resource and one permission. The second checks sample rows seeded into two entity tables.
 */
using System.Net;
using Nop.Core;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Security;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class InstallTests
{
    [Fact]
    public async Task FreshDatabaseGetsEveryEntityTableLocalesAndPermissions()
    {
        using var host = new HostFactory();
        var client = host.Client();
        // Any answer but a server error is accepted; the request only has to start the host on its
        // new database.
        Assert.NotEqual(HttpStatusCode.InternalServerError, (await client.GetAsync("/")).StatusCode);

        using var connection = new Microsoft.Data.Sqlite.SqliteConnection($"Data Source={host.DatabaseFile}");
        connection.Open();
        var command = connection.CreateCommand();
        // sqlite_master lists every table in the database file.
        command.CommandText = "select name from sqlite_master where type = 'table'";
        var tables = new HashSet<string>();
        using (var reader = command.ExecuteReader())
            while (reader.Read())
                tables.Add(reader.GetString(0));
        // Each non-abstract class in the plugin assembly that derives from BaseEntity must have a
        // table named exactly like the class.
        var entities = typeof(EevatorPlugin).Assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract && typeof(BaseEntity).IsAssignableFrom(t)).ToList();
        // Pins the entity count at 78, so adding or removing an entity class requires changing
        // this number.
        Assert.Equal(78, entities.Count);
        Assert.All(entities, e => Assert.Contains(e.Name, tables));

        var resources = await host.RowsAsync<LocaleStringResource>();
        Assert.Contains(resources, r => r.ResourceName == "Plugins.Widgets.Eevator.Fields.Enable");
        var permissions = await host.RowsAsync<PermissionRecord>();
        Assert.Contains(permissions, p => p.SystemName == "ManageQuotesContracts");
    }

    [Fact]
    public async Task InstallSeedsTheSampleRowsUnderTheEntitiesColumns()
    {
        using var host = new HostFactory();
        // Creating the client starts the host, which seeds the rows read next.
        host.Client();
        var devices = await host.RowsAsync<Domain.elev_operation_device>();
        // Ordering by Id makes the comparison independent of the order in which rows are read.
        Assert.Equal(new[] { "دائرة", "زر ضاغط" }, devices.OrderBy(d => d.Id).Select(d => d.Name));
        var details = await host.RowsAsync<Domain.elev_changed_parts_assay_detail>();
        Assert.Contains(details, d => d.Id == 34 && d.Quantity == 2 && d.Total == 0.754m);
    }
}
