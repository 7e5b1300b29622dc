using System.Text.RegularExpressions;
using LinqToDB;
using LinqToDB.Async;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Security;
using Nop.Data;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

/// <summary>The host program on a database file of its own.</summary>
public class HostFactory : WebApplicationFactory<Program>
{
    /// <summary>Many hosts run side by side: file changes are polled, so they do not use up the machine's file watchers.</summary>
    static HostFactory() => Environment.SetEnvironmentVariable("DOTNET_USE_POLLING_FILE_WATCHER", "true");

    public string DatabaseFile { get; } = Path.Combine(Path.GetTempPath(), $"eevator-{Guid.NewGuid():N}.db");

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        builder.UseSetting("Nop:DatabaseFile", DatabaseFile);
        builder.UseEnvironment("Development");
    }

    public HttpClient Client() => CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });

    /// <summary>Reads rows straight from the database file.</summary>
    public async Task<List<T>> RowsAsync<T>() where T : class
    {
        using var provider = new SqliteNopDataProvider($"Data Source={DatabaseFile}");
        return await provider.GetTable<T>().ToListAsync();
    }

    /// <summary>Inserts a row straight into the database file (records a test needs but does not post).</summary>
    public async Task<T> InsertAsync<T>(T entity) where T : Core.BaseEntity
    {
        using var provider = new SqliteNopDataProvider($"Data Source={DatabaseFile}");
        await new EntityRepository<T>(provider).InsertAsync(entity);
        return entity;
    }

    /// <summary>Takes the administrator (the current customer) out of the administrators; a role of theirs then grants
    /// the admin area and the named permissions only.</summary>
    public async Task LimitAdministratorToAsync(params string[] permissionSystemNames)
    {
        using var provider = new SqliteNopDataProvider($"Data Source={DatabaseFile}");
        var administrators = await provider.GetTable<CustomerRole>().SingleAsync(r => r.SystemName == NopCustomerDefaults.AdministratorsRoleName);
        await provider.GetTable<CustomerCustomerRoleMapping>().DeleteAsync(m => m.CustomerId == 1 && m.CustomerRoleId == administrators.Id);
        var role = await InsertAsync(new CustomerRole { Name = "Limited", SystemName = "Limited", Active = true });
        await InsertAsync(new CustomerCustomerRoleMapping { CustomerId = 1, CustomerRoleId = role.Id });
        foreach (var name in permissionSystemNames.Append("AccessAdminPanel"))
        {
            var record = await provider.GetTable<PermissionRecord>().FirstOrDefaultAsync(p => p.SystemName == name)
                ?? await InsertAsync(new PermissionRecord { Name = name, SystemName = name, Category = "Standard" });
            await InsertAsync(new PermissionRecordCustomerRoleMapping { PermissionRecordId = record.Id, CustomerRoleId = role.Id });
        }
    }

    public static async Task<HttpResponseMessage> PostFormAsync(HttpClient client, string url, params (string Key, string Value)[] fields) =>
        await client.PostAsync(url, new FormUrlEncodedContent(fields.Select(f => new KeyValuePair<string, string>(f.Key, f.Value))));

    public static int IdFromLocation(HttpResponseMessage response) =>
        int.Parse(Regex.Match(response.Headers.Location!.OriginalString, @"(\d+)$").Groups[1].Value);

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
        File.Delete(DatabaseFile);
    }
}
