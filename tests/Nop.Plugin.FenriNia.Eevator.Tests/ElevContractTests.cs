/*
 * Tests the contract admin pages and the work they start: creating, listing, editing, printing and
 * deleting a contract. It checks what each status set from the customer's page does to the linked
 * quote and to the queued mails, and it resends a contract as a new one under automatic numbering.
 * It also checks that posts which do not bind are refused. The member, mail-reading and template
 * helpers come from the quote tests, and Fields builds the contract form that every post shares.
 */
using System.Net;
using System.Text.Json;
using Nop.Core.Domain.Messages;
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.ElevQuoteTests;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevContractTests
{
    /// <summary>
    /// Builds the form pairs with a title derived from the number, as Contract followed by it, and
    /// sends the status as the enum's integer under statusId; Id 0 marks a new contract and QuoteId
    /// 0 one without a quote.
    /// </summary>
    private static (string, string)[] Fields(int id, string number, int customerId, int quoteId, ElevContractStatus status) =>
        new[] { ("Id", id.ToString()), ("ContractNum", number), ("Title", "Contract " + number), ("CustomerId", customerId.ToString()),
            ("QuoteId", quoteId.ToString()), ("statusId", ((int)status).ToString()) };

    [Fact]
    public async Task ContractsAreCreatedListedEditedAndDeletedThroughTheForms()
    {
        using var host = new HostFactory();
        var client = host.Client();

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevContract/List")).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Admin/ElevContract/Create")).StatusCode);
        var created = await PostFormAsync(client, "/Admin/ElevContract/Create", Fields(0, "C-1", 1, 0, ElevContractStatus.Pending).Append(("save-continue", "")).ToArray());
        var id = IdFromLocation(created);
        // a contract made without a quote gets its own
        var contract = (await host.RowsAsync<elev_contract>()).Single();
        Assert.Equal(contract.QuoteId, (await host.RowsAsync<elev_quote>()).Single().Id);

        var list = JsonDocument.Parse(await (await PostFormAsync(client, "/Admin/ElevContract/List", ("Length", "15"))).Content.ReadAsStringAsync()).RootElement;
        // numberContractEl is the list's name for the contract number.
        Assert.Equal("C-1", list.GetProperty("data").EnumerateArray().Single().GetProperty("numberContractEl").GetString());

        Assert.Contains("Contract C-1", await client.GetStringAsync($"/Admin/ElevContract/Edit/{id}"));
        await PostFormAsync(client, "/Admin/ElevContract/Edit", Fields(id, "C-1b", 1, contract.QuoteId, ElevContractStatus.Pending).Append(("save", "")).ToArray());
        Assert.Equal("C-1b", (await host.RowsAsync<elev_contract>()).Single().ContractNum);
        // The print page renders the edited title.
        Assert.Contains("Contract C-1b", await client.GetStringAsync($"/Admin/ElevContract/PrintContract/{id}"));

        Assert.Equal("/Admin/ElevContract/List", (await PostFormAsync(client, $"/Admin/ElevContract/Delete/{id}")).Headers.Location!.OriginalString);
        // Delete keeps the row and sets its Deleted flag, and it moves the linked quote to the
        // archived status.
        Assert.True((await host.RowsAsync<elev_contract>()).Single().Deleted);
        Assert.Equal(EevatorDefaults.StatusArchived, (await host.RowsAsync<elev_quote>()).Single().Status);
    }

    [Fact]
    public async Task TheCustomersSignatureMovesTheQuoteOnAndIsMailedToTheGroupsAndACompletedContractIsBilled()
    {
        using var host = new HostFactory();
        var client = host.Client();
        // Three members, each in one role group, receive the mails checked below.
        await MemberAsync(host, "owner@lift.test", EevatorDefaults.OwnerRoleName);
        await MemberAsync(host, "contracts@lift.test", EevatorDefaults.ContractsRoleName);
        await MemberAsync(host, "install@lift.test", EevatorDefaults.InstallaionsRoleName);
        // Adds the contract number token to the mail templates, so each queued body shows the
        // number, checked as [C-3] below.
        await ElevQuoteTests.AppendToTemplatesAsync(host, "[%elev.Contract.agree_no%]");
        var quote = await host.InsertAsync(new elev_quote { QuoteId = "Q-3", CustomerId = 1, Status = EevatorDefaults.StatusBackFromCustomer });
        var id = IdFromLocation(await PostFormAsync(client, "/Admin/ElevContract/Create", Fields(0, "C-3", 1, quote.Id, ElevContractStatus.Pending).Append(("save-continue", "")).ToArray()));
        // The count of mails queued by creation, used below to measure what signing adds.
        var mailsAtCreate = (await host.RowsAsync<QueuedEmail>()).Count;

        Assert.Contains("Contract C-3", await client.GetStringAsync($"/Admin/ElevContract/EditForCustomer/{id}"));
        // The Signed status with ApprovedByCustomer true, posted from the customer's page,
        // redirects to the list and moves the quote from back-from-customer to contracted.
        var signed = await PostFormAsync(client, "/Admin/ElevContract/EditForCustomer", Fields(id, "C-3", 1, quote.Id, ElevContractStatus.Signed).Append(("ApprovedByCustomer", "true")).ToArray());
        Assert.Equal("/Admin/ElevContract/List", signed.Headers.Location!.OriginalString);
        Assert.Equal((EevatorDefaults.StatusContracted, true), (await host.RowsAsync<elev_quote>()).Select(q => (q.Status, q.ApprovedByCustomer)).Single());
        Assert.Equal(new[] { "notify ownergroup that customer sign contract template", "notify ownergroup that customer sign contract template" }, await MailsToAsync(host, "owner@lift.test"));
        Assert.Equal(new[] { "notify contractgroup that customer signcontract template", "notify contractgroup that customer signcontract template" }, await MailsToAsync(host, "contracts@lift.test"));
        // Signing queues as many mails as creation did, so the total doubles.
        Assert.Equal(mailsAtCreate * 2, (await host.RowsAsync<QueuedEmail>()).Count);

        // The Completed status queues a payment mail for the install group.
        await PostFormAsync(client, "/Admin/ElevContract/EditForCustomer", Fields(id, "C-3", 1, quote.Id, ElevContractStatus.Completed));
        Assert.Equal("notify installgroup that customer pay instalment template", (await MailsToAsync(host, "install@lift.test")).Last());
        Assert.All(await host.RowsAsync<QueuedEmail>(), m => Assert.Contains("[C-3]", m.Body));

        // The Cancelled status closes the linked quote.
        await PostFormAsync(client, "/Admin/ElevContract/EditForCustomer", Fields(id, "C-3", 1, quote.Id, ElevContractStatus.Cancelled));
        Assert.Equal(EevatorDefaults.StatusClosed, (await host.RowsAsync<elev_quote>()).Single().Status);
    }

    [Fact]
    public async Task AResentContractIsANewContractMailedForApprovalAndContractsAreNumberedAsTheSettingsSay()
    {
        using var host = new HostFactory();
        var client = host.Client();
        // With automatic numbering on and a start number set, the first contract takes that start
        // number as given.
        await SetSettingAsync(host, "EevatorSettings.InstallContractAutomaticNumbering", "True");
        await SetSettingAsync(host, "EevatorSettings.InstallContractStartNumber", "IC-0007");
        var buyer = await MemberAsync(host, "buyer@lift.test", EevatorDefaults.InstallCustomersRoleName);
        var id = IdFromLocation(await PostFormAsync(client, "/Admin/ElevContract/Create", Fields(0, "", buyer.Id, 0, ElevContractStatus.Pending).Append(("save-continue", "")).ToArray()));

        // extraId names the contract being resent; the result is a new row that points back at it,
        // not an update of the old row.
        var resent = await PostFormAsync(client, "/Admin/ElevContract/Create", Fields(0, "", buyer.Id, 0, ElevContractStatus.Pending).Append(("extraId", id.ToString())).Append(("save", "")).ToArray());

        Assert.Equal("/Admin/ElevContract/List", resent.Headers.Location!.OriginalString);
        // The second number is the start number plus one: IC-0007, then IC-0008.
        Assert.Equal(new[] { ("IC-0007", (int?)null), ("IC-0008", id) }, (await host.RowsAsync<elev_contract>()).Select(c => (c.ContractNum, c.extraId)));
        // The approval request goes to the admin account, and the notice of the owner's signature
        // goes to the buyer.
        Assert.Equal(new[] { "customer recieve contract for approve message template" }, await MailsToAsync(host, "admin@yourstore.com"));
        Assert.Equal(new[] { "notify customer that owner signcontract message template" }, await MailsToAsync(host, "buyer@lift.test"));

        // Without a start number the day's numbers are used, passing over suffixes already taken.
        await SetSettingAsync(host, "EevatorSettings.InstallContractStartNumber", "");
        // The expected prefix is taken from today's date in the SE Asia Standard Time zone, which
        // is the day the numbering uses.
        var day = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, TimeZoneInfo.FindSystemTimeZoneById("SE Asia Standard Time"));
        foreach (var suffix in new[] { "001", "003" })
            await host.InsertAsync(new elev_contract { ContractNum = $"{day:yyyyMMdd}/{day.Year}-{suffix}", CreatedOnUtc = DateTime.UtcNow.AddMonths(-2) });
        await PostFormAsync(client, "/Admin/ElevContract/Create", Fields(0, "", buyer.Id, 0, ElevContractStatus.Pending).Append(("save", "")).ToArray());
        // With 001 and 003 taken, the new suffix is 004, one above the highest, and not the free
        // 002.
        Assert.Equal($"{day:yyyyMMdd}/{day.Year}-004", (await host.RowsAsync<elev_contract>()).Last().ContractNum);
    }

    [Fact]
    public async Task AContractPostThatDoesNotBindShowsTheFormAgainAndAnUnknownIdGoesBackToTheList()
    {
        using var host = new HostFactory();
        var client = host.Client();

        // not-a-number cannot bind to CustomerId, so the Create form returns with status 200 and
        // no contract is stored.
        var invalid = await PostFormAsync(client, "/Admin/ElevContract/Create", ("Title", "Bad"), ("CustomerId", "not-a-number"), ("save", ""));
        Assert.Equal(HttpStatusCode.OK, invalid.StatusCode);
        Assert.Contains("action=\"/Admin/ElevContract/Create\"", await invalid.Content.ReadAsStringAsync());
        Assert.Empty(await host.RowsAsync<elev_contract>());
        Assert.Equal("/Admin/ElevContract/List", (await client.GetAsync("/Admin/ElevContract/Edit/99")).Headers.Location!.OriginalString);
    }
}
