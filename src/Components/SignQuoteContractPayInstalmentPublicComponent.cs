/*
 * Builds, for the signed-in customer, the view model for signing a quote and contract and paying
 * an instalment, or renders nothing. Customer generic attributes hold a current status id and six
 * stage ids. The status is compared with them in a fixed order, and the first match decides which
 * records are loaded. Four stages load seven records and render the full model only when every
 * record exists and passes the receipt and visit checks; they then copy the customer's affirmative
 * flag onto the maintenance contract and save it. Two stages load only the contract and its value
 * detail and render a reduced model without saving. Every other outcome returns empty content.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Common;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Security;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Models.Public;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Catalog;
using Nop.Services.Common;
using Nop.Services.Directory;
using Nop.Services.Messages;
using Nop.Services.Security;
using Nop.Services.Shipping;
using Nop.Services.Tax;
using Nop.Web.Framework.Components;
using Nop.Services.Media;
using Nop.Web.Framework.Models.Extensions;
using Nop.Services.Helpers;
using Nop.Services.Vendors;
using Nop.Services.Localization;
#pragma warning disable CS8600
#pragma warning disable CS8602
#pragma warning disable CS8604


namespace Nop.Plugin.FenriNia.Eevator.Components
{
    [ViewComponent(Name = "SignQuoteContractPayInstalmentModel")]
    public partial class SignQuoteContractPayInstalmentPublicComponent : NopViewComponent
    {
        #region Fields

        /// <summary>
        /// These services cover the plugin's records. The field names differ from their interface
        /// names as they stand: _elevArtContractServices holds IElevContractService and
        /// _elevMaintenanceCardVisitServices holds IElevMaintenanceCardService. Check the type
        /// before changing a call.
        /// </summary>
        private readonly IElevContractService _elevArtContractServices;
        private readonly IElevArtContractValueService _elevArtContractValueDetailServices;
        private readonly IElevMaintenanceCardService _elevMaintenanceCardVisitServices;
        private readonly IElevMaintenanceContractService _elevMaintenanceContractServices;
        private readonly IElevMaintenanceContractValueService _elevMaintenanceContractValueDetailServices;
        private readonly IElevQuoteService _elevQuoteServices;
        private readonly IElevReceiptReportService _elevReceiptReportServices;
        /// <summary>
        /// Source of every per-customer value read here: the status id, the six stage ids, the
        /// stored record ids and the affirmative flag.
        /// </summary>
        private readonly IGenericAttributeService _genericAttributeService;
        /// <summary>
        /// Resolves the radio link text and the maintenance and contract type labels; the type
        /// label keys are built at run time from record values.
        /// </summary>
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Supplies the current customer; each lookup below is keyed on that customer's id or on
        /// ids stored as its attributes.
        /// </summary>
        private readonly IWorkContext _workContext;

        #endregion

        #region Ctor

        /// <summary>
        /// Only assigns the injected services to read-only fields; the component holds no other
        /// state between invocations.
        /// </summary>
        public SignQuoteContractPayInstalmentPublicComponent(IElevContractService elevArtContractServices,
                                                             IElevArtContractValueService elevArtContractValueDetailServices,
                                                             IElevMaintenanceCardService elevMaintenanceCardVisitServices,
                                                             IElevMaintenanceContractService elevMaintenanceContractServices,
                                                             IElevMaintenanceContractValueService elevMaintenanceContractValueDetailServices,
                                                             IElevQuoteService elevQuoteServices,
                                                             IElevReceiptReportService elevReceiptReportServices,
                                                             IGenericAttributeService genericAttributeService,
                                                             ILocalizationService localizationService,
                                                             IWorkContext workContext)
        {
            _elevArtContractServices = elevArtContractServices;
            _elevArtContractValueDetailServices = elevArtContractValueDetailServices;
            _elevMaintenanceCardVisitServices = elevMaintenanceCardVisitServices;
            _elevMaintenanceContractServices = elevMaintenanceContractServices;
            _elevMaintenanceContractValueDetailServices = elevMaintenanceContractValueDetailServices;
            _elevQuoteServices = elevQuoteServices;
            _elevReceiptReportServices = elevReceiptReportServices;
            _genericAttributeService = genericAttributeService;
            _localizationService = localizationService;
            _workContext = workContext;
        }

        #endregion

        /// <summary>
        /// widgetZone and additionalData are never read, so the output depends only on the current
        /// customer's attributes and records, whichever zone hosts the component.
        /// </summary>
        public async Task<IViewComponentResult> InvokeAsync(string widgetZone, object additionalData)
        {
            // With no current customer, the component renders empty content and the zone stays
            // blank.
            if (await _workContext.GetCurrentCustomerAsync() is null)
            {
                return Content(string.Empty);
            }
            else
            {
                // The customer is fetched again here; every attribute read, record lookup and the
                // final save below use this instance.
                Customer customer = await _workContext.GetCurrentCustomerAsync();

                // Each stage is identified by an id stored per customer, not by a constant.
                // GetAttributeAsync<int> returns the type default, 0, for an unset key. So a
                // customer with none of these set has status 0, which equals every stage id, and
                // takes the pending-plan branch.
                var statusId = await _genericAttributeService.GetAttributeAsync<int>(customer, ElevConstants.StatusId);
                var pendingPlanId = await _genericAttributeService.GetAttributeAsync<int>(customer, ElevConstants.PendingPlanId);
                var approvedDesignChangesId = await _genericAttributeService.GetAttributeAsync<int>(customer, ElevConstants.ApprovedDesignChangesId);
                var pendingPlanPaymentEntryId = await _genericAttributeService.GetAttributeAsync<int>(customer, ElevConstants.PendingPaymentEntryId);
                var eevatorModelStatusId = await _genericAttributeService.GetAttributeAsync<int>(customer, ElevConstants.EevatorModelStatusId);
                var collectionStatusId = await _genericAttributeService.GetAttributeAsync<int>(customer, ElevConstants.CollectionStatusId);
                var engineeringStatusId = await _genericAttributeService.GetAttributeAsync<int>(customer, ElevConstants.EngineeringStatusId);

                // Entry gate: the status must equal at least one of the six stage ids, otherwise
                // the outer else renders nothing. When several stage ids hold the same value, the
                // if-else chain below takes the first match. For example, with status 4 and both
                // the pending-plan and engineering ids set to 4, the pending-plan branch runs.
                if (statusId == pendingPlanId || statusId == approvedDesignChangesId || statusId == eevatorModelStatusId ||
                    statusId == pendingPlanPaymentEntryId || statusId == collectionStatusId || statusId == engineeringStatusId)
                {
                    // Stored id of the maintenance contract. The four full branches also pass this
                    // same id to the card-visits lookup.
                    var pendingPlanContractInstalmentAttribute = await _genericAttributeService.GetAttributeAsync<int>(customer, ElevConstants.PendingPlanContractInstalmentAttribute);

                    // Stored id of the elev_contract record, used by the four full branches and by
                    // the collection branch.
                    var pendingPlanInstalmentAttribute = await _genericAttributeService.GetAttributeAsync<int>(customer, ElevConstants.PendingPlanInstalmentAttribute);

                    // Contract id used only when the status matches the approved-design-changes
                    // stage.
                    var approvedDesignChangesBuyerSignContractInstalmentAttribute = await _genericAttributeService.GetAttributeAsync<int>(customer, ElevConstants.ApprovedDesignChangesBuyerSignContractInstalmentAttribute);

                    var approvedDesignChangesVendorSignContractInstalmentAttribute = await _genericAttributeService.GetAttributeAsync<int>(customer, ElevConstants.ApprovedDesignChangesVendorSignContractInstalmentAttribute);

                    var collectionAfterEntryPayInstalmentAttribute = await _genericAttributeService.GetAttributeAsync<int>(customer, ElevConstants.CollectionAfterEntryPayInstalmentAttribute);

                    // Declared without values; each branch assigns the records it reads before
                    // using them, and no branch reads a record set by another branch.
                    elev_maintenance_contract InstalmentMaintenanceContract;
                    elev_contract InstalmentContract;
                    elev_quote InstalmentQuote;
                    elev_art_contract_value_detail InstalmentContractValueDetail;
                    elev_maintenance_contract_value_detail InstalmentMaintenanceContractValueDetail;
                    elev_receipt_report InstalmentReceiptReport;
                    elev_maintenance_card_visits InstalmentMaintenanceCardVisits;

                    // Pending-plan stage: all seven records are loaded and must pass the combined
                    // check before anything is rendered or saved.
                    if (statusId == pendingPlanId)
                    {

                        // Only the maintenance contract, the contract and the card visits are
                        // found by stored id. The quote, both value details and the receipt are
                        // found by customer id.
                        InstalmentMaintenanceContract =
                            await _elevMaintenanceContractServices.GetElevMaintenanceContractByIdAsync((int)pendingPlanContractInstalmentAttribute);
                        InstalmentContract =
                            await _elevArtContractServices.GetElevContractByIdAsync((int)pendingPlanInstalmentAttribute);

                        // Latest quote the service reports as ready for signing for this customer;
                        // a null result fails the check below and blanks the zone.
                        InstalmentQuote = await _elevQuoteServices.GetLatestQuoteReadyForSignByCustomerIdAsync(customer.Id);

                        // Art contract value detail ready for payment; it supplies
                        // AmountAfterDeductions and FirstInstalment, and its Id fills
                        // ElevArtContractValueDetailAndMaintenanceValueId.
                        InstalmentContractValueDetail = await _elevArtContractValueDetailServices.GetReadyToPaidContractValueDetailByCustomerIdAsync(customer.Id);

                        // Maintenance value detail ready for payment; its AmountAfterDeductions
                        // times the maintenance contract's years becomes PurchaseFeeDetail.
                        InstalmentMaintenanceContractValueDetail = await _elevMaintenanceContractValueDetailServices.GetReadyToPaidMaintenanceContractValueDetailByCustomerIdAsync(customer.Id);

                        // Receipt report ready to sign. Its invoice flag gates the view, and its
                        // main_recipe becomes installation_feesAmount.
                        InstalmentReceiptReport = await _elevReceiptReportServices.GetReadyToSignReceiptReportByCustomerIdAsync(customer.Id);

                        // Looks up the card-visits record with the same stored id that located the
                        // maintenance contract.
                        InstalmentMaintenanceCardVisits = await _elevMaintenanceCardVisitServices.GetElevMaintenanceCardVisitsByIdAsync(pendingPlanContractInstalmentAttribute);

                        // Receipt and visits are null-checked before their invoice and fridays are
                        // read, and && stops at the first false, so neither is dereferenced when
                        // null. All seven records must exist, the receipt must have invoice true,
                        // and the visits record must have fridays of at least 1 and an Id above 0.
                        // For example, fridays 0 renders nothing and saves nothing.
                        if (InstalmentReceiptReport != null && InstalmentMaintenanceCardVisits != null && InstalmentReceiptReport.invoice == true && InstalmentMaintenanceCardVisits.fridays >= 1 && (InstalmentMaintenanceCardVisits.Id > 0 && InstalmentQuote != null && InstalmentContract != null && InstalmentContractValueDetail != null && InstalmentMaintenanceContract != null && InstalmentMaintenanceContractValueDetail != null))
                        {
                            // Maps the records into the full model. Totals are products: 12
                            // monthly instalments × AmountAfterDeductions 1,500 gives
                            // NatureOfPaymentNumberOfMonthsDetail 18,000, and maintenance
                            // AmountAfterDeductions 2,000 × 3 years gives PurchaseFeeDetail 6,000.
                            // TypeMaintenance and TypeArt are true only for the exact strings
                            // FixedPrice and CashOnly. Amounts use #,###,###.###, so 1234567.5
                            // shows as 1,234,567.5 with the current culture's separators, and 0
                            // shows as an empty string.
                            var SignQuoteContractPayInstalmentModel = new SignQuoteContractPayInstalmentModel
                            {
                                Id = customer.Id,

                                RadioLink = await _localizationService.GetResourceAsync("Plugin.FenriNia.Eevator.SignQuoteContractPayInstalmentModel.RadioLink"),

                                ElevMaintenanceContractId = InstalmentMaintenanceContract.Id,

                                ElevContractId = InstalmentContract.Id,

                                ElevQuoteId = InstalmentQuote.Id,

                                ElevArtContractValueDetailAndMaintenanceValueId = InstalmentContractValueDetail.Id,

                                ElevMaintenanceContractValueDetailId = InstalmentMaintenanceContractValueDetail.Id,

                                ElevReceiptReportId = InstalmentReceiptReport.Id,

                                ElevMaintenanceCardVisitsId = InstalmentMaintenanceCardVisits.Id,

                                TypeMaintenance = InstalmentMaintenanceContract.MaintenanceType == "FixedPrice" ? true : false,

                                TypeArt = InstalmentContract.ArtContractType == "CashOnly" ? true : false,

                                OperationalCapacity = InstalmentMaintenanceContract.OperationalCapacity,

                                TypeElevMaintenanceContractChangeDetail = InstalmentMaintenanceContract.OperationalCapacity,

                                InitialSecurityDepositTypeDetail = InstalmentContract.InitialSecurityDeposit == true ? "ترك مبلغ التأمين كما هو" : "خصم مبلغ التأمين من المستحقات",

                                InitialSecurityDepositDetail = InstalmentContract.InitialSecurityDeposit,

                                DepositPaymentAsPercentageDetail = InstalmentContract.DepositPaymentAsPercentage / 100,

                                NatureOfPaymentCheckDate = InstalmentContract.CollectionDueDate,

                                NatureOfPaymentNumberOfMonths = InstalmentContract.MonthlyInstalmentCount,

                                NatureOfPaymentNumberOfMonthsDetail = InstalmentContract.MonthlyInstalmentCount * InstalmentContractValueDetail.AmountAfterDeductions,

                                NatureOfPaymentTypeAnd = InstalmentContract.ThePaymentIsDoneByTransferAccount == true ? "تحويل حساب" : "",

                                NatureOfPaymentTypeCheck = InstalmentContract.ThePaymentIsByMonthPostDatedCheque == true ? "شيك مؤجل" : "",

                                PurchaseFeeDetail = InstalmentMaintenanceContractValueDetail.AmountAfterDeductions * InstalmentMaintenanceContract.TheNumberOfYears,

                                NumberFridaysIncluded = InstalmentMaintenanceCardVisits.fridays,

                                NumberOfYears = InstalmentMaintenanceContract.TheNumberOfYears,

                                MaintenanceTypeDetail = await _localizationService.GetResourceAsync("Eevator.Plugin.FenriNia.Eevator.Maintenance" + InstalmentMaintenanceContract.MaintenanceType),

                                ArtContractTypeDetail = await _localizationService.GetResourceAsync("Eevator.Plugin.FenriNia.Eevator.Art" + InstalmentContract.ArtContractType),

                                ProductId = "#1",

                                installation_feesAmount = InstalmentReceiptReport.main_recipe.ToString("#,###,###.###"),

                                AmountAfterDeductions = InstalmentContractValueDetail.AmountAfterDeductions.ToString("#,###,###.###"),

                                FirstInstalment = InstalmentContractValueDetail.FirstInstalment.ToString("#,###,###.###"),

                            };

                            // Runs only after the model is fully built. The customer's affirmative
                            // flag is copied onto the maintenance contract on every render of this
                            // path, not only once.
                            InstalmentMaintenanceContract.affirmative_quote = await _genericAttributeService.GetAttributeAsync<bool>(customer, ElevConstants.AffirmativeAttribute);

                            // Stamped in UTC, so the stored date moves to the time of the latest
                            // render each time this view is shown.
                            InstalmentMaintenanceContract.affirmative_quote_date = DateTime.UtcNow;
                            // Saved before the view is returned; if the update throws, the
                            // exception leaves the method and no view is rendered.
                            await _elevMaintenanceContractServices.UpdateElevMaintenanceContractAsync(InstalmentMaintenanceContract);

                            // Renders the shared public view; every branch that renders anything
                            // uses this same view name.
                            return View(ElevConstants.SignQuoteContractPayInstalmentPublicView, SignQuoteContractPayInstalmentModel);

                        }
                        else
                        {

                            // Any missing record or failed check leaves the zone blank without
                            // saving anything.
                            return Content(string.Empty);

                        }
                    }
                    else if (statusId == approvedDesignChangesId)
                    {
                        // Approved-design-changes stage: the contract id comes from the buyer-sign
                        // attribute, not from the pending-plan attribute the other branches use.
                        InstalmentContract =
                            await _elevArtContractServices.GetElevContractByIdAsync(approvedDesignChangesBuyerSignContractInstalmentAttribute);

                        // The value detail is found by customer id, as in every other branch.
                        InstalmentContractValueDetail =
                            await _elevArtContractValueDetailServices.GetReadyToPaidContractValueDetailByCustomerIdAsync(customer.Id);

                        // Only these two records are needed here; no quote, receipt or visits
                        // check applies on this path.
                        if (InstalmentContract != null && InstalmentContractValueDetail != null)
                        {
                            // Reduced model: the maintenance, quote, receipt and visits ids,
                            // PurchaseFeeDetail, AmountAfterDeductions and installation_feesAmount
                            // are not set and keep their defaults. The payment totals are computed
                            // as in the full model, e.g. 6 instalments × 1,000 gives 6,000.
                            var SignQuoteContractPayInstalmentModel = new SignQuoteContractPayInstalmentModel
                            {
                                Id = customer.Id,

                                RadioLink = await _localizationService.GetResourceAsync("Plugin.FenriNia.Eevator.SignQuoteContractPayInstalmentModel.RadioLink"),

                                ElevContractId = InstalmentContract.Id,

                                ElevArtContractValueDetailAndMaintenanceValueId = InstalmentContractValueDetail.Id,

                                TypeArt = InstalmentContract.ArtContractType == "CashOnly" ? true : false,

                                InitialSecurityDepositTypeDetail = InstalmentContract.InitialSecurityDeposit == true ? "ترك مبلغ التأمين كما هو" : "خصم مبلغ التأمين من المستحقات",

                                InitialSecurityDepositDetail = InstalmentContract.InitialSecurityDeposit,

                                DepositPaymentAsPercentageDetail = InstalmentContract.DepositPaymentAsPercentage / 100,

                                NatureOfPaymentCheckDate = InstalmentContract.CollectionDueDate,

                                NatureOfPaymentNumberOfMonths = InstalmentContract.MonthlyInstalmentCount,

                                NatureOfPaymentNumberOfMonthsDetail = InstalmentContract.MonthlyInstalmentCount * InstalmentContractValueDetail.AmountAfterDeductions,

                                NatureOfPaymentTypeAnd = InstalmentContract.ThePaymentIsDoneByTransferAccount == true ? "تحويل حساب" : "",

                                NatureOfPaymentTypeCheck = InstalmentContract.ThePaymentIsByMonthPostDatedCheque == true ? "شيك مؤجل" : "",

                                ArtContractTypeDetail = await _localizationService.GetResourceAsync("Eevator.Plugin.FenriNia.Eevator.Art" + InstalmentContract.ArtContractType),

                                ProductId = "#1",

                                FirstInstalment = InstalmentContractValueDetail.FirstInstalment.ToString("#,###,###.###"),
                            };

                            // Renders without writing to any record, unlike the four full
                            // branches.
                            return View(ElevConstants.SignQuoteContractPayInstalmentPublicView, SignQuoteContractPayInstalmentModel);
                        }
                        else
                        {
                            // A missing contract or value detail gives empty content.
                            return Content(string.Empty);

                        }
                    }
                    else if (statusId == eevatorModelStatusId)
                    {
                        // Eevator-model stage: same lookups, checks and save as the pending-plan
                        // branch, keyed on the same two stored ids.
                        InstalmentMaintenanceContract =
                            await _elevMaintenanceContractServices.GetElevMaintenanceContractByIdAsync((int)pendingPlanContractInstalmentAttribute);
                        InstalmentContract =
                            await _elevArtContractServices.GetElevContractByIdAsync((int)pendingPlanInstalmentAttribute);

                        // The quote is again looked up by customer id, independent of the stored
                        // contract ids.
                        InstalmentQuote = await _elevQuoteServices.GetLatestQuoteReadyForSignByCustomerIdAsync(customer.Id);

                        // Supplies the instalment amounts shown in the model and the base of the
                        // months total.
                        InstalmentContractValueDetail = await _elevArtContractValueDetailServices.GetReadyToPaidContractValueDetailByCustomerIdAsync(customer.Id);

                        // Supplies the yearly maintenance amount multiplied into
                        // PurchaseFeeDetail.
                        InstalmentMaintenanceContractValueDetail = await _elevMaintenanceContractValueDetailServices.GetReadyToPaidMaintenanceContractValueDetailByCustomerIdAsync(customer.Id);

                        // The receipt's invoice flag must be true for this branch to render.
                        InstalmentReceiptReport = await _elevReceiptReportServices.GetReadyToSignReceiptReportByCustomerIdAsync(customer.Id);

                        // Same shared id as the maintenance contract lookup above.
                        InstalmentMaintenanceCardVisits = await _elevMaintenanceCardVisitServices.GetElevMaintenanceCardVisitsByIdAsync(pendingPlanContractInstalmentAttribute);

                        // Same gate as the pending-plan branch. Each of the four full branches has
                        // its own copy, so a change to one copy leaves the others unchanged.
                        if (InstalmentReceiptReport != null && InstalmentMaintenanceCardVisits != null && InstalmentReceiptReport.invoice == true && InstalmentMaintenanceCardVisits.fridays >= 1 && (InstalmentMaintenanceCardVisits.Id > 0 && InstalmentQuote != null && InstalmentContract != null && InstalmentContractValueDetail != null && InstalmentMaintenanceContract != null && InstalmentMaintenanceContractValueDetail != null))
                        {
                            // Same mapping as the pending-plan model. The Arabic deposit and
                            // payment labels are fixed strings picked by the contract's boolean
                            // flags, and each payment-type field is an empty string when its flag
                            // is false.
                            var SignQuoteContractPayInstalmentModel = new SignQuoteContractPayInstalmentModel
                            {
                                Id = customer.Id,

                                RadioLink = await _localizationService.GetResourceAsync("Plugin.FenriNia.Eevator.SignQuoteContractPayInstalmentModel.RadioLink"),

                                ElevMaintenanceContractId = InstalmentMaintenanceContract.Id,

                                ElevContractId = InstalmentContract.Id,

                                ElevQuoteId = InstalmentQuote.Id,

                                ElevArtContractValueDetailAndMaintenanceValueId = InstalmentContractValueDetail.Id,

                                ElevMaintenanceContractValueDetailId = InstalmentMaintenanceContractValueDetail.Id,

                                ElevReceiptReportId = InstalmentReceiptReport.Id,

                                ElevMaintenanceCardVisitsId = InstalmentMaintenanceCardVisits.Id,

                                TypeMaintenance = InstalmentMaintenanceContract.MaintenanceType == "FixedPrice" ? true : false,

                                TypeArt = InstalmentContract.ArtContractType == "CashOnly" ? true : false,

                                OperationalCapacity = InstalmentMaintenanceContract.OperationalCapacity,

                                TypeElevMaintenanceContractChangeDetail = InstalmentMaintenanceContract.OperationalCapacity,

                                InitialSecurityDepositTypeDetail = InstalmentContract.InitialSecurityDeposit == true ? "ترك مبلغ التأمين كما هو" : "خصم مبلغ التأمين من المستحقات",

                                InitialSecurityDepositDetail = InstalmentContract.InitialSecurityDeposit,

                                DepositPaymentAsPercentageDetail = InstalmentContract.DepositPaymentAsPercentage / 100,

                                NatureOfPaymentCheckDate = InstalmentContract.CollectionDueDate,

                                NatureOfPaymentNumberOfMonths = InstalmentContract.MonthlyInstalmentCount,

                                NatureOfPaymentNumberOfMonthsDetail = InstalmentContract.MonthlyInstalmentCount * InstalmentContractValueDetail.AmountAfterDeductions,

                                NatureOfPaymentTypeAnd = InstalmentContract.ThePaymentIsDoneByTransferAccount == true ? "تحويل حساب" : "",

                                NatureOfPaymentTypeCheck = InstalmentContract.ThePaymentIsByMonthPostDatedCheque == true ? "شيك مؤجل" : "",

                                PurchaseFeeDetail = InstalmentMaintenanceContractValueDetail.AmountAfterDeductions * InstalmentMaintenanceContract.TheNumberOfYears,

                                NumberFridaysIncluded = InstalmentMaintenanceCardVisits.fridays,

                                NumberOfYears = InstalmentMaintenanceContract.TheNumberOfYears,

                                MaintenanceTypeDetail = await _localizationService.GetResourceAsync("Eevator.Plugin.FenriNia.Eevator.Maintenance" + InstalmentMaintenanceContract.MaintenanceType),

                                ArtContractTypeDetail = await _localizationService.GetResourceAsync("Eevator.Plugin.FenriNia.Eevator.Art" + InstalmentContract.ArtContractType),

                                ProductId = "#1",

                                installation_feesAmount = InstalmentReceiptReport.main_recipe.ToString("#,###,###.###"),

                                AmountAfterDeductions = InstalmentContractValueDetail.AmountAfterDeductions.ToString("#,###,###.###"),

                                FirstInstalment = InstalmentContractValueDetail.FirstInstalment.ToString("#,###,###.###"),

                            };

                            // The affirmative flag is copied again on each render, exactly as in
                            // the pending-plan branch.
                            InstalmentMaintenanceContract.affirmative_quote = await _genericAttributeService.GetAttributeAsync<bool>(customer, ElevConstants.AffirmativeAttribute);

                            // The date reflects the latest render of this branch.
                            InstalmentMaintenanceContract.affirmative_quote_date = DateTime.UtcNow;
                            // Persisted before the view returns; a failing update stops the
                            // render.
                            await _elevMaintenanceContractServices.UpdateElevMaintenanceContractAsync(InstalmentMaintenanceContract);

                            // Same shared view as the other rendering branches.
                            return View(ElevConstants.SignQuoteContractPayInstalmentPublicView, SignQuoteContractPayInstalmentModel);
                        }
                        else
                        {

                            // A failed check renders nothing and leaves the maintenance contract
                            // unsaved.
                            return Content(string.Empty);

                        }
                    }
                    else if (statusId == pendingPlanPaymentEntryId)
                    {
                        // Payment-entry stage: again the full seven-record flow, with the same
                        // stored ids as the pending-plan branch.
                        InstalmentMaintenanceContract =
                            await _elevMaintenanceContractServices.GetElevMaintenanceContractByIdAsync((int)pendingPlanContractInstalmentAttribute);
                        InstalmentContract =
                            await _elevArtContractServices.GetElevContractByIdAsync((int)pendingPlanInstalmentAttribute);

                        // A quote not ready for signing fails the gate below.
                        InstalmentQuote = await _elevQuoteServices.GetLatestQuoteReadyForSignByCustomerIdAsync(customer.Id);

                        // Value detail that must exist for the months total and first instalment.
                        InstalmentContractValueDetail = await _elevArtContractValueDetailServices.GetReadyToPaidContractValueDetailByCustomerIdAsync(customer.Id);

                        // Maintenance value detail for PurchaseFeeDetail.
                        InstalmentMaintenanceContractValueDetail = await _elevMaintenanceContractValueDetailServices.GetReadyToPaidMaintenanceContractValueDetailByCustomerIdAsync(customer.Id);

                        // Receipt whose main_recipe is formatted into installation_feesAmount.
                        InstalmentReceiptReport = await _elevReceiptReportServices.GetReadyToSignReceiptReportByCustomerIdAsync(customer.Id);

                        // Visits record whose fridays count must be at least 1.
                        InstalmentMaintenanceCardVisits = await _elevMaintenanceCardVisitServices.GetElevMaintenanceCardVisitsByIdAsync(pendingPlanContractInstalmentAttribute);

                        // Same combined gate; e.g. a receipt with invoice false renders nothing.
                        if (InstalmentReceiptReport != null && InstalmentMaintenanceCardVisits != null && InstalmentReceiptReport.invoice == true && InstalmentMaintenanceCardVisits.fridays >= 1 && (InstalmentMaintenanceCardVisits.Id > 0 && InstalmentQuote != null && InstalmentContract != null && InstalmentContractValueDetail != null && InstalmentMaintenanceContract != null && InstalmentMaintenanceContractValueDetail != null))
                        {
                            // Same full mapping. The contract type label key is built by appending
                            // ArtContractType to Eevator.Plugin.FenriNia.Eevator.Art, e.g.
                            // CashOnly gives Eevator.Plugin.FenriNia.Eevator.ArtCashOnly.
                            var SignQuoteContractPayInstalmentModel = new SignQuoteContractPayInstalmentModel
                            {
                                Id = customer.Id,

                                RadioLink = await _localizationService.GetResourceAsync("Plugin.FenriNia.Eevator.SignQuoteContractPayInstalmentModel.RadioLink"),

                                ElevMaintenanceContractId = InstalmentMaintenanceContract.Id,

                                ElevContractId = InstalmentContract.Id,

                                ElevQuoteId = InstalmentQuote.Id,

                                ElevArtContractValueDetailAndMaintenanceValueId = InstalmentContractValueDetail.Id,

                                ElevMaintenanceContractValueDetailId = InstalmentMaintenanceContractValueDetail.Id,

                                ElevReceiptReportId = InstalmentReceiptReport.Id,

                                ElevMaintenanceCardVisitsId = InstalmentMaintenanceCardVisits.Id,

                                TypeMaintenance = InstalmentMaintenanceContract.MaintenanceType == "FixedPrice" ? true : false,

                                TypeArt = InstalmentContract.ArtContractType == "CashOnly" ? true : false,

                                OperationalCapacity = InstalmentMaintenanceContract.OperationalCapacity,

                                TypeElevMaintenanceContractChangeDetail = InstalmentMaintenanceContract.OperationalCapacity,

                                InitialSecurityDepositTypeDetail = InstalmentContract.InitialSecurityDeposit == true ? "ترك مبلغ التأمين كما هو" : "خصم مبلغ التأمين من المستحقات",

                                InitialSecurityDepositDetail = InstalmentContract.InitialSecurityDeposit,

                                DepositPaymentAsPercentageDetail = InstalmentContract.DepositPaymentAsPercentage / 100,

                                NatureOfPaymentCheckDate = InstalmentContract.CollectionDueDate,

                                NatureOfPaymentNumberOfMonths = InstalmentContract.MonthlyInstalmentCount,

                                NatureOfPaymentNumberOfMonthsDetail = InstalmentContract.MonthlyInstalmentCount * InstalmentContractValueDetail.AmountAfterDeductions,

                                NatureOfPaymentTypeAnd = InstalmentContract.ThePaymentIsDoneByTransferAccount == true ? "تحويل حساب" : "",

                                NatureOfPaymentTypeCheck = InstalmentContract.ThePaymentIsByMonthPostDatedCheque == true ? "شيك مؤجل" : "",

                                PurchaseFeeDetail = InstalmentMaintenanceContractValueDetail.AmountAfterDeductions * InstalmentMaintenanceContract.TheNumberOfYears,

                                NumberFridaysIncluded = InstalmentMaintenanceCardVisits.fridays,

                                NumberOfYears = InstalmentMaintenanceContract.TheNumberOfYears,

                                MaintenanceTypeDetail = await _localizationService.GetResourceAsync("Eevator.Plugin.FenriNia.Eevator.Maintenance" + InstalmentMaintenanceContract.MaintenanceType),

                                ArtContractTypeDetail = await _localizationService.GetResourceAsync("Eevator.Plugin.FenriNia.Eevator.Art" + InstalmentContract.ArtContractType),

                                ProductId = "#1",

                                installation_feesAmount = InstalmentReceiptReport.main_recipe.ToString("#,###,###.###"),

                                AmountAfterDeductions = InstalmentContractValueDetail.AmountAfterDeductions.ToString("#,###,###.###"),

                                FirstInstalment = InstalmentContractValueDetail.FirstInstalment.ToString("#,###,###.###"),

                            };

                            // The affirmative flag is copied onto the maintenance contract on each
                            // render here too.
                            InstalmentMaintenanceContract.affirmative_quote = await _genericAttributeService.GetAttributeAsync<bool>(customer, ElevConstants.AffirmativeAttribute);

                            // UTC timestamp of this render.
                            InstalmentMaintenanceContract.affirmative_quote_date = DateTime.UtcNow;
                            // Saved before rendering; an exception here prevents the view.
                            await _elevMaintenanceContractServices.UpdateElevMaintenanceContractAsync(InstalmentMaintenanceContract);

                            // Renders the full model in the shared view.
                            return View(ElevConstants.SignQuoteContractPayInstalmentPublicView, SignQuoteContractPayInstalmentModel);
                        }
                        else
                        {

                            // Empty content when any record is missing or a check fails.
                            return Content(string.Empty);

                        }
                    }
                    else if (statusId == collectionStatusId)
                    {
                        // Collection stage: the contract id comes from the same pending-plan
                        // attribute as the full branches, but only the contract and its value
                        // detail are loaded.
                        InstalmentContract =
                            await _elevArtContractServices.GetElevContractByIdAsync((int)pendingPlanInstalmentAttribute);

                        // Value detail by customer id, needed for the totals and first instalment.
                        InstalmentContractValueDetail = await _elevArtContractValueDetailServices.GetReadyToPaidContractValueDetailByCustomerIdAsync(customer.Id);

                        // No receipt, quote or visits condition applies on this path.
                        if (InstalmentContract != null && InstalmentContractValueDetail != null)
                        {
                            // Reduced model like the approved-design-changes one. FirstInstalment
                            // uses #,###,###.###, so 850.1254 shows as 850.125 after rounding to
                            // three decimals.
                            var SignQuoteContractPayInstalmentModel = new SignQuoteContractPayInstalmentModel
                            {
                                Id = customer.Id,

                                RadioLink = await _localizationService.GetResourceAsync("Plugin.FenriNia.Eevator.SignQuoteContractPayInstalmentModel.RadioLink"),

                                ElevContractId = InstalmentContract.Id,

                                ElevArtContractValueDetailAndMaintenanceValueId =
                                InstalmentContractValueDetail.Id,

                                TypeArt = InstalmentContract.ArtContractType == "CashOnly" ? true : false,

                                InitialSecurityDepositTypeDetail = InstalmentContract.InitialSecurityDeposit == true ? "ترك مبلغ التأمين كما هو" : "خصم مبلغ التأمين من المستحقات",

                                InitialSecurityDepositDetail = InstalmentContract.InitialSecurityDeposit,

                                DepositPaymentAsPercentageDetail = InstalmentContract.DepositPaymentAsPercentage / 100,

                                NatureOfPaymentCheckDate = InstalmentContract.CollectionDueDate,

                                NatureOfPaymentNumberOfMonths = InstalmentContract.MonthlyInstalmentCount,

                                NatureOfPaymentNumberOfMonthsDetail = InstalmentContract.MonthlyInstalmentCount * InstalmentContractValueDetail.AmountAfterDeductions,

                                NatureOfPaymentTypeAnd = InstalmentContract.ThePaymentIsDoneByTransferAccount == true ? "تحويل حساب" : "",

                                NatureOfPaymentTypeCheck = InstalmentContract.ThePaymentIsByMonthPostDatedCheque == true ? "شيك مؤجل" : "",

                                ArtContractTypeDetail = await _localizationService.GetResourceAsync("Eevator.Plugin.FenriNia.Eevator.Art" + InstalmentContract.ArtContractType),

                                ProductId = "#1",

                                FirstInstalment = InstalmentContractValueDetail.FirstInstalment.ToString("#,###,###.###"),
                            };

                            // Renders without saving anything.
                            return View(ElevConstants.SignQuoteContractPayInstalmentPublicView, SignQuoteContractPayInstalmentModel);
                        }
                        else
                        {
                            // A missing contract or value detail blanks the zone.
                            return Content(string.Empty);

                        }
                    }
                    else if (statusId == engineeringStatusId)
                    {
                        // Engineering stage: the last stage checked in the chain, with the same
                        // full seven-record flow as the pending-plan branch.
                        InstalmentMaintenanceContract =
                            await _elevMaintenanceContractServices.GetElevMaintenanceContractByIdAsync((int)pendingPlanContractInstalmentAttribute);
                        InstalmentContract =
                            await _elevArtContractServices.GetElevContractByIdAsync((int)pendingPlanInstalmentAttribute);

                        // Latest quote ready for signing; required by the gate.
                        InstalmentQuote = await _elevQuoteServices.GetLatestQuoteReadyForSignByCustomerIdAsync(customer.Id);

                        // Art contract value detail; required by the gate.
                        InstalmentContractValueDetail = await _elevArtContractValueDetailServices.GetReadyToPaidContractValueDetailByCustomerIdAsync(customer.Id);

                        // Maintenance value detail; required by the gate.
                        InstalmentMaintenanceContractValueDetail = await _elevMaintenanceContractValueDetailServices.GetReadyToPaidMaintenanceContractValueDetailByCustomerIdAsync(customer.Id);

                        // Receipt report; required, with invoice true.
                        InstalmentReceiptReport = await _elevReceiptReportServices.GetReadyToSignReceiptReportByCustomerIdAsync(customer.Id);

                        // Visits record looked up with the maintenance contract's stored id.
                        InstalmentMaintenanceCardVisits = await _elevMaintenanceCardVisitServices.GetElevMaintenanceCardVisitsByIdAsync(pendingPlanContractInstalmentAttribute);

                        // Same combined gate as the other full branches.
                        if (InstalmentReceiptReport != null && InstalmentMaintenanceCardVisits != null && InstalmentReceiptReport.invoice == true && InstalmentMaintenanceCardVisits.fridays >= 1 && (InstalmentMaintenanceCardVisits.Id > 0 && InstalmentQuote != null && InstalmentContract != null && InstalmentContractValueDetail != null && InstalmentMaintenanceContract != null && InstalmentMaintenanceContractValueDetail != null))
                        {
                            // Same full mapping. MaintenanceTypeDetail uses a key built by
                            // appending MaintenanceType, e.g. FixedPrice looks up
                            // Eevator.Plugin.FenriNia.Eevator.MaintenanceFixedPrice.
                            var SignQuoteContractPayInstalmentModel = new SignQuoteContractPayInstalmentModel
                            {
                                Id = customer.Id,

                                RadioLink = await _localizationService.GetResourceAsync("Plugin.FenriNia.Eevator.SignQuoteContractPayInstalmentModel.RadioLink"),

                                ElevMaintenanceContractId = InstalmentMaintenanceContract.Id,

                                ElevContractId = InstalmentContract.Id,

                                ElevQuoteId = InstalmentQuote.Id,

                                ElevArtContractValueDetailAndMaintenanceValueId = InstalmentContractValueDetail.Id,

                                ElevMaintenanceContractValueDetailId = InstalmentMaintenanceContractValueDetail.Id,

                                ElevReceiptReportId = InstalmentReceiptReport.Id,

                                ElevMaintenanceCardVisitsId = InstalmentMaintenanceCardVisits.Id,

                                TypeMaintenance = InstalmentMaintenanceContract.MaintenanceType == "FixedPrice" ? true : false,

                                TypeArt = InstalmentContract.ArtContractType == "CashOnly" ? true : false,

                                OperationalCapacity = InstalmentMaintenanceContract.OperationalCapacity,

                                TypeElevMaintenanceContractChangeDetail = InstalmentMaintenanceContract.OperationalCapacity,

                                InitialSecurityDepositTypeDetail = InstalmentContract.InitialSecurityDeposit == true ? "ترك مبلغ التأمين كما هو" : "خصم مبلغ التأمين من المستحقات",

                                InitialSecurityDepositDetail = InstalmentContract.InitialSecurityDeposit,

                                DepositPaymentAsPercentageDetail = InstalmentContract.DepositPaymentAsPercentage / 100,

                                NatureOfPaymentCheckDate = InstalmentContract.CollectionDueDate,

                                NatureOfPaymentNumberOfMonths = InstalmentContract.MonthlyInstalmentCount,

                                NatureOfPaymentNumberOfMonthsDetail = InstalmentContract.MonthlyInstalmentCount * InstalmentContractValueDetail.AmountAfterDeductions,

                                NatureOfPaymentTypeAnd = InstalmentContract.ThePaymentIsDoneByTransferAccount == true ? "تحويل حساب" : "",

                                NatureOfPaymentTypeCheck = InstalmentContract.ThePaymentIsByMonthPostDatedCheque == true ? "شيك مؤجل" : "",

                                PurchaseFeeDetail = InstalmentMaintenanceContractValueDetail.AmountAfterDeductions * InstalmentMaintenanceContract.TheNumberOfYears,

                                NumberFridaysIncluded = InstalmentMaintenanceCardVisits.fridays,

                                NumberOfYears = InstalmentMaintenanceContract.TheNumberOfYears,

                                MaintenanceTypeDetail = await _localizationService.GetResourceAsync("Eevator.Plugin.FenriNia.Eevator.Maintenance" + InstalmentMaintenanceContract.MaintenanceType),

                                ArtContractTypeDetail = await _localizationService.GetResourceAsync("Eevator.Plugin.FenriNia.Eevator.Art" + InstalmentContract.ArtContractType),

                                ProductId = "#1",

                                installation_feesAmount = InstalmentReceiptReport.main_recipe.ToString("#,###,###.###"),

                                AmountAfterDeductions = InstalmentContractValueDetail.AmountAfterDeductions.ToString("#,###,###.###"),

                                FirstInstalment = InstalmentContractValueDetail.FirstInstalment.ToString("#,###,###.###"),

                            };

                            // The affirmative flag is copied onto the maintenance contract on each
                            // render of this branch.
                            InstalmentMaintenanceContract.affirmative_quote = await _genericAttributeService.GetAttributeAsync<bool>(customer, ElevConstants.AffirmativeAttribute);

                            // UTC time of this render.
                            InstalmentMaintenanceContract.affirmative_quote_date = DateTime.UtcNow;
                            // Persisted before the view is returned.
                            await _elevMaintenanceContractServices.UpdateElevMaintenanceContractAsync(InstalmentMaintenanceContract);

                            // Renders the full model.
                            return View(ElevConstants.SignQuoteContractPayInstalmentPublicView, SignQuoteContractPayInstalmentModel);
                        }
                        else
                        {

                            // A failed check renders nothing and saves nothing.
                            return Content(string.Empty);

                        }
                    }
                    else
                    {
                        return Content(string.Empty);
                    }
                }
                else
                {
                    // The status matched none of the six stage ids, so the component renders empty
                    // content.
                    return Content(string.Empty);
                }
            }
        }
    }
}
