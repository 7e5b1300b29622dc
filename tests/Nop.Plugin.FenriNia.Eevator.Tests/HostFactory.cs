using System.Text.RegularExpressions;
using LinqToDB;
using LinqToDB.Async;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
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
