/*
 * End-to-end tests that drive the plugin's admin installation screens over HTTP, each against its
 * own host: stages with their detail steps, stop and resume records on a step, materials
 * requisitions, material requests and additional work orders. Each test seeds lookup rows straight
 * into the database with InsertAsync, posts forms through the client, then checks both the stored
 * rows and the JSON that the grid endpoints answer with. RowsJsonAsync reads a grid's rows, and
 * AssertPagesRenderAsync checks that a set of GET pages answer 200. Most tests create a record,
 * take its id from the create response, then edit and delete it in that order, so later steps
 * depend on ids taken earlier.
 */
using System.Net;
using System.Text.Json;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Eevator.Domain;
using static Nop.Plugin.FenriNia.Eevator.Tests.HostFactory;

namespace Nop.Plugin.FenriNia.Eevator.Tests;

/// <summary>Installation stages, stage stops and resumes, materials requisitions, material requests and additional work.</summary>
public class ElevInstallationTests
{
    /// <summary>
    /// Posts the given search fields to a grid endpoint with a Length of 15 appended, fails the
    /// test on any non-success status, and returns the elements of the data array in the JSON
    /// answer. Tests index into this list, so its order is whatever order the endpoint answers in.
    /// </summary>
    private static async Task<List<JsonElement>> RowsJsonAsync(HttpClient client, string url, params (string, string)[] search)
    {
        var response = await PostFormAsync(client, url, search.Append(("Length", "15")).ToArray());
        response.EnsureSuccessStatusCode();
        // GetProperty throws when the answer has no data member, so an endpoint that answers with
        // something other than a grid object fails here rather than at a later assertion.
        return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement.GetProperty("data").EnumerateArray().ToList();
    }

    /// <summary>
    /// Sends a GET for each URL in turn and stops at the first one that does not answer 200.
    /// </summary>
    private static async Task AssertPagesRenderAsync(HttpClient client, params string[] urls)
    {
        foreach (var url in urls)
            Assert.Equal(HttpStatusCode.OK, (await client.GetAsync(url)).StatusCode);
    }

