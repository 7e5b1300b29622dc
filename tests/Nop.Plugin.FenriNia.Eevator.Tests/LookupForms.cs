/*
 * Helpers shared by the lookup-list tests: they post to a controller's List grid, pull the names
 * out of its JSON rows, read a stored translation, and check that a page loads and contains a
 * given text.
 */
using System.Net;
using System.Text.Json;
using Nop.Core.Domain.Localization;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

/// <summary>Steps the lookup lists' tests share: the grid's JSON, the names in it and the stored translations.</summary>
internal static class LookupForms
{
    /// <summary>
    /// Posts the search fields plus a page length of 15 to the controller's List action and returns
    /// the root of the JSON response. Any non-success status fails the test.
    /// </summary>
    public static async Task<JsonElement> ListAsync(HttpClient client, string controller, params (string, string)[] search)
    {
        var response = await PostFormAsync(client, $"/Admin/{controller}/List", search.Append(("Length", "15")).ToArray());
        response.EnsureSuccessStatusCode();
        return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
    }

    /// <summary>
    /// Returns each grid row's "name" in the order the grid returns them.
    /// </summary>
    public static async Task<string[]> NamesAsync(HttpClient client, string controller, params (string, string)[] search) =>
        (await ListAsync(client, controller, search)).GetProperty("data").EnumerateArray().Select(r => r.GetProperty("name").GetString()).ToArray();

    /// <summary>The translation stored for one property of one record (language 1).</summary>
    public static async Task<string> LocalizedAsync(HostFactory host, string group, int id, string key) =>
        (await host.RowsAsync<LocalizedProperty>()).SingleOrDefault(p => p.LocaleKeyGroup == group && p.EntityId == id && p.LocaleKey == key && p.LanguageId == 1)?.LocaleValue;

    /// <summary>
    /// Fails unless the GET answers 200 and the page contains the text, for example a grid id or a
    /// locale field name.
    /// </summary>
    public static async Task AssertPageAsync(HttpClient client, string url, string text)
    {
        var response = await client.GetAsync(url);
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Assert.Contains(text, await response.Content.ReadAsStringAsync());
    }
}
