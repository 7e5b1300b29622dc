using System.Net;
using System.Text.Json;
using Nop.Core;
using Nop.Core.Domain.Localization;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

/// <summary>The forms a user posts on the contract article template pages (name, localized name, list, edit).</summary>
public static class ElevArtForms
{
    public static async Task<JsonElement[]> ListAsync(HttpClient client, string url, params (string, string)[] search)
    {
        var response = await PostFormAsync(client, url, search.Append(("Length", "15")).ToArray());
        response.EnsureSuccessStatusCode();
        return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement.GetProperty("data").EnumerateArray().ToArray();
    }

    public static string[] Names(JsonElement[] rows) => rows.Select(r => r.GetProperty("name").GetString()).ToArray();

    /// <summary>
    /// Opens the list and create pages (on a database without rows of T), creates a record named "First" with an English name of its own, finds it in the
    /// list JSON and on its edit page, renames it to "Renamed" and checks the stored row and its localized name.
    /// </summary>
    public static async Task<int> CreateListEditAsync<T>(HostFactory host, string controller, string listPage = "List", string listAction = "List",
        params (string Key, string Value)[] fields) where T : BaseEntity
    {
        var client = host.Client();
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync($"/Admin/{controller}/{listPage}")).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync($"/Admin/{controller}/Create")).StatusCode);

        var created = await PostFormAsync(client, $"/Admin/{controller}/Create", fields.Concat(new[]
            { ("Name", "First"), ("Locales[0].LanguageId", "1"), ("Locales[0].Name", "First (en)"), ("save-continue", "") }).ToArray());
        Assert.Equal(HttpStatusCode.Redirect, created.StatusCode);
        var id = (await host.RowsAsync<T>()).Single().Id;
        Assert.Contains("First", Names(await ListAsync(client, $"/Admin/{controller}/{listAction}")));
        Assert.Contains("First", await client.GetStringAsync($"/Admin/{controller}/Edit/{id}"));

        var edited = await PostFormAsync(client, $"/Admin/{controller}/Edit", fields.Concat(new[] { ("Id", id.ToString()), ("Name", "Renamed"), ("save", "") }).ToArray());
        Assert.Equal(HttpStatusCode.Redirect, edited.StatusCode);
        var row = (await host.RowsAsync<T>()).Single(r => r.Id == id);
        Assert.Equal("Renamed", typeof(T).GetProperty("Name")!.GetValue(row));
        Assert.Contains(await host.RowsAsync<LocalizedProperty>(), p => p.EntityId == id && p.LocaleKeyGroup == typeof(T).Name && p.LocaleKey == "Name" && p.LocaleValue == "First (en)");
        return id;
    }

    /// <summary>Deletes the record through the form and checks its row is gone.</summary>
    public static async Task DeleteAsync<T>(HostFactory host, string controller, int id) where T : BaseEntity
    {
        await PostFormAsync(host.Client(), $"/Admin/{controller}/Delete/{id}");
        Assert.DoesNotContain(await host.RowsAsync<T>(), r => r.Id == id);
    }
}
