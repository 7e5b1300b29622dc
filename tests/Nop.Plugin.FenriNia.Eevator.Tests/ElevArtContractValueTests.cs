/*
 * Drives the contract value admin controller over HTTP against a fresh HostFactory per test. It
 * covers value forms, instalment popups and dropdown feeds, payment recording with its queued
 * mails, the payments list filters, and invalid posts and unknown ids. RowsAsync reads the JSON
 * rows of a grid action, while stored state is checked straight from the database with
 * host.RowsAsync. CustomerInRoleAsync seeds customers in roles so the payment test can predict who
 * gets mail.
 */
using System.Net;
using System.Text.Json;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Messages;
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevArtContractValueTests
{
    /// <summary>
    /// Every action in these tests is addressed relative to this admin route, with Create,
    /// Edit/{id}, List and the popup actions appended to it.
    /// </summary>
    private const string Url = "/Admin/ElevArtContractValue/";

    /// <summary>
    /// Posts a grid search to the given action and returns the rows of the JSON "data" array; the
    /// search pairs go as form fields with Length 15 appended as the page size.
    /// </summary>
    private static async Task<List<JsonElement>> RowsAsync(HttpClient client, string action, params (string, string)[] search)
    {
        var response = await PostFormAsync(client, Url + action, search.Append(("Length", "15")).ToArray());
        // Fails with the response body as the message, so a server error shows its page text in
        // the test output.
        Assert.True(response.IsSuccessStatusCode, await response.Content.ReadAsStringAsync());
        return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement.GetProperty("data").EnumerateArray().ToList();
    }

    /// <summary>
    /// Seeds an active customer whose email doubles as first name and maps it to the role with the
    /// given system name; Single means that role must exist exactly once in the seeded database.
    /// </summary>
    private static async Task<Customer> CustomerInRoleAsync(HostFactory host, string email, string roleSystemName)
    {
        var customer = await host.InsertAsync(new Customer { CustomerGuid = Guid.NewGuid(), Email = email, FirstName = email, Active = true, CreatedOnUtc = DateTime.UtcNow, LastActivityDateUtc = DateTime.UtcNow });
        var role = (await host.RowsAsync<CustomerRole>()).Single(r => r.SystemName == roleSystemName);
        await host.InsertAsync(new CustomerCustomerRoleMapping { CustomerId = customer.Id, CustomerRoleId = role.Id });
        return customer;
    }

    [Fact]
    public async Task ValuesAreCreatedListedEditedAndDeletedThroughTheForms()
    {
        using var host = new HostFactory();
        var client = host.Client();
        await host.InsertAsync(new elev_corporation { Name = "Lift Co" });

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync(Url + "Create")).StatusCode);
        // save-continue makes Create redirect to the new record's Edit page, whose id is parsed
        // from the Location header below.
        var created = await PostFormAsync(client, Url + "Create", ("Name", "Article 9"), ("SumWithoutTax", "1000"), ("Tax", "150"),
            ("TotalWithTax", "1150"), ("WrittenPrice", "one thousand one hundred fifty"), ("CorporateId", "1"), ("save-continue", ""));
        var id = int.Parse(System.Text.RegularExpressions.Regex.Match(created.Headers.Location!.OriginalString, @"Edit/(\d+)").Groups[1].Value);
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync(Url + "List")).StatusCode);
        var row = Assert.Single(await RowsAsync(client, "ElevArtContractValueList"));
        // Grid JSON uses camelCase property names, so TotalWithTax is read as totalWithTax.
        Assert.Equal(1150m, row.GetProperty("totalWithTax").GetDecimal());

        Assert.Contains("Article 9", await client.GetStringAsync(Url + $"Edit/{id}"));
        await PostFormAsync(client, Url + "Edit", ("Id", id.ToString()), ("Name", "Article 9b"), ("SumWithoutTax", "2000"), ("Tax", "300"),
            ("TotalWithTax", "2300"), ("CorporateId", "1"), ("save", ""));
        var value = Assert.Single(await host.RowsAsync<elev_art_contract_value>());
        // TotalWithTax and CorporateId are nullable on the entity, hence .Value in the tuple
        // compared against the posted 2300 and 1.
        Assert.Equal(("Article 9b", 2300m, 1), (value.Name, value.TotalWithTax.Value, value.CorporateId.Value));

        // Delete answers with a redirect to the list page and removes the row outright.
        Assert.Equal(Url + "List", (await PostFormAsync(client, Url + $"Delete/{id}")).Headers.Location!.OriginalString);
        Assert.Empty(await host.RowsAsync<elev_art_contract_value>());
    }

    [Fact]
    public async Task InstalmentsAreAddedEditedAndDeletedInPopupsAndFeedTheDropdowns()
    {
        using var host = new HostFactory();
        var client = host.Client();
        var value = await host.InsertAsync(new elev_art_contract_value { Name = "Article 9" });
        var stage = await host.InsertAsync(new elev_stage { Name = "Rails" });
        var stageType = await host.InsertAsync(new elev_stage_type { Name = "Mounting" });
        await host.InsertAsync(new elev_stage_detail { ElevStageId = stage.Id, StageNote = "Rails fixed", ElevStageTypeId = stageType.Id });

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync(Url + $"ElevArtContractValueDetailCreatePopup?elevArtContractValueId={value.Id}")).StatusCode);
        var created = await PostFormAsync(client, Url + "ElevArtContractValueDetailCreatePopup", ("ElevArtContractValueId", value.Id.ToString()),
            ("Name", "Down payment"), ("PaymentPercentage", "30"), ("Payment", "300"), ("ElevStageId", stage.Id.ToString()), ("DueDate", "2030-01-15"), ("PayOrder", "1"));
        // The create popup answers with a page that scripts window.opener instead of redirecting,
        // and exactly one instalment row is stored.
        Assert.Contains("window.opener", await created.Content.ReadAsStringAsync());
        var instalment = Assert.Single(await host.RowsAsync<elev_art_contract_value_detail>());

        // The detail grid is scoped by ElevArtContractValueId and reports the stage by its name,
        // Rails, rather than by ElevStageId.
        var row = Assert.Single(await RowsAsync(client, "ElevArtContractValueDetails", ("ElevArtContractValueId", value.Id.ToString())));
        Assert.Equal("Rails", row.GetProperty("elevStageName").GetString());
        Assert.Contains("Down payment", await client.GetStringAsync(Url + $"ElevArtContractValueDetailEditPopup?id={instalment.Id}"));
        // The edit popup gets the id both in the query string and as the Id field; afterwards only
        // Payment is checked, changed from 300 to 350.
        await PostFormAsync(client, Url + $"ElevArtContractValueDetailEditPopup?id={instalment.Id}", ("Id", instalment.Id.ToString()),
            ("ElevArtContractValueId", value.Id.ToString()), ("Name", "Down payment"), ("Payment", "350"), ("DueDate", "2030-02-01"));
        Assert.Equal(350m, (await host.RowsAsync<elev_art_contract_value_detail>()).Single().Payment);

        // Each dropdown feed is checked only for the quoted JSON string of the seeded name, not
        // for its shape or the extra select item that addSelectStateItem asks for.
        Assert.Contains("\"Down payment\"", await client.GetStringAsync(Url + $"GetElevArtContractValueDetailsByElevArtContractValueId?elevArtContractValueId={value.Id}&addSelectStateItem=true"));
        Assert.Contains("\"Rails\"", await client.GetStringAsync(Url + "GetAllElevStagesProjected"));
        Assert.Contains("\"Rails fixed\"", await client.GetStringAsync(Url + $"GetAllElevStageDetailsProjected?stageId={stage.Id}"));

        // The delete popup action replies with the JSON literal null rather than a redirect.
        Assert.Equal("null", await (await PostFormAsync(client, Url + $"ElevArtContractValueDetailDelete/{instalment.Id}")).Content.ReadAsStringAsync());
        Assert.Empty(await host.RowsAsync<elev_art_contract_value_detail>());
    }

    [Fact]
    public async Task TheFirstPaymentMailsTheCustomerAndTheGroupsLaterOnesTheCustomerOnly()
    {
        using var host = new HostFactory();
        var client = host.Client();
        // The buyer is in the install customers role and is the customer on this article's
        // contract; the three other customers stand for the owner, contracts and installations
        // groups.
        var customer = await CustomerInRoleAsync(host, "buyer@example.com", EevatorDefaults.InstallCustomersRoleName);
        await CustomerInRoleAsync(host, "owner@example.com", EevatorDefaults.OwnerRoleName);
        await CustomerInRoleAsync(host, "contracts@example.com", EevatorDefaults.ContractsRoleName);
        await CustomerInRoleAsync(host, "install@example.com", EevatorDefaults.InstallaionsRoleName);
        var value = await host.InsertAsync(new elev_art_contract_value { Name = "Article 9" });
        await host.InsertAsync(new elev_contract { ContractNum = "C-1", CustomerId = customer.Id, ElevArtContractValueId = value.Id });
        // Two instalments in PayOrder 1 and 2; paying the first and then the second shows the two
        // mail rules.
        var first = await host.InsertAsync(new elev_art_contract_value_detail { ElevArtContractValueId = value.Id, Name = "First", Payment = 300, PayOrder = 1 });
        var second = await host.InsertAsync(new elev_art_contract_value_detail { ElevArtContractValueId = value.Id, Name = "Second", Payment = 700, PayOrder = 2 });

        // Local helper that posts the instalment form marked PaidOff with a fixed pay-off date and
        // the given receipt number.
        Task<HttpResponseMessage> PayAsync(elev_art_contract_value_detail instalment, string receipt) => PostFormAsync(client, Url + "EditInstalment",
            ("Id", instalment.Id.ToString()), ("ElevArtContractValueId", value.Id.ToString()), ("Name", instalment.Name), ("Payment", instalment.Payment.ToString()),
            ("PaidOff", "true"), ("PayOffDate", "2030-03-01"), ("PaymentReceiptNumber", receipt));

        Assert.Contains("First", await client.GetStringAsync(Url + $"EditInstalment/{first.Id}"));
        await PayAsync(first, "R-1");
        var paid = (await host.RowsAsync<elev_art_contract_value_detail>()).Single(d => d.Id == first.Id);
        Assert.Equal((true, "R-1", new DateTime(2030, 3, 1)), (paid.PaidOff, paid.PaymentReceiptNumber, paid.PayOffDate));
        var mails = await host.RowsAsync<QueuedEmail>();
        // Order() sorts the addresses, so the queue order of the four mails does not matter; each
        // of them must name the instalment First in its body.
        Assert.Equal(new[] { "buyer@example.com", "contracts@example.com", "install@example.com", "owner@example.com" }, mails.Select(m => m.To).Order());
        Assert.All(mails, m => Assert.Contains("First", m.Body));

        await PayAsync(second, "R-2");
        await PayAsync(second, "R-2b");
        // Skip(4) drops the first payment's four mails, leaving exactly one mail, to the buyer,
        // from the two posts for the second instalment; repeating the payment with R-2b queues
        // nothing more.
        Assert.Equal(new[] { "buyer@example.com" }, (await host.RowsAsync<QueuedEmail>()).Skip(4).Select(m => m.To));
    }

    [Fact]
    public async Task ThePaymentPageRecordsTheInstalmentAndThePaymentsListFiltersByPaidAndCustomer()
    {
        using var host = new HostFactory();
        var client = host.Client();
        var customer = await CustomerInRoleAsync(host, "buyer@example.com", NopCustomerDefaults.RegisteredRoleName);
        var value = await host.InsertAsync(new elev_art_contract_value { Name = "Article 9" });
        var other = await host.InsertAsync(new elev_art_contract_value { Name = "Article 10" });
        await host.InsertAsync(new elev_contract { ContractNum = "C-1", CustomerId = customer.Id, ElevArtContractValueId = value.Id });
        // Second contract on another article with customer id 1, giving the customer filter a row
        // to leave out.
        await host.InsertAsync(new elev_contract { ContractNum = "C-2", CustomerId = 1, ElevArtContractValueId = other.Id });
        var instalment = await host.InsertAsync(new elev_art_contract_value_detail { ElevArtContractValueId = value.Id, Name = "Down payment", DueDate = new DateTime(2030, 1, 1) });
        await host.InsertAsync(new elev_art_contract_value_detail { ElevArtContractValueId = other.Id, Name = "Other", DueDate = new DateTime(2030, 2, 1) });

        Assert.Contains("Down payment", await client.GetStringAsync(Url + $"EditInstalmentNoPopup/{instalment.Id}"));
        // ReturnUrl goes in the query string; the redirect keeps it URL-encoded on the
        // EditInstalmentNoPopup page for the same instalment.
        var saved = await PostFormAsync(client, Url + "EditInstalmentNoPopup?ReturnUrl=/back", ("Id", instalment.Id.ToString()), ("ElevArtContractValueId", value.Id.ToString()),
            ("Name", "Down payment"), ("DueDate", "2030-01-01"), ("PaidOff", "true"), ("PaymentReceiptNumber", "R-9"));
        Assert.Equal($"{Url}EditInstalmentNoPopup/{instalment.Id}?ReturnUrl=%2Fback", saved.Headers.Location!.OriginalString);

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync(Url + "ListPayments")).StatusCode);
        // The unfiltered list returns both instalments, with Other ahead of Down payment.
        Assert.Equal(new[] { "Other", "Down payment" }, (await RowsAsync(client, "ListPayments")).Select(r => r.GetProperty("name").GetString()));
        // SearchPaidOrNotId 1 keeps only paid instalments, here the one just paid with receipt
        // R-9, and 2 keeps only unpaid ones.
        var paidRow = Assert.Single(await RowsAsync(client, "ListPayments", ("SearchPaidOrNotId", "1")));
        Assert.Equal("R-9", paidRow.GetProperty("paymentReceiptNumber").GetString());
        Assert.Equal("Other", Assert.Single(await RowsAsync(client, "ListPayments", ("SearchPaidOrNotId", "2"))).GetProperty("name").GetString());
        // SearchCustomerId keeps only the instalment of the article on that customer's contract.
        Assert.Equal("Down payment", Assert.Single(await RowsAsync(client, "ListPayments", ("SearchCustomerId", customer.Id.ToString()))).GetProperty("name").GetString());
    }

    [Fact]
    public async Task AnInvalidPostShowsTheFormAgainAndAnUnknownIdGoesBackToTheList()
    {
        using var host = new HostFactory();
        var client = host.Client();

        // SumWithoutTax cannot bind as a number, so the model is invalid: Create re-renders its
        // form with status 200 and stores nothing.
        var invalid = await PostFormAsync(client, Url + "Create", ("Name", "Bad"), ("SumWithoutTax", "many"), ("save", ""));
        Assert.Equal(HttpStatusCode.OK, invalid.StatusCode);
        Assert.Contains($"action=\"{Url}Create\"", await invalid.Content.ReadAsStringAsync());
        Assert.Empty(await host.RowsAsync<elev_art_contract_value>());

        // An unknown id on Edit or EditInstalment redirects to the list instead of returning an
        // error page.
        Assert.Equal(Url + "List", (await client.GetAsync(Url + "Edit/99")).Headers.Location!.OriginalString);
        Assert.Equal(Url + "List", (await client.GetAsync(Url + "EditInstalment/99")).Headers.Location!.OriginalString);
    }
}
