/*
 * Covers contract extensions, and the values and installments under them, through their admin
 * pages. An extension is created for a contract with a localized greeting and title, searched,
 * edited, printed to a PDF report and deleted. A value is created with its tax figures, edited and
 * given an installment through popups. Deleting the value also removes installments still attached
 * to it. Posts that do not bind show their form again, and unknown ids lead back to the list or to
 * a not-found report.
 */
using System.Net;
using System.Text;
using System.Text.Json;
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevContractExtensionTests
{
    /// <summary>
    /// Adds page length 15, fails the test with the response body as the message when the status is
    /// not success, and returns the data rows of the grid reply.
    /// </summary>
    private static async Task<List<JsonElement>> RowsAsync(HttpClient client, string url, params (string, string)[] search)
    {
        var response = await PostFormAsync(client, url, search.Append(("Length", "15")).ToArray());
        Assert.True(response.IsSuccessStatusCode, await response.Content.ReadAsStringAsync());
        return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement.GetProperty("data").EnumerateArray().ToList();
    }

    /// <summary>
    /// Reads the id from a redirect location ending in Edit/ and digits, such as Edit/5; a location
    /// without that shape leaves the group empty and int.Parse throws.
    /// </summary>
    private static int EditId(HttpResponseMessage response) =>
        int.Parse(System.Text.RegularExpressions.Regex.Match(response.Headers.Location!.OriginalString, @"Edit/(\d+)").Groups[1].Value);

    [Fact]
    public async Task ExtensionsAreCreatedListedEditedPrintedAndDeleted()
    {
        using var host = new HostFactory();
        var client = host.Client();
        var contract = await host.InsertAsync(new elev_contract { ContractNum = "C-1", Title = "Tower lift" });
        // Every action of the extension controller is reached by appending its name to this base
        // path.
        const string url = "/Admin/ElevContractExtension/";

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync(url + "Create")).StatusCode);
        var id = EditId(await PostFormAsync(client, url + "Create", ("ContractId", contract.Id.ToString()), ("ExtensionDateUtc", "2030-05-01"),
            ("Title", "Extension one"), ("Greeting", "Dear customer"), ("Opening", "We extend"), ("Footer", "Regards"),
            ("Locales[0].LanguageId", "1"), ("Locales[0].Greeting", "Localized greeting"), ("save-continue", "")));
        // The greeting posted under Locales[0] with language 1 is stored as a localized property
        // keyed Greeting for the new extension id.
        Assert.Contains(await host.RowsAsync<Nop.Core.Domain.Localization.LocalizedProperty>(), p => p.EntityId == id && p.LocaleKey == "Greeting" && p.LocaleValue == "Localized greeting");
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync(url + "List")).StatusCode);
        var row = Assert.Single(await RowsAsync(client, url + "List", ("SearchTitle", "one")));
        // The contract column shows the contract's Title, not its ContractNum.
        Assert.Equal("Tower lift", row.GetProperty("contractName").GetString());
        // A search text that matches no title returns no rows rather than all of them.
        Assert.Empty(await RowsAsync(client, url + "List", ("SearchTitle", "nothing like it")));

        Assert.Contains("Extension one", await client.GetStringAsync(url + $"Edit/{id}"));
        await PostFormAsync(client, url + "Edit", ("Id", id.ToString()), ("ContractId", contract.Id.ToString()), ("Title", "Extension 1b"),
            ("Footer", "Kind regards"), ("Locales[0].LanguageId", "1"), ("Locales[0].Title", "Localized title"), ("save", ""));
        var extension = Assert.Single(await host.RowsAsync<elev_contract_extension>());
        Assert.Equal(("Extension 1b", "Kind regards"), (extension.Title, extension.Footer));
        Assert.Contains(await host.RowsAsync<Nop.Core.Domain.Localization.LocalizedProperty>(), p => p.LocaleKey == "Title" && p.LocaleValue == "Localized title");

        // The print action redirects to a report URL; following it yields the PDF, whose bytes
        // hold the edited title as readable UTF-8 text.
        var print = await client.GetAsync(url + $"PrintContractExtension/{id}");
        var report = await client.GetAsync(print.Headers.Location!.OriginalString);
        Assert.Equal("application/pdf", report.Content.Headers.ContentType!.MediaType);
        Assert.Contains("Title: Extension 1b", Encoding.UTF8.GetString(await report.Content.ReadAsByteArrayAsync()));

        await PostFormAsync(client, url + $"Delete/{id}");
        Assert.Empty(await host.RowsAsync<elev_contract_extension>());
    }

    [Fact]
    public async Task ExtensionValuesAndTheirInstallmentsAreSavedListedAndDeleted()
    {
        using var host = new HostFactory();
        var client = host.Client();
        var extension = await host.InsertAsync(new elev_contract_extension { Title = "Extension one" });
        const string url = "/Admin/ElevContractExtensionValue/";

        // The create page lists each extension as an option, with its id as the value and its
        // title as the text.
        Assert.Contains($"<option value=\"{extension.Id}\">Extension one</option>", await client.GetStringAsync(url + "Create"));
        var id = EditId(await PostFormAsync(client, url + "Create", ("ContractExtensionId", extension.Id.ToString()), ("Name", "Extra floor"),
            ("SumWithoutTax", "500"), ("Tax", "75"), ("TotalWithTax", "575"), ("save-continue", "")));
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync(url + "List")).StatusCode);
        Assert.Equal(575m, Assert.Single(await RowsAsync(client, url + "ElevContractExtensionValueList")).GetProperty("totalWithTax").GetDecimal());
        Assert.Contains("Extra floor", await client.GetStringAsync(url + $"Edit/{id}"));
        // TotalWithTax is not posted on edit, so only the name and tax are checked.
        await PostFormAsync(client, url + "Edit", ("Id", id.ToString()), ("ContractExtensionId", extension.Id.ToString()), ("Name", "Extra floors"), ("Tax", "80"), ("save", ""));
        Assert.Equal(("Extra floors", 80m), (await host.RowsAsync<elev_contractextension_value>()).Select(v => (v.Name, v.Tax.Value)).Single());

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync(url + $"ElevContractExtensionValueInstallmentsCreatePopup?elevContractExtensionValueId={id}")).StatusCode);
        var created = await PostFormAsync(client, url + "ElevContractExtensionValueInstallmentsCreatePopup", ("ElevContractExtensionValueId", id.ToString()),
            ("Name", "On signing"), ("PaymentPercentage", "40"), ("Payment", "230"));
        Assert.Contains("window.opener", await created.Content.ReadAsStringAsync());
        var installment = Assert.Single(await host.RowsAsync<elev_contractextension_value_installments>());
        Assert.Contains("On signing", await client.GetStringAsync(url + $"ElevContractExtensionValueInstallmentsEditPopup?id={installment.Id}"));
        // The edit post leaves out the value id, yet the stored installment keeps it, as the next
        // assertion shows.
        await PostFormAsync(client, url + $"ElevContractExtensionValueInstallmentsEditPopup?id={installment.Id}", ("Id", installment.Id.ToString()), ("Name", "On signing"), ("Payment", "250"));
        Assert.Equal((250m, id), (await host.RowsAsync<elev_contractextension_value_installments>()).Select(i => (i.Payment.Value, i.ElevContractExtensionValueId)).Single());
        // The installments list is filtered by the value id and returns the edited payment.
        Assert.Equal(250m, Assert.Single(await RowsAsync(client, url + "ElevContractExtensionValueInstallmentss", ("ElevContractExtensionValueId", id.ToString()))).GetProperty("payment").GetDecimal());
        Assert.Contains("\"On signing\"", await client.GetStringAsync(url + $"GetElevContractExtensionValueInstallmentssByElevContractExtensionValueId?elevContractExtensionValueId={id}"));

        // Deleting an installment answers with a JSON null body.
        Assert.Equal("null", await (await PostFormAsync(client, url + $"ElevContractExtensionValueInstallmentsDelete/{installment.Id}")).Content.ReadAsStringAsync());
        Assert.Empty(await host.RowsAsync<elev_contractextension_value_installments>());
        // An installment inserted directly checks that deleting the value also removes the
        // installments still attached to it.
        await host.InsertAsync(new elev_contractextension_value_installments { ElevContractExtensionValueId = id, Name = "Left over" });
        await PostFormAsync(client, url + $"Delete/{id}");
        Assert.Empty(await host.RowsAsync<elev_contractextension_value>());
        Assert.Empty(await host.RowsAsync<elev_contractextension_value_installments>());
    }

    [Fact]
    public async Task AnInvalidPostShowsTheFormAgainAndAnUnknownIdGoesBackToTheList()
    {
        using var host = new HostFactory();
        var client = host.Client();

        // lots cannot bind to the tax amount, so the Create form is shown again with status 200.
        var invalid = await PostFormAsync(client, "/Admin/ElevContractExtensionValue/Create", ("Name", "Bad"), ("Tax", "lots"), ("save", ""));
        Assert.Equal(HttpStatusCode.OK, invalid.StatusCode);
        Assert.Contains("action=\"/Admin/ElevContractExtensionValue/Create\"", await invalid.Content.ReadAsStringAsync());
        // someday cannot bind to the extension date, with the same result for the extension form.
        var invalidExtension = await PostFormAsync(client, "/Admin/ElevContractExtension/Create", ("Title", "Bad"), ("ExtensionDateUtc", "someday"), ("save", ""));
        Assert.Contains("action=\"/Admin/ElevContractExtension/Create\"", await invalidExtension.Content.ReadAsStringAsync());
        Assert.Empty(await host.RowsAsync<elev_contractextension_value>());
        Assert.Empty(await host.RowsAsync<elev_contract_extension>());

        Assert.Equal("/Admin/ElevContractExtension/List", (await client.GetAsync("/Admin/ElevContractExtension/Edit/99")).Headers.Location!.OriginalString);
        Assert.Equal("/Admin/ElevContractExtensionValue/List", (await client.GetAsync("/Admin/ElevContractExtensionValue/Edit/99")).Headers.Location!.OriginalString);
        // The report designer answers 404 when the entity id names no row.
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("/Admin/Report/ReportDesigner?reportId=400&entityId=99")).StatusCode);
    }
}
