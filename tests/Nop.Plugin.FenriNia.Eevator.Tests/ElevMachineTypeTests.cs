/*
 * Tests the machine type lookup, whose rows can point at a catalog product, and the product picker
 * popup it uses. The first test creates two types so the list search and the final delete can be
 * told apart, edits one to clear its product, and checks the localized description. The second
 * checks that the picker draws on the cabin screen's product grid and answers with the chosen ids
 * as JSON.
 */
using System.Text.Json;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;
using static Nop.Plugin.FenriNia.Eevator.Tests.LookupForms;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

public class ElevMachineTypeTests
{
    [Fact]
    public async Task MachineTypesAreCreatedWithTheirProductListedEditedAndDeleted()
    {
        using var host = new HostFactory();
        var client = host.Client();
        var motor = await host.InsertAsync(new Product { Name = "Gearless motor", Sku = "GM-1" });

        await AssertPageAsync(client, "/Admin/ElevMachineType/List", "elevmachinetype-grid");
        await AssertPageAsync(client, "/Admin/ElevMachineType/Create", "ProductLookupAddPopup");
        var id = IdFromLocation(await PostFormAsync(client, "/Admin/ElevMachineType/Create", ("Name", "Traction"), ("Description", "Ropes"),
            ("ProductId", motor.Id.ToString()), ("Locales[0].LanguageId", "1"), ("Locales[0].Description", "Ropes EN"), ("save-continue", "")));
        await PostFormAsync(client, "/Admin/ElevMachineType/Create", ("Name", "Hydraulic"), ("save", ""));
        // SearchTitle Tract matches part of Traction only, leaving Hydraulic out; the row shows
        // the linked product's name instead of its id.
        var row = (await ListAsync(client, "ElevMachineType", ("SearchTitle", "Tract"))).GetProperty("data").EnumerateArray().Single();
        Assert.Equal(("Traction", "Gearless motor"), (row.GetProperty("name").GetString(), row.GetProperty("productName").GetString()));
        Assert.Equal("Ropes EN", await LocalizedAsync(host, nameof(elev_machine_type), id, "Description"));

        await AssertPageAsync(client, $"/Admin/ElevMachineType/Edit/{id}", "Ropes EN");
        // A ProductId of 0 is stored as 0, which unlinks the motor from the type.
        await PostFormAsync(client, "/Admin/ElevMachineType/Edit", ("Id", id.ToString()), ("Name", "Gearless"), ("Description", "Ropes"), ("ProductId", "0"), ("save", ""));
        var type = (await host.RowsAsync<elev_machine_type>()).Single(t => t.Id == id);
        Assert.Equal(("Gearless", 0), (type.Name, type.ProductId));

        await PostFormAsync(client, $"/Admin/ElevMachineType/Delete/{id}");
        // Deleting Traction leaves Hydraulic as the only name.
        Assert.Equal(new[] { "Hydraulic" }, await NamesAsync(client, "ElevMachineType"));
    }

    [Fact]
    public async Task TheProductPopupListsProductsAndAnswersWithTheChosenOnesThatExist()
    {
        using var host = new HostFactory();
        var client = host.Client();
        var motor = await host.InsertAsync(new Product { Name = "Gearless motor", Sku = "GM-1" });

        // The picker page embeds the ElevGenCabin product grid URL, which is then queried
        // directly.
        await AssertPageAsync(client, "/Admin/ElevMachineType/ProductLookupAddPopup", "/Admin/ElevGenCabin/ProductAddPopupList");
        // The lower-case search gearless still finds Gearless motor, and the answer carries its
        // SKU.
        var found = await PostFormAsync(client, "/Admin/ElevGenCabin/ProductAddPopupList", ("SearchProductName", "gearless"), ("Length", "15"));
        Assert.Contains("GM-1", await found.Content.ReadAsStringAsync());
        // Id 999 has no product and is dropped, so the JSON lists only the motor.
        var picked = await PostFormAsync(client, "/Admin/ElevMachineType/ProductLookupAddPopup",
            ("SelectedProductIds", motor.Id.ToString()), ("SelectedProductIds", "999"), ("save", ""));
        var json = JsonDocument.Parse(await picked.Content.ReadAsStringAsync()).RootElement;
        Assert.Equal(new[] { motor.Id }, json.GetProperty("selectedProductIds").EnumerateArray().Select(e => e.GetInt32()));
    }
}