    [Fact]
    public async Task StagesAndTheirDetailStepsAreKeptThroughTheFormsAndPopups()
    {
        // A fresh host per test means the Single checks below see only rows that this test made.
        using var host = new HostFactory();
        var client = host.Client();
        // The stage type id 1 posted below must be this row, which is why the details grid later
        // reads the name back as Rails.
        await host.InsertAsync(new elev_stage_type { Name = "Rails" });

        // With save-continue, the response location carries the new record's id, and
        // IdFromLocation reads it from there.
        var created = await PostFormAsync(client, "/Admin/ElevStage/Create", ("Name", "Tower A"), ("IsWorking", "true"), ("save-continue", ""));
        var stageId = IdFromLocation(created);
        // The create-detail popup gets the stage id from the query string and must render before
        // any detail exists.
        await AssertPagesRenderAsync(client, "/Admin/ElevStage/List", "/Admin/ElevStage/Create", $"/Admin/ElevStage/Edit/{stageId}",
            $"/Admin/ElevStage/ElevStageDetailCreatePopup?elevStageId={stageId}");
        Assert.Equal("Tower A", (await RowsJsonAsync(client, "/Admin/ElevStage/ElevStageList")).Single().GetProperty("name").GetString());

        // A successful popup save answers with script that closes its window, so that text is the
        // success signal; the saved detail is then read straight from the table.
        var popup = await PostFormAsync(client, "/Admin/ElevStage/ElevStageDetailCreatePopup", ("ElevStageId", stageId.ToString()), ("ElevStageTypeId", "1"), ("StageNote", "first"));
        Assert.Contains("window.close()", await popup.Content.ReadAsStringAsync());
        var detail = (await host.RowsAsync<elev_stage_detail>()).Single();
        Assert.Equal(stageId, detail.ElevStageId);
        // The details grid turns ElevStageTypeId into the type's name, Rails, rather than
        // returning the raw id.
        Assert.Equal("Rails", (await RowsJsonAsync(client, "/Admin/ElevStage/ElevStageDetails", ("ElevStageId", stageId.ToString()))).Single().GetProperty("elevStageTypeName").GetString());

        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync($"/Admin/ElevStage/ElevStageDetailEditPopup/{detail.Id}")).StatusCode);
        // The edit post resends ElevStageId and ElevStageTypeId along with the changed note; only
        // the note differs from the stored row.
        await PostFormAsync(client, "/Admin/ElevStage/ElevStageDetailEditPopup", ("Id", detail.Id.ToString()), ("ElevStageId", stageId.ToString()), ("ElevStageTypeId", "1"), ("StageNote", "changed"));
        Assert.Equal("changed", (await host.RowsAsync<elev_stage_detail>()).Single().StageNote);
        // Deleting the detail leaves the parent stage in place; the stage itself is edited and
        // deleted below.
        await PostFormAsync(client, $"/Admin/ElevStage/ElevStageDetailDelete/{detail.Id}");
        Assert.Empty(await host.RowsAsync<elev_stage_detail>());

        await PostFormAsync(client, "/Admin/ElevStage/Edit", ("Id", stageId.ToString()), ("Name", "Tower B"), ("save", ""));
        Assert.Equal("Tower B", (await host.RowsAsync<elev_stage>()).Single().Name);
        await PostFormAsync(client, $"/Admin/ElevStage/Delete/{stageId}");
        Assert.Empty(await host.RowsAsync<elev_stage>());
    }

    [Fact]
    public async Task StoppingAndResumingAStageStepMarksTheStepAndListsTheRecords()
    {
        using var host = new HostFactory();
        var client = host.Client();
        await host.InsertAsync(new elev_stage_type { Name = "Doors" });
        // The step points at stage id 1, and no stage row is inserted, so stops and resumes only
        // need the step row. The step starts out working.
        var step = await host.InsertAsync(new elev_stage_detail { ElevStageId = 1, ElevStageTypeId = 1, IsWorking = true });
        // The reason ids of 1 posted below are these two rows, the first of each kind.
        await host.InsertAsync(new elev_stop_reason { Name = "No power" });
        await host.InsertAsync(new elev_resume_reason { Name = "Power back" });

        await AssertPagesRenderAsync(client, "/Admin/ElevStageStop/List", "/Admin/ElevStageStop/Create", "/Admin/ElevStageResume/List", "/Admin/ElevStageResume/Create");
        // Creating a stop also changes the step: it is marked not working and its end date is set
        // to the stop date, as the next checks show.
        var stop = await PostFormAsync(client, "/Admin/ElevStageStop/Create", ("StageId", step.Id.ToString()), ("StopReasonId", "1"), ("StopDateUtc", "2024-03-05"), ("save-continue", ""));
        var stopId = IdFromLocation(stop);
        var stopped = (await host.RowsAsync<elev_stage_detail>()).Single();
        Assert.False(stopped.IsWorking);
        Assert.Equal(new DateTime(2024, 3, 5), stopped.StageEndDateUtc);
        // The stop grid shows names, not ids: stageName comes from the step's stage type, Doors,
        // and stopReasonName from the reason.
        var stopRow = (await RowsJsonAsync(client, "/Admin/ElevStageStop/List")).Single();
        Assert.Equal(("Doors", "No power"), (stopRow.GetProperty("stageName").GetString(), stopRow.GetProperty("stopReasonName").GetString()));
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync($"/Admin/ElevStageStop/Edit/{stopId}")).StatusCode);
        // Moving the stop a day later is checked on the stop row only; the step's end date is not
        // checked again.
        await PostFormAsync(client, "/Admin/ElevStageStop/Edit", ("Id", stopId.ToString()), ("StageId", step.Id.ToString()), ("StopReasonId", "1"), ("StopDateUtc", "2024-03-06"), ("save", ""));
        Assert.Equal(new DateTime(2024, 3, 6), (await host.RowsAsync<elev_stage_stop>()).Single().StopDateUtc);
        await PostFormAsync(client, $"/Admin/ElevStageStop/Delete/{stopId}");
        Assert.Empty(await host.RowsAsync<elev_stage_stop>());

        // Creating a resume marks the step working again, the reverse of what the stop did.
        var resume = await PostFormAsync(client, "/Admin/ElevStageResume/Create", ("StageId", step.Id.ToString()), ("ResumeReasonId", "1"), ("ResumeDateUtc", "2024-03-09"), ("save-continue", ""));
        var resumeId = IdFromLocation(resume);
        Assert.True((await host.RowsAsync<elev_stage_detail>()).Single().IsWorking);
        Assert.Equal("Power back", (await RowsJsonAsync(client, "/Admin/ElevStageResume/List")).Single().GetProperty("resumeReasonName").GetString());
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync($"/Admin/ElevStageResume/Edit/{resumeId}")).StatusCode);
        // The resume is only rendered on its edit page, never posted as an edit, before it is
        // deleted.
        await PostFormAsync(client, $"/Admin/ElevStageResume/Delete/{resumeId}");
        Assert.Empty(await host.RowsAsync<elev_stage_resume>());
    }

    [Fact]
    public async Task ARequisitionGetsThePlannedProductsOfItsStageStepAndLinesAreAddedEditedAndDeleted()
    {
        using var host = new HostFactory();
        var client = host.Client();
        // Bolt alone has stock and a price, and it is the line later checked for fromStore and for
        // the price of 3.2.
        var bolt = await host.InsertAsync(new Product { Name = "Bolt", Published = true, StockQuantity = 4, Price = 3.2m });
        var rail = await host.InsertAsync(new Product { Name = "Rail", Published = true });
        var cable = await host.InsertAsync(new Product { Name = "Cable", Published = true });
        await host.InsertAsync(new elev_stage_type { Name = "Rails" });
        await host.InsertAsync(new elev_stop_type { Name = "Ground" });
        // Bolt and Rail are planned for stage type 1, and Rail is also planned for stop type 1, so
        // Rail is linked to the step twice and Cable not at all.
        await host.InsertAsync(new elev_product_stage_type { ProductId = bolt.Id, ElevStageTypeId = 1 });
        await host.InsertAsync(new elev_product_stage_type { ProductId = rail.Id, ElevStageTypeId = 1 });
        await host.InsertAsync(new elev_product_stop_type { ProductId = rail.Id, ElevStopTypeId = 1 });
        // The step carries both the stage type and the stop type whose planned products the
        // requisition takes.
        var step = await host.InsertAsync(new elev_stage_detail { ElevStageId = 1, ElevStageTypeId = 1, ElevStopTypeId = 1 });

        // Creating a requisition for the step fills in its lines at once. Bolt and Rail each
        // appear once, even though Rail is planned through both types, and ordering the ids keeps
        // the check independent of line order.
        var created = await PostFormAsync(client, "/Admin/ElevStageMaterialsRequisition/Create", ("Title", "Lot 1"), ("StageId", step.Id.ToString()), ("save-continue", ""));
        var id = IdFromLocation(created);
        Assert.Equal(new[] { bolt.Id, rail.Id }, (await host.RowsAsync<elev_stage_materials_requisition_detail>()).Select(l => l.ProductId).Order());
        await AssertPagesRenderAsync(client, "/Admin/ElevStageMaterialsRequisition/List", "/Admin/ElevStageMaterialsRequisition/Create",
            $"/Admin/ElevStageMaterialsRequisition/Edit/{id}", $"/Admin/ElevStageMaterialsRequisition/ProductAddPopup?elevStageMaterialsRequisitionId={id}");
        Assert.Equal("Rails", (await RowsJsonAsync(client, "/Admin/ElevStageMaterialsRequisition/ElevStageMaterialsRequisitionList")).Single().GetProperty("stageName").GetString());
        // The product picker's grid reports Bolt's catalog price of 3.2; First picks Bolt out of
        // the listed products.
        Assert.Equal(3.2m, (await RowsJsonAsync(client, "/Admin/ElevStageMaterialsRequisition/ProductAddPopupList")).First(p => p.GetProperty("name").GetString() == "Bolt").GetProperty("price").GetDecimal());

        // Cable, which neither type plans, is added by hand through the picker and is listed after
        // the two planned lines.
        await PostFormAsync(client, "/Admin/ElevStageMaterialsRequisition/ProductAddPopup", ("ElevStageMaterialsRequisitionId", id.ToString()), ("SelectedProductIds", cable.Id.ToString()), ("save", ""));
        var lines = await RowsJsonAsync(client, "/Admin/ElevStageMaterialsRequisition/ElevStageMaterialsRequisitionDetails", ("ElevStageMaterialsRequisitionId", id.ToString()));
        // Because of this order, lines[0] is the Bolt line used below.
        Assert.Equal(new[] { "Bolt", "Rail", "Cable" }, lines.Select(l => l.GetProperty("productName").GetString()));
        Assert.True(lines[0].GetProperty("fromStore").GetBoolean());

        var boltLine = lines[0].GetProperty("id").GetInt32();
        // The update posts quantity and unit price, and the stored total is their product: 12.5 ×
        // 3.2 = 40.
        await PostFormAsync(client, "/Admin/ElevStageMaterialsRequisition/ElevStageMaterialsRequisitionDetailUpdate", ("Id", boltLine.ToString()), ("Quantity", "12.5"), ("UnitPrice", "3.20"));
        var updated = (await host.RowsAsync<elev_stage_materials_requisition_detail>()).Single(l => l.Id == boltLine);
        Assert.Equal((12.5m, 3.2m, 40m), (updated.Quantity, updated.UnitPrice, updated.Total));
        // Removing the Bolt line leaves Rail and Cable, hence the count of two.
        await PostFormAsync(client, $"/Admin/ElevStageMaterialsRequisition/ElevStageMaterialsRequisitionDetailDelete/{boltLine}");
        Assert.Equal(2, (await host.RowsAsync<elev_stage_materials_requisition_detail>()).Count);

        await PostFormAsync(client, "/Admin/ElevStageMaterialsRequisition/Edit", ("Id", id.ToString()), ("Title", "Lot 2"), ("save", ""));
        Assert.Equal("Lot 2", (await host.RowsAsync<elev_stage_materials_requisition>()).Single().Title);
        await PostFormAsync(client, $"/Admin/ElevStageMaterialsRequisition/Delete/{id}");
        Assert.Empty(await host.RowsAsync<elev_stage_materials_requisition>());
    }

    [Fact]
    public async Task MaterialRequestsTakeProductLinesFromThePickerNumberedInSteps()
    {
        using var host = new HostFactory();
        var client = host.Client();
        var bolt = await host.InsertAsync(new Product { Name = "Bolt", Published = true });
        var nut = await host.InsertAsync(new Product { Name = "Nut", Published = true });

        // No request date is posted, yet the stored request has one, so create fills it in.
        var created = await PostFormAsync(client, "/Admin/ElevMaterialRequest/Create", ("Title", "Spare parts"), ("save-continue", ""));
        var id = IdFromLocation(created);
        Assert.NotNull((await host.RowsAsync<elev_material_request>()).Single().RequestDateUtc);
        await AssertPagesRenderAsync(client, "/Admin/ElevMaterialRequest/List", "/Admin/ElevMaterialRequest/Create",
            $"/Admin/ElevMaterialRequest/Edit/{id}", $"/Admin/ElevMaterialRequest/ProductAddPopup?elevMaterialRequestId={id}");
        Assert.Equal("Spare parts", (await RowsJsonAsync(client, "/Admin/ElevMaterialRequest/ElevMaterialRequestList")).Single().GetProperty("title").GetString());

        // SelectedProductIds is posted twice, once per product, so both lines are added in one
        // save.
        var popup = await PostFormAsync(client, "/Admin/ElevMaterialRequest/ProductAddPopup", ("ElevMaterialRequestId", id.ToString()),
            ("SelectedProductIds", bolt.Id.ToString()), ("SelectedProductIds", nut.Id.ToString()), ("save", ""));
        Assert.Contains("window.close()", await popup.Content.ReadAsStringAsync());
        // The stored display orders are 0 and 10, numbered in steps of ten.
        Assert.Equal(new int?[] { 0, 10 }, (await host.RowsAsync<elev_material_request_detail>()).Select(l => l.DisplayOrder));
        var lines = await RowsJsonAsync(client, "/Admin/ElevMaterialRequest/ElevMaterialRequestDetails", ("ElevMaterialRequestId", id.ToString()));
        // The details grid lists Nut before Bolt, so lines[0] below is the Nut line.
        Assert.Equal(new[] { "Nut", "Bolt" }, lines.Select(l => l.GetProperty("productName").GetString()));

        var nutLine = lines[0].GetProperty("id").GetInt32();
        // The update resends ProductId and ElevMaterialRequestId along with the new quantity of 5.
        await PostFormAsync(client, "/Admin/ElevMaterialRequest/ElevMaterialRequestDetailUpdate", ("Id", nutLine.ToString()), ("ProductId", nut.Id.ToString()),
            ("ElevMaterialRequestId", id.ToString()), ("Quantity", "5"));
        Assert.Equal(5m, (await host.RowsAsync<elev_material_request_detail>()).Single(l => l.Id == nutLine).Quantity);
        // Once the Nut line is deleted, only the Bolt line remains.
        await PostFormAsync(client, $"/Admin/ElevMaterialRequest/ElevMaterialRequestDetailDelete/{nutLine}");
        Assert.Single(await host.RowsAsync<elev_material_request_detail>());

        await PostFormAsync(client, "/Admin/ElevMaterialRequest/Edit", ("Id", id.ToString()), ("Title", "Renamed"), ("save", ""));
        Assert.Equal("Renamed", (await host.RowsAsync<elev_material_request>()).Single().Title);
        await PostFormAsync(client, $"/Admin/ElevMaterialRequest/Delete/{id}");
        Assert.Empty(await host.RowsAsync<elev_material_request>());
    }

    [Fact]
    public async Task AdditionalWorkOrdersAndTheirLinesAreKeptThroughTheFormsAndPopups()
    {
        using var host = new HostFactory();
        var client = host.Client();

        var created = await PostFormAsync(client, "/Admin/ElevAdditionalWork/Create", ("Name", "Repaint cabin"), ("save-continue", ""));
        var id = IdFromLocation(created);
        await AssertPagesRenderAsync(client, "/Admin/ElevAdditionalWork/List", "/Admin/ElevAdditionalWork/Create", $"/Admin/ElevAdditionalWork/Edit/{id}",
            $"/Admin/ElevAdditionalWork/ElevAdditionalWorkDetailCreatePopup?elevAdditionalWorkId={id}");
        Assert.Equal("Repaint cabin", (await RowsJsonAsync(client, "/Admin/ElevAdditionalWork/ElevAdditionalWorkList")).Single().GetProperty("name").GetString());

        // The detail popup post carries the parent id and a cost with tax of 120, which is stored
        // on the line as 120m.
        await PostFormAsync(client, "/Admin/ElevAdditionalWork/ElevAdditionalWorkDetailCreatePopup", ("ElevAdditionalWorkId", id.ToString()), ("Name", "Paint"), ("CostWithTax", "120"));
        var line = (await host.RowsAsync<elev_additionalwork_detail>()).Single();
        Assert.Equal((id, 120m), (line.ElevAdditionalWorkId, line.CostWithTax));
        Assert.Equal("Paint", (await RowsJsonAsync(client, "/Admin/ElevAdditionalWork/ElevAdditionalWorkDetails", ("ElevAdditionalWorkId", id.ToString()))).Single().GetProperty("name").GetString());
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync($"/Admin/ElevAdditionalWork/ElevAdditionalWorkDetailEditPopup/{line.Id}")).StatusCode);
        // The edit popup changes both the name and the cost; only the name is asserted.
        await PostFormAsync(client, "/Admin/ElevAdditionalWork/ElevAdditionalWorkDetailEditPopup", ("Id", line.Id.ToString()), ("ElevAdditionalWorkId", id.ToString()), ("Name", "Paint twice"), ("CostWithTax", "200"));
        Assert.Equal("Paint twice", (await host.RowsAsync<elev_additionalwork_detail>()).Single().Name);
        await PostFormAsync(client, $"/Admin/ElevAdditionalWork/ElevAdditionalWorkDetailDelete/{line.Id}");
        Assert.Empty(await host.RowsAsync<elev_additionalwork_detail>());

        await PostFormAsync(client, "/Admin/ElevAdditionalWork/Edit", ("Id", id.ToString()), ("Name", "Repaint doors"), ("save", ""));
        Assert.Equal("Repaint doors", (await host.RowsAsync<elev_additional_work>()).Single().Name);
        await PostFormAsync(client, $"/Admin/ElevAdditionalWork/Delete/{id}");
        Assert.Empty(await host.RowsAsync<elev_additional_work>());
    }

    [Fact]
    public async Task InvalidPostsShowTheFormAgainAndUnknownRecordsGoBackToTheList()
    {
        using var host = new HostFactory();
        var client = host.Client();

        // Each pair names a controller and an integer field on its create form; text posted into
        // that field makes the model invalid.
        foreach (var (controller, field) in new[] { ("ElevStage", "ContractId"), ("ElevStageStop", "StageId"), ("ElevStageResume", "StageId"),
            ("ElevStageMaterialsRequisition", "StageId"), ("ElevMaterialRequest", "ContractId") })
        {
            // An invalid post answers 200 with the create form again, its action still pointing at
            // Create, rather than redirecting.
            var invalid = await PostFormAsync(client, $"/Admin/{controller}/Create", (field, "not-a-number"), ("save", ""));
            Assert.Equal(HttpStatusCode.OK, invalid.StatusCode);
            Assert.Contains($"action=\"/Admin/{controller}/Create\"", await invalid.Content.ReadAsStringAsync());
            // Edit for an id that does not exist redirects to the list; id 99 is never created in
            // this host.
            Assert.Equal($"/Admin/{controller}/List", (await client.GetAsync($"/Admin/{controller}/Edit/99")).Headers.Location!.OriginalString);
        }
        // An unparseable cost makes the detail popup render again, and the posted parent id 1 is
        // kept in the ElevAdditionalWorkId input.
        var popup = await PostFormAsync(client, "/Admin/ElevAdditionalWork/ElevAdditionalWorkDetailCreatePopup", ("ElevAdditionalWorkId", "1"), ("CostWithTax", "much"));
        Assert.Contains("name=\"ElevAdditionalWorkId\" value=\"1\"", await popup.Content.ReadAsStringAsync());
        // None of the invalid posts stored a row.
        Assert.Empty(await host.RowsAsync<elev_stage>());
        Assert.Empty(await host.RowsAsync<elev_additionalwork_detail>());
    }
}
