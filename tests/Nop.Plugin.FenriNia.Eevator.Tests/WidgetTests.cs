/*
 * Integration tests for the plugin's widgets on public and admin pages, each on its own host and
 * database file from HostFactory. Tests seed plugin rows and generic attributes straight into the
 * database, fetch or post pages over HTTP, and then check the rendered HTML or the rows and
 * attributes a save wrote. AttributeAsync writes one generic attribute and AttributeValue reads
 * one back. This way the home page widgets, which are driven by customer attributes, and the admin
 * widgets, which store their fields as attributes, are set up and checked the same way.
 */
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Common;
using Nop.Core.Domain.Customers;
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class WidgetTests
{
    /// <summary>
    /// KeyGroup is the entity type name, as nameof(Customer) in the callers, and EntityId is that
    /// entity's id. The row is inserted directly into the database file.
    /// </summary>
    private static Task<GenericAttribute> AttributeAsync(HostFactory host, string keyGroup, int entityId, string key, string value) =>
        host.InsertAsync(new GenericAttribute { KeyGroup = keyGroup, EntityId = entityId, Key = key, Value = value });

    /// <summary>
    /// SingleOrDefault returns null when no attribute matches and throws if a save wrote the same
    /// key twice, so a duplicate write also fails the test.
    /// </summary>
    private static string AttributeValue(IEnumerable<GenericAttribute> attributes, string keyGroup, int entityId, string key) =>
        attributes.SingleOrDefault(a => a.KeyGroup == keyGroup && a.EntityId == entityId && a.Key == key)?.Value;

    [Fact]
    public async Task TheHomePageShowsTheSupportLinkOnlyWhenTheSettingIsOn()
    {
        using var host = new HostFactory();
        var client = host.Client();
        // Customer 1 is the administrator the client acts as, and posting IsUser marks that
        // customer. While the setting is still off, the home page has no support link.
        await PostFormAsync(client, "/Admin/Customer/Edit/1", ("IsUser", "1"));
        Assert.DoesNotContain("support-requests-link", await client.GetStringAsync("/"));

        // Turning the setting on brings the link. PublicViewProductsRequestsSupport is saved as 5
        // here for the last step of this test.
        await PostFormAsync(client, "/Admin/Eevator/Configure", ("ShowCreateSupportRequestLink", "true"), ("PublicViewProductsRequestsSupport", "5"), ("save", ""));
        Assert.Contains("support-requests-link", await client.GetStringAsync("/"));

        // the link leads to the support requests page, whose grid lists the requests
        await host.InsertAsync(new support_request { CustomerId = 1, StoreId = 1, MessageText = "Lift stuck", Rating = 4, CreatedOnUtc = DateTime.UtcNow });
        Assert.Contains("supportrequests-grid", await client.GetStringAsync("/SupportRequests"));
        // The grid's rows come from a form post with the paging fields Start and Length. The
        // answer is JSON with camel-cased property names.
        var rows = await (await PostFormAsync(client, "/SupportRequests", ("Start", "0"), ("Length", "15"))).Content.ReadAsStringAsync();
        Assert.Contains("\"messageText\":\"Lift stuck\"", rows);
        // Each row shows the customer's name and email joined by " / ".
        Assert.Contains("John Smith / admin@yourstore.com", rows);

        // The customer attribute gets the same value, 5, as the PublicViewProductsRequestsSupport
        // setting, and the home page then carries the support error element.
        await AttributeAsync(host, nameof(Customer), 1, ElevConstants.CurrentCustomerViewsProductsEtc, "5");
        Assert.Contains("support-requests-error", await client.GetStringAsync("/"));
    }

    [Fact]
    public async Task TheHomePageOffersTheContractToSignAndTheInstalmentToPay()
    {
        using var host = new HostFactory();
        var client = host.Client();
        var value = await host.InsertAsync(new elev_art_contract_value { Name = "Price" });
        var contract = await host.InsertAsync(new elev_contract { ContractNum = "C-7", CustomerId = 1, ElevArtContractValueId = value.Id, ThePaymentIsDoneByTransferAccount = true });
        await host.InsertAsync(new elev_art_contract_value_detail { ElevArtContractValueId = value.Id, Payment = 100, FirstInstalment = 100, DueDate = DateTime.UtcNow });
        // Status 3, approved design changes 3 and pending plan 1, with the contract id in the
        // buyer-sign attribute, put the customer at the step where the widget links to the
        // contract to sign.
        await AttributeAsync(host, nameof(Customer), 1, ElevConstants.StatusId, "3");
        await AttributeAsync(host, nameof(Customer), 1, ElevConstants.ApprovedDesignChangesId, "3");
        await AttributeAsync(host, nameof(Customer), 1, ElevConstants.PendingPlanId, "1");
        await AttributeAsync(host, nameof(Customer), 1, ElevConstants.ApprovedDesignChangesBuyerSignContractInstalmentAttribute, contract.Id.ToString());

        // HtmlDecode turns encoded characters back into text so that the non-Latin wording below
        // can be matched.
        var page = System.Net.WebUtility.HtmlDecode(await client.GetStringAsync("/"));
        Assert.Contains($"/Admin/ElevContract/EditForCustomer/{contract.Id}", page);
        // The contract has ThePaymentIsDoneByTransferAccount set, and the page must carry this
        // fixed text for it.
        Assert.Contains("تحويل حساب", page);
    }

    [Fact]
    public async Task TheHomePageSavesTheMaintenanceContractsAffirmationInThePendingPlanStep()
    {
        using var host = new HostFactory();
        var client = host.Client();
        var value = await host.InsertAsync(new elev_art_contract_value { Name = "Price" });
        var contract = await host.InsertAsync(new elev_contract { ContractNum = "C-8", CustomerId = 1, ElevArtContractValueId = value.Id });
        await host.InsertAsync(new elev_art_contract_value_detail { ElevArtContractValueId = value.Id, Payment = 100, FirstInstalment = 100, DueDate = DateTime.UtcNow });
        var maintenanceValue = await host.InsertAsync(new elev_maintenance_contract_value { Name = "Yearly fee" });
        var maintenance = await host.InsertAsync(new elev_maintenance_contract { MaintenanceContractNum = "M-8", CustomerId = 1, ElevMaintenanceContractValueId = maintenanceValue.Id });
        await host.InsertAsync(new elev_maintenance_contract_value_detail { ElevMaintenanceContractValueId = maintenanceValue.Id, Payment = 80, DueDate = DateTime.UtcNow });
        await host.InsertAsync(new elev_maintenance_card_visits { fridays = 1 }); // the first visit, so its id is the maintenance contract's
        await host.InsertAsync(new elev_quote { QuoteId = "Q-8", CustomerId = 1, ApprovedByOwner = true, CreatedOnUtc = DateTime.UtcNow });
        await host.InsertAsync(new elev_receipt_report { Title = "Handover", CustomerId = 1, invoice = true });
        await AttributeAsync(host, nameof(Customer), 1, ElevConstants.StatusId, "1");
        await AttributeAsync(host, nameof(Customer), 1, ElevConstants.PendingPlanId, "1");
        await AttributeAsync(host, nameof(Customer), 1, ElevConstants.PendingPlanInstalmentAttribute, contract.Id.ToString());
        await AttributeAsync(host, nameof(Customer), 1, ElevConstants.PendingPlanContractInstalmentAttribute, maintenance.Id.ToString());
        // The affirmative attribute is true. Loading the home page alone is expected to write it
        // to the maintenance contract.
        await AttributeAsync(host, nameof(Customer), 1, ElevConstants.AffirmativeAttribute, "true");

        Assert.Contains($"/Admin/ElevMaintenanceContract/EditForCustomer/{maintenance.Id}", await client.GetStringAsync("/"));
        // A plain GET changes data here: the widget sets affirmative_quote on the only maintenance
        // contract and stamps its date.
        var saved = Assert.Single(await host.RowsAsync<elev_maintenance_contract>());
        Assert.True(saved.affirmative_quote);
        Assert.NotNull(saved.affirmative_quote_date);
    }

    [Fact]
    public async Task TheAdminWidgetsShowAndSaveTheirFieldsWithTheirHostPages()
    {
        using var host = new HostFactory();
        var client = host.Client();
        var address = await host.InsertAsync(new Address { City = "Amman", CreatedOnUtc = DateTime.UtcNow });
        var product = await host.InsertAsync(new Product { Name = "Door motor", CreatedOnUtc = DateTime.UtcNow, UpdatedOnUtc = DateTime.UtcNow });
        var stageType = await host.InsertAsync(new elev_stage_type { Name = "Rails" });
        // The built-in Registered role is the one whose edit page gets the priority checkbox.
        var role = (await host.RowsAsync<CustomerRole>()).First(r => r.SystemName == "Registered");
        await host.InsertAsync(new Customer { Email = "clerk@example.com", CreatedOnUtc = DateTime.UtcNow });
        await host.InsertAsync(new CustomerRole { Name = "Employees", SystemName = "Employees", Active = true });
        // The manager comes from the ElevQuoteTests helper in the Employees role added above. Its
        // id is posted as EmployeeManagerId and later expected as the selected option.
        var manager = await ElevQuoteTests.MemberAsync(host, "manager@example.com", "Employees");

        Assert.Contains("name=\"Lat\"", await client.GetStringAsync($"/Admin/Address/Edit/{address.Id}"));
        // Lat and Lon are posted with the address page's own form. Only the latitude is read back
        // afterwards.
        await PostFormAsync(client, $"/Admin/Address/Edit/{address.Id}", ("Lat", "31.95"), ("Lon", "35.91"), ("HomeEnterancePich", ""));
        await PostFormAsync(client, $"/Admin/Product/Edit/{product.Id}", ("ProductInstallPrice", "250"), ("SelectedStageIds", stageType.Id.ToString()));
        // A checkbox posts its hidden false value after the true one. The stored attribute must be
        // True, so the first value has to win; IsEmployee below works the same way and is stored
        // as 1.
        await PostFormAsync(client, $"/Admin/CustomerRole/Edit/{role.Id}", ("SupportRequestHightPriority", "true"), ("SupportRequestHightPriority", "false"));
        await PostFormAsync(client, "/Admin/Customer/Edit/1", ("CustomerID", "77"), ("IsEmployee", "true"), ("IsEmployee", "false"), ("IsUser", "1"), ("EmployeeManagerId", manager.Id.ToString()));

        var attributes = await host.RowsAsync<GenericAttribute>();
        Assert.Equal("31.95", AttributeValue(attributes, nameof(Address), address.Id, EevatorDefaults.AddressLatitudeAttribute));
        Assert.Equal("250", AttributeValue(attributes, nameof(Product), product.Id, EevatorDefaults.ProductInstallPriceAttribute));
        Assert.Equal("True", AttributeValue(attributes, nameof(CustomerRole), role.Id, EevatorDefaults.HightPriorityAttribute));
        Assert.Equal("1", AttributeValue(attributes, nameof(Customer), 1, EevatorDefaults.CustomerIsEmployeeAttribute));
        // Choosing a stage type on the product page writes one link row between the product and
        // that stage type.
        Assert.Single(await host.RowsAsync<elev_product_stage_type>(), l => l.ProductId == product.Id && l.ElevStageTypeId == stageType.Id);

        // Reloading each host page shows that the widgets render the saved values: the install
        // price, the checked priority box, the customer id 77 and the selected manager.
        Assert.Contains("value=\"250\"", await client.GetStringAsync($"/Admin/Product/Edit/{product.Id}"));
        Assert.Contains("checked", await client.GetStringAsync($"/Admin/CustomerRole/Edit/{role.Id}"));
        var customerPage = await client.GetStringAsync("/Admin/Customer/Edit/1");
        Assert.Contains("value=\"77\"", customerPage);
        Assert.Contains($"<option selected=\"selected\" value=\"{manager.Id}\">", customerPage);
    }
}
