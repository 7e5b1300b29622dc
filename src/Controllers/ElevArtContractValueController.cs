/*
 * Drives the admin pages and JSON endpoints for contract values and the instalments that belong to
 * them: list grids, create, edit and delete screens, popups, and select-list data for cascading
 * dropdowns. The write actions check the ManageQuotesContracts permission, map the posted model
 * onto a new or loaded entity, and save it through its service. They then store per-language names
 * and PDF paths with UpdateAttributeLocalesAsync or UpdateLocalesAsync and write an activity log
 * entry. When an instalment is saved as newly paid, the instalment create and edit posts other
 * than EditInstalmentNoPopup queue e-mails through the Notify methods and
 * SendInstalmentNotificationAsync; the role groups are told only when it is the contract value's
 * sole paid instalment.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Web.Framework;
using Nop.Web.Framework.Mvc;
using Nop.Web.Framework.Controllers;
using Nop.Web.Areas.Admin.Controllers;
using Nop.Web.Framework.Extensions;
using Nop.Services.Security;
using System;
using System.Linq;
using System.Text;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Services.Logging;
using Nop.Services.Messages;
using Nop.Web.Framework.Models.Extensions;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using System.Threading.Tasks;
using Nop.Services.ExportImport;
using Nop.Core.Domain.Media;
using Nop.Services.Media;
using System.IO;
using Nop.Services.Common;
using Microsoft.AspNetCore.Http.Features;
using System.Collections.Generic;
using Nop.Web.Areas.Admin.Models.Common;
using Nop.Core.Domain.Catalog;
using Nop.Core.Caching;
using Nop.Core.Domain.Customers;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Customers;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevArtContractValueController : BaseAdminController
    {
        #region Fields

        private readonly ICustomerActivityService _customerActivityService;
        private readonly ICustomerService _customerService;
        /// <summary>
        /// Supplies IsNetworkPath and RootDir, the two settings that decide how the locale methods
        /// turn a posted PDF path into the stored virtual path.
        /// </summary>
        private readonly EevatorSettings _serverConfigSettings;
        private readonly IElevArtContractValueDetailService _elevArtContractValueDetailService;
        private readonly IElevArtContractValueModelFactory _elevArtContractValueModelFactory;
        private readonly IElevArtContractValueService _elevArtContractValueService;
        private readonly IElevContractService _elevContractService;
        private readonly IElevStageDetailService _elevStageDetailService;
        private readonly IElevStageService _elevStageService;
        /// <summary>
        /// Used only by SendInstalmentNotificationAsync, together with the message template and
        /// workflow message services, to pick the sending account for a notice.
        /// </summary>
        private readonly IEmailAccountService _emailAccountService;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Writes the per-language names, descriptions, bodies, payment conditions and PDF paths of
        /// contract values and instalments, one call per field and language.
        /// </summary>
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly IMessageTemplateService _messageTemplateService;
        private readonly INotificationService _notificationService;
        private readonly IPermissionService _permissionService;
        /// <summary>
        /// Used only by UpdatePictureSeoNamesAsync to find an instalment's PDF and signed PDF
        /// records and rename them.
        /// </summary>
        private readonly IPictureService _pictureService;
        /// <summary>
        /// Used only by Delete, to drop the cached list of all contract values after one is
        /// removed.
        /// </summary>
        private readonly IStaticCacheManager _staticCacheManager;
        /// <summary>
        /// Supplies the store name that fills the Store.Name token of each notification e-mail.
        /// </summary>
        private readonly IStoreContext _storeContext;
        /// <summary>
        /// Supplies the working language whose id is passed when a notification is queued.
        /// </summary>
        private readonly IWorkContext _workContext;
        private readonly IWorkflowMessageService _workflowMessageService;

        /// <summary>
        /// Path stored for a language that has no uploaded file: none
        /// </summary>
        private readonly string _dbPath = string.Empty;

        #endregion

        #region Ctor

        /// <summary>
        /// Keeps each injected service in its matching field; the Eevator settings are stored as
        /// _serverConfigSettings, the name the locale methods read.
        /// </summary>
        public ElevArtContractValueController(ICustomerActivityService customerActivityService,
            ICustomerService customerService,
            EevatorSettings eevatorSettings,
            IElevArtContractValueDetailService elevArtContractValueDetailService,
            IElevArtContractValueModelFactory elevArtContractValueModelFactory,
            IElevArtContractValueService elevArtContractValueService,
            IElevContractService elevContractService,
            IElevStageDetailService elevStageDetailService,
            IElevStageService elevStageService,
            IEmailAccountService emailAccountService,
            ILocalizationService localizationService,
            ILocalizedEntityService localizedEntityService,
            IMessageTemplateService messageTemplateService,
            INotificationService notificationService,
            IPermissionService permissionService,
            IPictureService pictureService,
            IStaticCacheManager staticCacheManager,
            IStoreContext storeContext,
            IWorkContext workContext,
            IWorkflowMessageService workflowMessageService)
        {
            _customerActivityService = customerActivityService;
            _customerService = customerService;
            _serverConfigSettings = eevatorSettings;
            _elevArtContractValueDetailService = elevArtContractValueDetailService;
            _elevArtContractValueModelFactory = elevArtContractValueModelFactory;
            _elevArtContractValueService = elevArtContractValueService;
            _elevContractService = elevContractService;
            _elevStageDetailService = elevStageDetailService;
            _elevStageService = elevStageService;
            _emailAccountService = emailAccountService;
            _localizationService = localizationService;
            _localizedEntityService = localizedEntityService;
            _messageTemplateService = messageTemplateService;
            _notificationService = notificationService;
            _permissionService = permissionService;
            _pictureService = pictureService;
            _staticCacheManager = staticCacheManager;
            _storeContext = storeContext;
            _workContext = workContext;
            _workflowMessageService = workflowMessageService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the SEO file name of an instalment's PDF and of its signed PDF to a name derived
        /// from the instalment's Name. Each missing file is skipped on its own, so an instalment
        /// with only a signed PDF still has that file renamed.
        /// </summary>
        protected virtual async Task UpdatePictureSeoNamesAsync(
            elev_art_contract_value_detail elevArtContractValueDetail)
        {
            var picture =
                await _pictureService.GetPdfPictureByElevArtContractValueDetailIdAsync(
                    elevArtContractValueDetail.Id);

            if (picture != null)
                await _pictureService.SetSeoFilenameAsync(picture.Id,
                    await _pictureService.GetPictureSeNameAsync(elevArtContractValueDetail.Name));

            // The same variable is reused for the signed PDF; its null check is independent of the
            // first lookup.
            picture =
                await _pictureService.GetSignedPdfPictureByElevArtContractValueDetailIdAsync(
                    elevArtContractValueDetail.Id);

            if (picture != null)
                await _pictureService.SetSeoFilenameAsync(picture.Id,
                    await _pictureService.GetPictureSeNameAsync(elevArtContractValueDetail.Name));

        }


        /// <summary>
        /// Sends the first-payment notice to every customer in the owner role, one e-mail each,
        /// with the same HTML body built for each recipient. The body gives the instalment's
        /// numbering within its contract value, its stage, the contract customer's full name and
        /// the instalment's localized name.
        /// </summary>
        protected virtual async Task NotifyOwnerGroupThatCustomerPayInstalmentAsync(
            elev_art_contract_value_detail elevArtContractValueDetail)
        {
            // The role is looked up by system name on each call; its Id is the only filter applied
            // to the customer query below.
            var ownerRole = await _customerService.GetCustomerRoleBySystemNameAsync(EevatorDefaults.OwnerRoleName);

            // With only customerRoleIds set, the query returns the members of that role; an empty
            // role means the loop below sends nothing.
            var authorizedMembers = await _customerService.GetAllCustomersAsync(customerRoleIds: new[] { ownerRole.Id });


            foreach (var authorizedMember in authorizedMembers)
            {

                // Builds an HTML fragment: notice text, a break, the bold name label, an opening
                // parenthesis, the instalment label, PayOrder, a slash, the number of instalments
                // of the same contract value, a dash, the localized stage name, the bold owner
                // label, the contract customer's full name, another break and the instalment's
                // localized name in bold parentheses. For PayOrder 2 of a contract value with 4
                // instalments the middle reads (label 2 / 4 - stage name ). A missing stage is
                // replaced by a blank elev_stage so the localization call still receives an
                // entity.
                var notinfo =
                    await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.Notification.YouAreAuthorizedMemberAndThatAllAuthorizedMembersPayMustNotifyWhenFirstOfThemPay")
                    + ":"
                    + "<BR>"
                    + "<B>"
                    + await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevArtContractValue.Fields.Name")
                    + ":"
                    + "</B>"
                    + "(" + await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevArtContractValueDetail.Fields.Instalment") + " " + elevArtContractValueDetail.PayOrder.ToString() + " / "
                    + (await _elevArtContractValueDetailService.GetElevArtContractValueDetailsByElevArtContractValueIdAsync(elevArtContractValueDetail.ElevArtContractValueId)).Count
                    + " " + "-" + " "
                    + await _localizationService.GetLocalizedAsync(
                        await _elevStageService.GetElevStageByIdAsync(elevArtContractValueDetail.ElevStageId) ?? new elev_stage(),
                        item => item.Name)
                    + " )"
                    + "<B>"
                    + " "
                    + await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevArtContractValue.Fields.OwnerIdentity")
                    + ":"
                    + "</B>"
                    + await _customerService.GetCustomerFullNameAsync(await GetInstalmentCustomerAsync(elevArtContractValueDetail))
                    + "<BR>"
                    + "<B>" + "(" 
                    + await _localizationService.GetLocalizedAsync(elevArtContractValueDetail, item => item.Name)
                     + ")" + "</B>";

                // The fragment travels as the Eevator.Message token of the owner-group template; a
                // member without an e-mail address, or no active template, means nothing is queued
                // for that member.
                await SendInstalmentNotificationAsync(EevatorDefaults.NOTIFY_OWNERGROUP_THAT_CUSTOMER_PAY_INSTALMENT_TEMPLATE, authorizedMember, notinfo);

            }

        }




        /// <summary>
        /// Sends the same first-payment notice as the owner-group method, but to each member of the
        /// contracts role and through the contract-group template.
        /// </summary>
        protected virtual async Task NotifyContractGroupThatCustomerPayInstalmentAsync(
            elev_art_contract_value_detail elevArtContractValueDetail)
        {
            var contractRole = await _customerService.GetCustomerRoleBySystemNameAsync(EevatorDefaults.ContractsRoleName);

            // Members are selected by the role id alone, exactly as for the owner group.
            var authorizedMembers = await _customerService.GetAllCustomersAsync(customerRoleIds: new[] { contractRole.Id });


            foreach (var authorizedMember in authorizedMembers)
            {

                // The body is identical to the owner-group notice, with the same numbering, stage,
                // customer name and instalment name parts, rebuilt for each member.
                var notinfo =
                    await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.Notification.YouAreAuthorizedMemberAndThatAllAuthorizedMembersPayMustNotifyWhenFirstOfThemPay")
                    + ":"
                    + "<BR>"
                    + "<B>"
                    + await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevArtContractValue.Fields.Name")
                    + ":"
                    + "</B>"
                    + "(" + await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevArtContractValueDetail.Fields.Instalment") + " " + elevArtContractValueDetail.PayOrder.ToString() + " / "
                    + (await _elevArtContractValueDetailService.GetElevArtContractValueDetailsByElevArtContractValueIdAsync(elevArtContractValueDetail.ElevArtContractValueId)).Count
                    + " " + "-" + " "
                    + await _localizationService.GetLocalizedAsync(
                        await _elevStageService.GetElevStageByIdAsync(elevArtContractValueDetail.ElevStageId) ?? new elev_stage(),
                        item => item.Name)
                    + " )"
                    + "<B>"
                    + " "
                    + await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevArtContractValue.Fields.OwnerIdentity")
                    + ":"
                    + "</B>"
                    + await _customerService.GetCustomerFullNameAsync(await GetInstalmentCustomerAsync(elevArtContractValueDetail))
                    + "<BR>"
                    + "<B>" + "("
                    + await _localizationService.GetLocalizedAsync(elevArtContractValueDetail, item => item.Name)
                     + ")" + "</B>";

                // Only the template name differs from the other group notices.
                await SendInstalmentNotificationAsync(EevatorDefaults.NOTIFY_CONTRACTGROUP_THAT_CUSTOMER_PAY_INSTALMENT_TEMPLATE, authorizedMember, notinfo);

            }

        }





        /// <summary>
        /// Sends the first-payment notice to each member of the installations role through the
        /// install-group template; the body matches the owner-group notice.
        /// </summary>
        protected virtual async Task NotifyInstallGroupThatCustomerPayInstalmentAsync(
            elev_art_contract_value_detail elevArtContractValueDetail)
        {
            var installRole = await _customerService.GetCustomerRoleBySystemNameAsync(EevatorDefaults.InstallaionsRoleName);

            // Members are selected by the role id alone, as for the other groups.
            var authorizedMembers = await _customerService.GetAllCustomersAsync(customerRoleIds: new[] { installRole.Id });


            foreach (var authorizedMember in authorizedMembers)
            {

                var notinfo =
                    await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.Notification.YouAreAuthorizedMemberAndThatAllAuthorizedMembersPayMustNotifyWhenFirstOfThemPay")
                    + ":"
                    + "<BR>"
                    + "<B>"
                    + await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevArtContractValue.Fields.Name")
                    + ":"
                    + "</B>"
                    + "(" + await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevArtContractValueDetail.Fields.Instalment") + " " + elevArtContractValueDetail.PayOrder.ToString() + " / "
                    + (await _elevArtContractValueDetailService.GetElevArtContractValueDetailsByElevArtContractValueIdAsync(elevArtContractValueDetail.ElevArtContractValueId)).Count
                    + " " + "-" + " "
                    + await _localizationService.GetLocalizedAsync(
                        await _elevStageService.GetElevStageByIdAsync(elevArtContractValueDetail.ElevStageId) ?? new elev_stage(),
                        item => item.Name)
                    + " )"
                    + "<B>"
                    + " "
                    + await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevArtContractValue.Fields.OwnerIdentity")
                    + ":"
                    + "</B>"
                    + await _customerService.GetCustomerFullNameAsync(await GetInstalmentCustomerAsync(elevArtContractValueDetail))
                    + "<BR>"
                    + "<B>" + "("
                    + await _localizationService.GetLocalizedAsync(elevArtContractValueDetail, item => item.Name)
                     + ")" + "</B>";

                // Uses the install-group template; nothing is queued for a member with no e-mail
                // address.
                await SendInstalmentNotificationAsync(EevatorDefaults.NOTIFY_INSTALLGROUP_THAT_CUSTOMER_PAY_INSTALMENT_TEMPLATE, authorizedMember, notinfo);

            }

        }






        /// <summary>
        /// Thanks the contract's own customer for a paid instalment. The e-mail goes out only when
        /// that customer is also a member of the install-customers role, because the method walks
        /// that role's members and sends only to the one whose id matches the contract customer.
        /// </summary>
        protected virtual async Task NotifyCustomerThanksForPayInstalmentAsync(
            elev_art_contract_value_detail elevArtContractValueDetail)
        {
            var customerRole = await _customerService.GetCustomerRoleBySystemNameAsync(EevatorDefaults.InstallCustomersRoleName);

            var customers = await _customerService.GetAllCustomersAsync(customerRoleIds: new[] { customerRole.Id });

            // Resolved once before the loop; null when no contract holds this instalment's
            // contract value.
            var vCustomer
                = await GetInstalmentCustomerAsync(elevArtContractValueDetail);

            foreach (var customer in customers)
            {

                // Comparing an int with a null int? yields false, so a null contract customer
                // never matches and nothing is sent.
                if (customer.Id == vCustomer?.Id)
                {

                    // The body opens with the thank-you notice instead of the group notice text;
                    // the rest matches the group notices, including the contract customer's name,
                    // which is fetched again here.
                    var notinfo =
                        await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.Notification.ThankForPayInstalmenet")
                        + ":"
                        + "<BR>"
                        + "<B>"
                        + await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevArtContractValue.Fields.Name")
                        + ":"
                        + "</B>"
                        + "(" + await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevArtContractValueDetail.Fields.Instalment") + " " + elevArtContractValueDetail.PayOrder.ToString() + " / "
                        + (await _elevArtContractValueDetailService.GetElevArtContractValueDetailsByElevArtContractValueIdAsync(elevArtContractValueDetail.ElevArtContractValueId)).Count
                        + " " + "-" + " "
                        + await _localizationService.GetLocalizedAsync(
                            await _elevStageService.GetElevStageByIdAsync(elevArtContractValueDetail.ElevStageId) ?? new elev_stage(),
                            item => item.Name)
                        + " )"
                        + "<B>"
                        + " "
                        + await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevArtContractValue.Fields.OwnerIdentity")
                        + ":"
                        + "</B>"
                        + await _customerService.GetCustomerFullNameAsync(await GetInstalmentCustomerAsync(elevArtContractValueDetail))
                        + "<BR>"
                        + "<B>" + "("
                        + await _localizationService.GetLocalizedAsync(elevArtContractValueDetail, item => item.Name)
                         + ")" + "</B>";

                    // Goes through the thank-you template to the matched member only.
                    await SendInstalmentNotificationAsync(EevatorDefaults.NOTIFY_CUSTOMER_THANKS_FOR_PAY_INSTALMENT_TEMPLATE, customer, notinfo);
                }
            }

        }

        /// <summary>
        /// Stores the per-language PDF paths, name, description and body of a contract value. For
        /// each locale it turns the posted file path (paths) and signed file path (singedPaths)
        /// into virtual paths and saves them as virtual_physical_path and
        /// signed_virtual_physical_path; an empty input stores _dbPath instead. The entity must
        /// already be inserted, because every value is saved against it and the locale's language
        /// id.
        /// </summary>
        protected virtual async Task UpdateAttributeLocalesAsync(
            elev_art_contract_value elevArtContractValue,
            ElevArtContractValueModel model)
        {
            //get and save network path of file
            //remember all file uplod control must have Path appended in its file upload identity

            foreach (var localized in model.Locales)
            {
                // Unsigned PDF path posted for this language; when it is null or empty the whole
                // rebuild below is skipped and _dbPath is stored for both paths.
                var value = localized.paths;

                // Signed PDF path for the same language; it also carries the noPath and
                // noSignedPath markers that suppress building either path in the first block.
                var value2 = localized.singedPaths;

                    if (!string.IsNullOrEmpty(value))
                    {
                        // Trimmed so surrounding spaces do not end up in the split parts or in the
                        // stored path.
                        value = value.Trim();

                        //construct new virtual path
                        var parts = value.Split(new[] { "_", ".pdf" }, StringSplitOptions.RemoveEmptyEntries);

                        // The rebuilt name opens with a double quote and the last part closes it,
                        // so the whole name ends up wrapped in quotes.
                        var pdfBuilder = new StringBuilder("\"");

                        var i = 0;
                        // Rejoins the parts with underscores and adds a single .pdf at the end;
                        // empty parts are dropped, so doubled underscores collapse. Example:
                        // a_b_c.pdf splits into a, b, c and rebuilds to "a_b_c.pdf". The checks
                        // run last-part first: with one part only the last-part case runs, giving
                        // "_a.pdf"; with two parts the first part is also the next-to-last, so it
                        // too gets an underscore, giving "_a_b.pdf".
                        for (i = 0; i < parts.Count(); i++)
                        {
                            if (i == (parts.Count() - 1))
                            {
                                pdfBuilder.Append("_");
                                pdfBuilder.Append(parts[i]);
                                pdfBuilder.Append(".pdf");
                                pdfBuilder.Append("\"");
                                break;
                            }

                            // Next-to-last part gets a leading underscore; continue skips the
                            // first-part case even when this is also index 0.
                            if (i == parts.Count() - 2)
                            {
                                pdfBuilder.Append("_");
                                pdfBuilder.Append(parts[i]);
                                continue;
                            }

                            // First part of three or more is appended with no leading underscore.
                            if (i == 0)
                            {
                                pdfBuilder.Append(parts[i]);
                                continue;
                            }

                            // Every middle part is joined with a leading underscore.
                            pdfBuilder.Append("_");
                            pdfBuilder.Append(parts[i]);

                        }


                        // Removes every Fixed and splits the quoted name at the bin$ and
                        // clientapp$ markers; only the piece after the last marker, or the whole
                        // name when neither occurs, is used, and only by the local-path branches.
                        var virtualPathParts = pdfBuilder.Replace("Fixed", "").ToString().Split(new[] { "bin$", "clientapp$" }, StringSplitOptions.RemoveEmptyEntries);

                        var virtualPathBuilder = new StringBuilder();


                        var parts4 = new string[] { };

                        // Stays empty when the noPath marker suppresses the unsigned path, and is
                        // then saved as it is.
                        var virtualhPath = string.Empty;

                        // Network storage rebuilds the path from RootDir; local storage builds it
                        // from the marker piece of the quoted name.
                        if (_serverConfigSettings.IsNetworkPath)
                        {

                            // The unsigned path is built unless the signed-path value contains the
                            // noPath marker.
                            if (!value2.Contains("noPath"))
                            {
                                // Splitting at userfiles and taking the last piece keeps whatever
                                // follows the last userfiles in the raw path.
                                parts4 = value.Split(new[] { "userfiles" }, StringSplitOptions.RemoveEmptyEntries);

                                virtualhPath = (_serverConfigSettings.RootDir + "userfiles" + parts4[parts4.Count() - 1]).Replace(@"\", "/").Replace("Fixed", "");

                            }


                        }
                        else
                        {


                            // Local storage follows the same noPath rule as the network branch.
                            if (!value2.Contains("noPath"))
                            {
                                parts4 = value.Split(new[] { "userfiles" }, StringSplitOptions.RemoveEmptyEntries);
                                // Joins the piece after the last bin$ or clientapp$ marker in the
                                // quoted name, the word userfiles, and the text after the last
                                // userfiles in the raw path.
                                virtualPathBuilder.Append(virtualPathParts[virtualPathParts.Count() - 1]);
                                virtualPathBuilder.Append("userfiles");
                                virtualPathBuilder.Append(parts4[parts4.Count() - 1]);

                                // Doubled slashes collapse to one and every backslash becomes a
                                // dot, so the result holds no backslashes.
                                virtualPathBuilder.Replace("//", "/").Replace("\\", ".");

                                virtualhPath = virtualPathBuilder.ToString().Replace("Fixed", "");
                            }
                          

                        }

                        // Written on every pass through this branch, even when the path stayed
                        // empty.
                        await _localizedEntityService.SaveLocalizedValueAsync(elevArtContractValue,
                        x => x.virtual_physical_path,
                        virtualhPath.Replace("Fixed", ""),
                        localized.LanguageId);


                        // The signed path is built the same way from the signed value, skipped by
                        // the noSignedPath marker; when skipped, virtualhPath still holds the
                        // unsigned result.
                        if (_serverConfigSettings.IsNetworkPath)
                        {

                            if (!value2.Contains("noSignedPath"))
                            {
                                parts4 = value2.Split(new[] { "userfiles" }, StringSplitOptions.RemoveEmptyEntries);

                                virtualhPath = (_serverConfigSettings.RootDir + "userfiles" + parts4[parts4.Count() - 1]).Replace(@"\", "/").Replace("Fixed", "");
                            }
                          

                        }
                        else
                        {


                            if (!value2.Contains("noSignedPath"))
                            {
                                parts4 = value2.Split(new[] { "userfiles" }, StringSplitOptions.RemoveEmptyEntries);
                                // Cleared because the builder still holds the unsigned path built
                                // above.
                                virtualPathBuilder.Clear();
                                virtualPathBuilder.Append(virtualPathParts[virtualPathParts.Count() - 1]);
                                virtualPathBuilder.Append("userfiles");
                                virtualPathBuilder.Append(parts4[parts4.Count() - 1]);

                                virtualPathBuilder.Replace("//", "/").Replace("\\", ".");

                                virtualhPath = virtualPathBuilder.ToString().Replace("Fixed", "");
                            }

                           

                        }

                        // The signed block below writes signed_virtual_physical_path again for the
                        // same language, and that later write is the one that remains.
                        await _localizedEntityService.SaveLocalizedValueAsync(elevArtContractValue,
                      x => x.signed_virtual_physical_path,
                      virtualhPath.Replace("Fixed", ""),
                      localized.LanguageId);
                    }
                    else
                    {

                        // vValue is always empty, so both saves store _dbPath.
                        var vValue = "";

                        await _localizedEntityService.SaveLocalizedValueAsync(elevArtContractValue,
                            x => x.virtual_physical_path,
                            (string.IsNullOrEmpty(vValue)) ? _dbPath : vValue,
                            localized.LanguageId);

                        await _localizedEntityService.SaveLocalizedValueAsync(elevArtContractValue,
                            x => x.signed_virtual_physical_path,
                            (string.IsNullOrEmpty(vValue)) ? _dbPath : vValue,
                            localized.LanguageId);

                    }


                    // Rebuilds the signed path from the signed value alone with the same steps as
                    // above, without consulting the noSignedPath marker.
                    if (!string.IsNullOrEmpty(value2))
                    {
                        value2 = value2.Trim();

                        //construct new virtual path
                        var parts = value2.Split(new[] { "_", ".pdf" }, StringSplitOptions.RemoveEmptyEntries);

                        // Same quoted-name rebuild as for the unsigned path, applied to the signed
                        // value.
                        var pdfBuilder = new StringBuilder("\"");

                        var i = 0;
                        for (i = 0; i < parts.Count(); i++)
                        {
                            if (i == (parts.Count() - 1))
                            {
                                pdfBuilder.Append("_");
                                pdfBuilder.Append(parts[i]);
                                pdfBuilder.Append(".pdf");
                                pdfBuilder.Append("\"");
                                break;
                            }

                            if (i == parts.Count() - 2)
                            {
                                pdfBuilder.Append("_");
                                pdfBuilder.Append(parts[i]);
                                continue;
                            }

                            if (i == 0)
                            {
                                pdfBuilder.Append(parts[i]);
                                continue;
                            }

                            pdfBuilder.Append("_");
                            pdfBuilder.Append(parts[i]);

                        }


                        var virtualPathParts = pdfBuilder.Replace("Fixed", "").ToString().Split(new[] { "bin$", "clientapp$" }, StringSplitOptions.RemoveEmptyEntries);

                        var virtualPathBuilder = new StringBuilder();


                        var parts4 = new string[] { };

                        var virtualhPath = string.Empty;



                        // Network rule: RootDir + userfiles + the text after the last userfiles,
                        // backslashes turned to slashes; local rule: marker piece + userfiles +
                        // that text, with slashes collapsed and backslashes turned to dots.
                        if (_serverConfigSettings.IsNetworkPath)
                        {

                            parts4 = value2.Split(new[] { "userfiles" }, StringSplitOptions.RemoveEmptyEntries);

                            virtualhPath = (_serverConfigSettings.RootDir + "userfiles" + parts4[parts4.Count() - 1]).Replace(@"\", "/").Replace("Fixed", "");

                        }
                        else
                        {
                            parts4 = value2.Split(new[] { "userfiles" }, StringSplitOptions.RemoveEmptyEntries);
                            virtualPathBuilder.Append(virtualPathParts[virtualPathParts.Count() - 1]);
                            virtualPathBuilder.Append("userfiles");
                            virtualPathBuilder.Append(parts4[parts4.Count() - 1]);

                            virtualPathBuilder.Replace("//", "/").Replace("\\", ".");

                            virtualhPath = virtualPathBuilder.ToString().Replace("Fixed", "");

                        }

                        // Final write of the signed path for this language.
                        await _localizedEntityService.SaveLocalizedValueAsync(elevArtContractValue,
                        x => x.signed_virtual_physical_path,
                        virtualhPath.Replace("Fixed", ""),
                        localized.LanguageId);

                    }
                    else
                    {

                        // vpValue is always empty, so _dbPath is stored as the signed path.
                        var vpValue = "";

                        await _localizedEntityService.SaveLocalizedValueAsync(elevArtContractValue,
                            x => x.signed_virtual_physical_path,
                            (string.IsNullOrEmpty(vpValue)) ? _dbPath : vpValue,
                            localized.LanguageId);

                    }


                // Name, description and body are saved for every locale, whether or not any path
                // was posted.
                await _localizedEntityService.SaveLocalizedValueAsync(elevArtContractValue,
                    x => x.Name,
                    localized.Name,
                    localized.LanguageId);

                await _localizedEntityService.SaveLocalizedValueAsync(elevArtContractValue,
                    x => x.Description,
                    localized.Description,
                    localized.LanguageId);

                await _localizedEntityService.SaveLocalizedValueAsync(elevArtContractValue,
                    x => x.Body,
                    localized.Body,
                    localized.LanguageId);
            }
        }



        /// <summary>
        /// Does for an instalment what UpdateAttributeLocalesAsync does for a contract value: per
        /// locale it builds and saves virtual_physical_path and signed_virtual_physical_path from
        /// paths and singedPaths under the same marker, network and local rules, then saves Name
        /// and PaymentCondition. The instalment must already be saved, since each value is keyed to
        /// it and the locale's language id.
        /// </summary>
        protected virtual async Task UpdateLocalesAsync(
            elev_art_contract_value_detail elevArtContractValueDetail,
            ElevArtContractValueDetailModel model)
        {
            //get and save network path of file
            //remember all file uplod control must have Path appended in its file upload identity

            foreach (var localized in model.Locales)
            {
                // Unsigned path for this language; when null or empty, the unsigned path receives
                // _dbPath.
                var value = localized.paths;

                // Signed path, also read for the noPath and noSignedPath markers.
                var value2 = localized.singedPaths;

                    if (!string.IsNullOrEmpty(value))
                    {
                        value = value.Trim();

                        //construct new virtual path
                        var parts = value.Split(new[] { "_", ".pdf" }, StringSplitOptions.RemoveEmptyEntries);

                        // Quoted rebuild of the file name, identical to the contract-value version
                        // and its worked example.
                        var pdfBuilder = new StringBuilder("\"");

                        var i = 0;
                        for (i = 0; i < parts.Count(); i++)
                        {
                            if (i == (parts.Count() - 1))
                            {
                                pdfBuilder.Append("_");
                                pdfBuilder.Append(parts[i]);
                                pdfBuilder.Append(".pdf");
                                pdfBuilder.Append("\"");
                                break;
                            }

                            if (i == parts.Count() - 2)
                            {
                                pdfBuilder.Append("_");
                                pdfBuilder.Append(parts[i]);
                                continue;
                            }

                            if (i == 0)
                            {
                                pdfBuilder.Append(parts[i]);
                                continue;
                            }

                            pdfBuilder.Append("_");
                            pdfBuilder.Append(parts[i]);

                        }


                        // Keeps the piece after the last bin$ or clientapp$ marker, used only by
                        // the local branches.
                        var virtualPathParts = pdfBuilder.Replace("Fixed", "").ToString().Split(new[] { "bin$", "clientapp$" }, StringSplitOptions.RemoveEmptyEntries);

                        var virtualPathBuilder = new StringBuilder();


                        var parts4 = new string[] { };

                        var virtualhPath = string.Empty;

                        // With IsNetworkPath set the result is RootDir + userfiles + the text
                        // after the last userfiles, with backslashes turned to slashes.
                        if (_serverConfigSettings.IsNetworkPath)
                        {
                            if (!value2.Contains("noPath"))
                            {
                                parts4 = value.Split(new[] { "userfiles" }, StringSplitOptions.RemoveEmptyEntries);

                                virtualhPath = (_serverConfigSettings.RootDir + "userfiles" + parts4[parts4.Count() - 1]).Replace(@"\", "/").Replace("Fixed", "");
                            }


                        }
                        else
                        {


                            // Local rule: marker piece + userfiles + tail, then doubled slashes
                            // collapse and backslashes become dots.
                            if (!value2.Contains("noPath"))
                            {
                                parts4 = value.Split(new[] { "userfiles" }, StringSplitOptions.RemoveEmptyEntries);
                                virtualPathBuilder.Append(virtualPathParts[virtualPathParts.Count() - 1]);
                                virtualPathBuilder.Append("userfiles");
                                virtualPathBuilder.Append(parts4[parts4.Count() - 1]);

                                virtualPathBuilder.Replace("//", "/").Replace("\\", ".");

                                virtualhPath = virtualPathBuilder.ToString().Replace("Fixed", "");
                            }

                             

                        }

                        // Unsigned path saved for this language; empty if the noPath marker
                        // suppressed it.
                        await _localizedEntityService.SaveLocalizedValueAsync(elevArtContractValueDetail,
                        x => x.virtual_physical_path,
                        virtualhPath.Replace("Fixed", ""),
                        localized.LanguageId);


                        // noSignedPath in the signed value skips rebuilding, leaving the unsigned
                        // result in virtualhPath.
                        if (_serverConfigSettings.IsNetworkPath)
                        {

                            if (!value2.Contains("noSignedPath"))
                            {
                                parts4 = value2.Split(new[] { "userfiles" }, StringSplitOptions.RemoveEmptyEntries);

                                virtualhPath = (_serverConfigSettings.RootDir + "userfiles" + parts4[parts4.Count() - 1]).Replace(@"\", "/").Replace("Fixed", "");
                            }
                                

                        }
                        else
                        {


                            if (!value2.Contains("noSignedPath"))
                            {
                                parts4 = value2.Split(new[] { "userfiles" }, StringSplitOptions.RemoveEmptyEntries);
                                // Builder reset before it is reused for the signed path.
                                virtualPathBuilder.Clear();
                                virtualPathBuilder.Append(virtualPathParts[virtualPathParts.Count() - 1]);
                                virtualPathBuilder.Append("userfiles");
                                virtualPathBuilder.Append(parts4[parts4.Count() - 1]);

                                virtualPathBuilder.Replace("//", "/").Replace("\\", ".");

                                virtualhPath = virtualPathBuilder.ToString().Replace("Fixed", "");
                            }

                                

                        }

                        // Replaced by the signed block below, which writes
                        // signed_virtual_physical_path again for the same language.
                        await _localizedEntityService.SaveLocalizedValueAsync(elevArtContractValueDetail,
                      x => x.signed_virtual_physical_path,
                      virtualhPath.Replace("Fixed", ""),
                      localized.LanguageId);
                    }
                    else
                    {

                        // No unsigned path posted: both fields receive _dbPath because vValue is
                        // always empty.
                        var vValue = "";

                        await _localizedEntityService.SaveLocalizedValueAsync(elevArtContractValueDetail,
                            x => x.virtual_physical_path,
                            (string.IsNullOrEmpty(vValue)) ? _dbPath : vValue,
                            localized.LanguageId);

                        await _localizedEntityService.SaveLocalizedValueAsync(elevArtContractValueDetail,
                            x => x.signed_virtual_physical_path,
                            (string.IsNullOrEmpty(vValue)) ? _dbPath : vValue,
                            localized.LanguageId);

                    }


                    // Rebuilds the signed path from the signed value alone; the noSignedPath
                    // marker is not consulted here.
                    if (!string.IsNullOrEmpty(value2))
                    {
                        value2 = value2.Trim();

                        //construct new virtual path
                        var parts = value2.Split(new[] { "_", ".pdf" }, StringSplitOptions.RemoveEmptyEntries);

                        var pdfBuilder = new StringBuilder("\"");

                        var i = 0;
                        for (i = 0; i < parts.Count(); i++)
                        {
                            if (i == (parts.Count() - 1))
                            {
                                pdfBuilder.Append("_");
                                pdfBuilder.Append(parts[i]);
                                pdfBuilder.Append(".pdf");
                                pdfBuilder.Append("\"");
                                break;
                            }

                            if (i == parts.Count() - 2)
                            {
                                pdfBuilder.Append("_");
                                pdfBuilder.Append(parts[i]);
                                continue;
                            }

                            if (i == 0)
                            {
                                pdfBuilder.Append(parts[i]);
                                continue;
                            }

                            pdfBuilder.Append("_");
                            pdfBuilder.Append(parts[i]);

                        }


                        var virtualPathParts = pdfBuilder.Replace("Fixed", "").ToString().Split(new[] { "bin$", "clientapp$" }, StringSplitOptions.RemoveEmptyEntries);

                        var virtualPathBuilder = new StringBuilder();


                        var parts4 = new string[] { };

                        var virtualhPath = string.Empty;



                        // Network or local rule, exactly as for the unsigned path.
                        if (_serverConfigSettings.IsNetworkPath)
                        {

                            parts4 = value2.Split(new[] { "userfiles" }, StringSplitOptions.RemoveEmptyEntries);

                            virtualhPath = (_serverConfigSettings.RootDir + "userfiles" + parts4[parts4.Count() - 1]).Replace(@"\", "/").Replace("Fixed", "");

                        }
                        else
                        {
                            parts4 = value2.Split(new[] { "userfiles" }, StringSplitOptions.RemoveEmptyEntries);
                            virtualPathBuilder.Append(virtualPathParts[virtualPathParts.Count() - 1]);
                            virtualPathBuilder.Append("userfiles");
                            virtualPathBuilder.Append(parts4[parts4.Count() - 1]);

                            virtualPathBuilder.Replace("//", "/").Replace("\\", ".");

                            virtualhPath = virtualPathBuilder.ToString().Replace("Fixed", "");

                        }

                        // Last write of the signed path for this language.
                        await _localizedEntityService.SaveLocalizedValueAsync(elevArtContractValueDetail,
                        x => x.signed_virtual_physical_path,
                        virtualhPath.Replace("Fixed", ""),
                        localized.LanguageId);

                    }
                    else
                    {

                        // Empty signed value: _dbPath is stored, since vpValue is always empty.
                        var vpValue = "";

                        await _localizedEntityService.SaveLocalizedValueAsync(elevArtContractValueDetail,
                            x => x.signed_virtual_physical_path,
                            (string.IsNullOrEmpty(vpValue)) ? _dbPath : vpValue,
                            localized.LanguageId);

                    }


                // Name and PaymentCondition are saved for each locale regardless of the paths.
                await _localizedEntityService.SaveLocalizedValueAsync(elevArtContractValueDetail,
                    x => x.Name,
                    localized.Name,
                    localized.LanguageId);

                await _localizedEntityService.SaveLocalizedValueAsync(elevArtContractValueDetail,
                    x => x.PaymentCondition,
                    localized.PaymentCondition,
                    localized.LanguageId);
            }
        }

        /// <summary>
        /// Gets the customer of the contract that holds the instalment's contract value; null when no contract holds it
        /// </summary>
        protected virtual async Task<Customer> GetInstalmentCustomerAsync(elev_art_contract_value_detail elevArtContractValueDetail)
        {
            // The contract is found by the contract value id, so every instalment of one contract
            // value resolves to the same customer.
            var elevContract = await _elevContractService.GetElevContractByContractValueIdAsync(elevArtContractValueDetail.ElevArtContractValueId);

            return elevContract == null ? null : await _customerService.GetCustomerByIdAsync(elevContract.CustomerId);
        }

        /// <summary>
        /// Queues the e-mail of the message template to the customer, the notice text as its message
        /// </summary>
        protected virtual async Task SendInstalmentNotificationAsync(string messageTemplateName, Customer customer, string notinfo)
        {
            // Only an active template with the given name is used; when several are active, the
            // first one in the service's order wins.
            var messageTemplate = (await _messageTemplateService.GetMessageTemplatesByNameAsync(messageTemplateName)).FirstOrDefault(template => template.IsActive);
            // No active template or no recipient address: the method returns without queuing
            // anything and without an error.
            if (messageTemplate == null || string.IsNullOrEmpty(customer?.Email))
                return;

            // Falls back to the first configured e-mail account when the template's own account id
            // finds none; with no accounts at all emailAccount stays null.
            var emailAccount = await _emailAccountService.GetEmailAccountByIdAsync(messageTemplate.EmailAccountId)
                ?? (await _emailAccountService.GetAllEmailAccountsAsync()).FirstOrDefault();
            var customerName = await _customerService.GetCustomerFullNameAsync(customer);
            // Three tokens feed the template: store name, recipient full name and the notice body.
            // The third Token argument marks the body as never HTML-encoded, so its <B> and <BR>
            // tags reach the e-mail as markup.
            var tokens = new List<Token>
            {
                new Token("Store.Name", (await _storeContext.GetCurrentStoreAsync()).Name),
                new Token("Customer.FullName", customerName),
                new Token("Eevator.Message", notinfo, true)
            };

            // Queued in the current working language, addressed to the customer's e-mail and full
            // name.
            await _workflowMessageService.SendNotificationAsync(messageTemplate, emailAccount,
                (await _workContext.GetWorkingLanguageAsync()).Id, tokens, customer.Email, customerName);
        }
        #endregion
        /// <summary>
        /// Returns every stage as JSON select-list items for a dropdown, text from the trimmed Name
        /// and value from the Id.
        /// </summary>
        public virtual IActionResult GetAllElevStagesProjected()
        {
            //prepare available elevstages

            var availableElevStages = _elevStageService.GetAllElevStagesProjected();


            IList<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> selectListItems =
                new List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem>();

            foreach (var elevStage in availableElevStages)
            {
                // Trims Name so surrounding spaces do not appear in the option text.
                selectListItems.Add(new SelectListItem() { Text = elevStage.Name.Trim(), Value = elevStage.Id.ToString() });
            }

            return Json(selectListItems);
        }






        /// <summary>
        /// Returns the details of one stage as JSON select-list items (StageNote as text, Id as
        /// value) for a cascading dropdown. addAsterisk true adds a * entry when the stage has no
        /// details, and addSelectStateItem true puts a localized prompt at the top.
        /// </summary>
        public virtual async Task<IActionResult> GetAllElevStageDetailsProjectedAsync(string stageId,
            bool? addSelectStateItem, bool? addAsterisk)
        {
            // An empty id is rejected here; a non-numeric one throws from Convert.ToInt32 below.
            if (string.IsNullOrEmpty(stageId))
                throw new ArgumentNullException(nameof(stageId));

            //prepare available elevStages
            var availableElevStageDetailsFull = await _elevStageDetailService.GetElevStageDetailsByElevStageIdAsync(Convert.ToInt32(stageId));

            // Distinct uses the default equality of the detail entity type.
            var availableElevStageDetails = availableElevStageDetailsFull
                .ToList()
                .Distinct();

            IList<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> selectListItems =
                   availableElevStageDetails.Select(
                       item => new SelectListItem(item.StageNote, item.Id.ToString())).ToList();

            // addAsterisk false with no details replaces the list with a fresh query minus the
            // first result; a null addAsterisk enters neither asterisk branch.
            if (addAsterisk == false)
            {
                //first level of projects
                if (!string.IsNullOrEmpty(stageId) && (availableElevStageDetails.Count() == 0))
                {
                    // Except removes the details already in the first result, again by the
                    // entity's default equality.
                    selectListItems =
                        (await _elevStageDetailService.GetElevStageDetailsByElevStageIdAsync(Convert.ToInt32(stageId))).Except(
                            availableElevStageDetails).Select(item => new SelectListItem(item.StageNote, item.Id.ToString())).ToList();
                }
            }


            if (addAsterisk == true)
            {
                //first level of projects
                if (!string.IsNullOrEmpty(stageId) && availableElevStageDetails.Count() == 0)
                {
                    // The interpolated {0} formats the integer zero, so this entry's value is the
                    // string 0, the same value the select prompt carries.
                    selectListItems.Add(new SelectListItem { Text = "*", Value = $"{0}" });
                }
            }
            //insert special item for default value

            if (addSelectStateItem == true)
            {
                //project not selected yet
                if (addAsterisk == true)
                {
                    // With addAsterisk true the prompt is added whenever the detail query returns
                    // a list, even an empty one; with both flags true and no details the list
                    // holds the prompt first and the asterisk after.
                    if (await _elevStageDetailService.GetElevStageDetailsByElevStageIdAsync(Convert.ToInt32(stageId)) != null)
                    {
                        //insert state for default value
                        var defaultItemText =
                            await _localizationService.GetResourceAsync(
                                "Plugins.FenriNia.Eevator.ElevArtContractValueDetail.Fields.Instalment.Select");
                        selectListItems.Insert(0,
                            new SelectListItem
                            {
                                Text = defaultItemText,
                                Value = "0",
                                Disabled = false,
                            });
                    }
                }
                else
                {
                    //project selected
                    if ((await _elevStageDetailService.GetElevStageDetailsByElevStageIdAsync(Convert.ToInt32(stageId))).Except(
                        availableElevStageDetails) != null)
                    {
                        //insert state for default value
                        var defaultItemText =
                            await _localizationService.GetResourceAsync(
                                "Plugins.FenriNia.Eevator.ElevArtContractValueDetail.Fields.Instalment.Select");
                        // Except never returns null, so when addAsterisk is false or null this
                        // path always inserts the prompt at index 0.
                        selectListItems.Insert(0,
                            new SelectListItem
                            {
                                Text = defaultItemText,
                                Value = "0",
                                Disabled = false,
                            });
                    }
                }
            }

            return Json(selectListItems);
        }
        /// <summary>
        /// Default route of the controller; sends the browser to the contract value list.
        /// </summary>
        public virtual IActionResult Index()
        {
            return RedirectToAction("List");
        }


        /// <summary>
        /// Shows the contract value list page built from a fresh search model.
        /// </summary>
        public virtual async Task<IActionResult> List()
        {
            // Without ManageQuotesContracts the access-denied view is returned instead of the
            // page.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //prepare model
            var model = await _elevArtContractValueModelFactory.PrepareElevArtContractValueSearchModelAsync(new ElevArtContractValueSearchModel());

            // Views are addressed by their full plugin path.
            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractValue/List.cshtml", model);
        }


        /// <summary>
        /// Grid data for the list page: the factory applies the posted search model and the result
        /// is returned as JSON; a failed permission check returns the DataTables access-denied JSON
        /// rather than a view.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevArtContractValueList(ElevArtContractValueSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevArtContractValueModelFactory.PrepareElevArtContractValueListModelAsync(searchModel);

            var jsonResult = Json(model);

            return jsonResult;
        }


        /// <summary>
        /// Payments page: shows the instalment list view with a blank instalment search model.
        /// </summary>
        public virtual async Task<IActionResult> ListPayments()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //prepare model
            var model = await _elevArtContractValueModelFactory.PrepareElevArtContractValueDetailSearchModelAsync(new ElevArtContractValueDetailSearchModel());

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractValueDetail/List.cshtml", model);
        }


        /// <summary>
        /// Grid data for the payments page, prepared by the factory's payments list method and
        /// returned as JSON.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ListPayments(ElevArtContractValueDetailSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevArtContractValueModelFactory.PrepareElevArtContractValueDetailPaymentsListModelAsync(searchModel);

            var jsonResult = Json(model);

            return jsonResult;
        }

        /// <summary>
        /// Create form for a contract value, prepared from an empty model with no entity.
        /// </summary>
        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //prepare model
            var model = await _elevArtContractValueModelFactory.PrepareElevArtContractValueModelAsync(new ElevArtContractValueModel(), null);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractValue/Create.cshtml", model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing when the form was posted with the
        /// save-continue button.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevArtContractValueModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            // Invalid input skips the save and redisplays the form with the posted values prepared
            // again.
            if (ModelState.IsValid)
            {
                // Maps the posted model to a new entity.
                var elevArtContractValue = model.ToEntity<elev_art_contract_value>();
                // Inserted before the locales are written, because each localized value is stored
                // against the entity's id.
                await _elevArtContractValueService.InsertElevArtContractValueAsync(elevArtContractValue);



                await UpdateAttributeLocalesAsync(elevArtContractValue, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevArtContractValue",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevArtContractValue"), elevArtContractValue.Id), elevArtContractValue);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Catalog.Attributes.CheckoutAttributes.Added"));

                // A plain save returns to the list; save-continue opens the new record's edit page
                // with showtour set.
                if (!continueEditing)
                    return RedirectToAction("List");

                return RedirectToAction("Edit", new { id = elevArtContractValue.Id, showtour = true });
            }

            //prepare model
            model = await _elevArtContractValueModelFactory.PrepareElevArtContractValueModelAsync(model, null, true);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractValue/Create.cshtml", model);
        }

        /// <summary>
        /// Edit form for one contract value; an unknown id sends the browser back to the list
        /// instead of an error page.
        /// </summary>
        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //try to get a elev art contract value with the specified id
            var elevArtContractValue = await _elevArtContractValueService.GetElevArtContractValueByIdAsync(id);
            if (elevArtContractValue == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevArtContractValueModelFactory.PrepareElevArtContractValueModelAsync(null, elevArtContractValue);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractValue/Edit.cshtml", model);
        }


        /// <summary>
        /// Saves an edited contract value; FormValueRequired limits this action to posts from the
        /// save or save-continue buttons.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevArtContractValueModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //try to get a Art contract value with the specified id
            var elevArtContractValue = await _elevArtContractValueService.GetElevArtContractValueByIdAsync(model.Id);
            // The record is loaded before validation, so an unknown id redirects to the list even
            // when the input is invalid.
            if (elevArtContractValue == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // Copies the posted fields onto the loaded entity instead of creating a new one,
                // so the update keeps its id.
                elevArtContractValue = model.ToEntity(elevArtContractValue);

                await _elevArtContractValueService.UpdateElevArtContractValueAsync(elevArtContractValue);

                await UpdateAttributeLocalesAsync(elevArtContractValue, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevArtContractValue",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevArtContractValue"), elevArtContractValue.Id), elevArtContractValue);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevArtContractValue.Updated"));

                // Save-continue reloads the edit page; otherwise the list is shown.
                if (!continueEditing)
                    return RedirectToAction("List");

                return RedirectToAction("Edit", new { id = elevArtContractValue.Id });
            }


            //prepare model
            model = await _elevArtContractValueModelFactory.PrepareElevArtContractValueModelAsync(model, elevArtContractValue, true);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractValue/Edit.cshtml", model);
        }

        /// <summary>
        /// Deletes one contract value, logs it and removes the cached list of all contract values,
        /// so a later read is not served from that cache.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //try to get a elev art contract value with the specified id
            var elevArtContractValue = await _elevArtContractValueService.GetElevArtContractValueByIdAsync(id);
            // An unknown id redirects to the list without deleting or logging.
            if (elevArtContractValue == null)
                return RedirectToAction("List");

            // Deletion happens before logging; the entity object is still in memory, so its id is
            // available for the log text.
            await _elevArtContractValueService.DeleteElevArtContractValueAsync(elevArtContractValue);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevArtContractValue",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevArtContractValue"), elevArtContractValue.Id), elevArtContractValue);

            //invalidate the cache for ADMIN
            await _staticCacheManager.RemoveAsync(_staticCacheManager.PrepareKeyForDefaultCache(EevatorCacheKeysDefaults.ElevArtContractValueAllCacheKey));

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevArtContractValue.Deleted"));
            return RedirectToAction("List");
        }

        /// <summary>
        /// Instalment grid for one contract value; an unknown parent id throws instead of
        /// redirecting.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevArtContractValueDetails(ElevArtContractValueDetailSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return await AccessDeniedDataTablesJson();

            //try to get a elev art contract value with the specified id
            var elevArtContractValue = await _elevArtContractValueService.GetElevArtContractValueByIdAsync(searchModel.ElevArtContractValueId);
            if (elevArtContractValue == null)
                throw new ArgumentException("No elev art contract value found with the specified id");

            //prepare model
            var model = await _elevArtContractValueModelFactory.PrepareElevArtContractValueDetailListModelAsync(searchModel,
                elevArtContractValue);

            var jsonResult = Json(model);

            return jsonResult;
        }

        /// <summary>
        /// Opens the create-instalment popup for the given contract value; an unknown id redirects
        /// to the list.
        /// </summary>
        public virtual async Task<IActionResult> ElevArtContractValueDetailCreatePopup(int elevArtContractValueId)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //try to get a elev art contract value with the specified id
            var elevArtContractValue = await _elevArtContractValueService.GetElevArtContractValueByIdAsync(elevArtContractValueId);
            if (elevArtContractValue == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevArtContractValueModelFactory.PrepareElevArtContractValueDetailModelAsync(new ElevArtContractValueDetailModel(),
                elevArtContractValue, null);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractValueDetail/Create.cshtml", model);
        }

        /// <summary>
        /// Saves a new instalment from the popup, writes its locales, logs it and sends payment
        /// notices when it is created already paid.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevArtContractValueDetailCreatePopup(ElevArtContractValueDetailModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //try to get a elev art contract value with the specified id
            var elevArtContractValue = await _elevArtContractValueService.GetElevArtContractValueByIdAsync(model.ElevArtContractValueId);
            // A missing parent throws here, unlike the GET action, which redirects.
            if (elevArtContractValue == null)
                throw new ArgumentException("No elev_art_contract_value found with the specified id");

            if (ModelState.IsValid)
            {
                var elevArtContractValueDetail = model.ToEntity<elev_art_contract_value_detail>();

                //insert the instalment
                await _elevArtContractValueDetailService.InsertElevArtContractValueDetailAsync(elevArtContractValueDetail);

                //common part
                await UpdateLocalesAsync(elevArtContractValueDetail, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevArtContractValueDetail",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevArtContractValueDetail"), elevArtContractValueDetail.Id), elevArtContractValueDetail);

                // The paid count is taken after the insert, so it includes the new instalment.
                // Example: instalments 1 and 2 unpaid and the new one paid gives a count of 1, so
                // the customer and all three role groups are notified; if instalment 1 was already
                // paid the count is 2 and only the customer is thanked.
                if (elevArtContractValueDetail.PaidOff && (await _elevArtContractValueDetailService.GetElevArtContractValueDetailsByElevArtContractValueIdAsync(elevArtContractValueDetail.ElevArtContractValueId)).Count(instalment => instalment.PaidOff) == 1)
                {
                    await NotifyCustomerThanksForPayInstalmentAsync(elevArtContractValueDetail);

                    // Group notices follow the customer notice in a fixed order: install,
                    // contract, owner.
                    await NotifyInstallGroupThatCustomerPayInstalmentAsync(elevArtContractValueDetail);
                    await NotifyContractGroupThatCustomerPayInstalmentAsync(elevArtContractValueDetail);
                    await NotifyOwnerGroupThatCustomerPayInstalmentAsync(elevArtContractValueDetail);
                }
                else if (elevArtContractValueDetail.PaidOff)
                {
                    await NotifyCustomerThanksForPayInstalmentAsync(elevArtContractValueDetail);
                }
                // The parent contract value is saved again after the instalment changes, with no
                // changes made to it in this action.
                await _elevArtContractValueService.UpdateElevArtContractValueAsync(elevArtContractValue);
            }


            // Success sets RefreshPage and hands the Create view a blank model; failure prepares
            // the posted model again and shows it with its errors.
            if (ModelState.IsValid)
            {
                ViewBag.RefreshPage = true;

                return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractValueDetail/Create.cshtml", new ElevArtContractValueDetailModel());
            }

            //prepare model
            model = await _elevArtContractValueModelFactory.PrepareElevArtContractValueDetailModelAsync(model, elevArtContractValue, null, true);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractValueDetail/Create.cshtml", model);
        }

        /// <summary>
        /// Opens the edit-instalment popup; an unknown instalment or parent redirects to the
        /// contract value list.
        /// </summary>
        public virtual async Task<IActionResult> ElevArtContractValueDetailEditPopup(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //try to get a elev art contract value detail with the specified id
            var elevArtContractValueDetail = await _elevArtContractValueDetailService.GetElevArtContractValueDetailByIdAsync(id);
            if (elevArtContractValueDetail == null)
                return RedirectToAction("List");

            //try to get a elev art contract value with the specified id
            var elevArtContractValue = await _elevArtContractValueService.GetElevArtContractValueByIdAsync(elevArtContractValueDetail.ElevArtContractValueId);
            if (elevArtContractValue == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevArtContractValueModelFactory.PrepareElevArtContractValueDetailModelAsync(null,
                elevArtContractValue, elevArtContractValueDetail);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractValueDetail/Edit.cshtml", model);
        }

        /// <summary>
        /// Saves an edited instalment from the popup and sends payment notices when the edit marks
        /// it as paid.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevArtContractValueDetailEditPopup(ElevArtContractValueDetailModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //try to get a elev art contract value detail with the specified id
            var elevArtContractValueDetail = await _elevArtContractValueDetailService.GetElevArtContractValueDetailByIdAsync(model.Id);
            // Unknown instalment or parent throws in the post, whereas the GET redirects.
            if (elevArtContractValueDetail == null)
                throw new ArgumentException("No elev_art_contract_value_detail found with the specified id");

            //try to get a elev art contract value with the specified id
            var elevArtContractValue = await _elevArtContractValueService.GetElevArtContractValueByIdAsync(elevArtContractValueDetail.ElevArtContractValueId);
            if (elevArtContractValue == null)
                throw new ArgumentException("No elev_art_contract_value found with the specified id");

            // Read before the posted values are mapped onto the entity, because ToEntity
            // overwrites PaidOff.
            var paidOffBefore = elevArtContractValueDetail.PaidOff;
            if (ModelState.IsValid)
            {
                elevArtContractValueDetail = model.ToEntity(elevArtContractValueDetail);
                await _elevArtContractValueDetailService.UpdateElevArtContractValueDetailAsync(elevArtContractValueDetail);

                //common part
                await UpdateLocalesAsync(elevArtContractValueDetail, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevArtContractValueDetail",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevArtContractValueDetail"), elevArtContractValueDetail.Id), elevArtContractValueDetail);

                // True only for an unpaid-to-paid change; unpaid-to-unpaid, paid-to-paid and
                // paid-to-unpaid send nothing.
                if ((model.PaidOff != paidOffBefore) &&
                    (!paidOffBefore) &&
                    (model.PaidOff))
                {
                    // Counted after the update, so this instalment is included: a count of 1 means
                    // it is the contract value's only paid instalment, and the role groups are
                    // told as well as the customer.
                    if ((await _elevArtContractValueDetailService.GetElevArtContractValueDetailsByElevArtContractValueIdAsync(elevArtContractValueDetail.ElevArtContractValueId)).Count(instalment => instalment.PaidOff) == 1)
                    {
                        await NotifyCustomerThanksForPayInstalmentAsync(elevArtContractValueDetail);

                        await NotifyInstallGroupThatCustomerPayInstalmentAsync(elevArtContractValueDetail);
                        await NotifyContractGroupThatCustomerPayInstalmentAsync(elevArtContractValueDetail);
                        await NotifyOwnerGroupThatCustomerPayInstalmentAsync(elevArtContractValueDetail);
                    }
                    else
                    {
                        // Any further paid instalment thanks only the customer.
                        await NotifyCustomerThanksForPayInstalmentAsync(elevArtContractValueDetail);
                    }
                }

                // The parent is saved again with no changes made here, then the locale values are
                // written a second time from the same model.
                await _elevArtContractValueService.UpdateElevArtContractValueAsync(elevArtContractValue);


                await UpdateLocalesAsync(elevArtContractValueDetail, model);
            }

            // On success the popup view is returned with RefreshPage set and a blank model.
            if (ModelState.IsValid)
            {
                ViewBag.RefreshPage = true;

                return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractValueDetail/Edit.cshtml", new ElevArtContractValueDetailModel());
            }

            //prepare model
            model = await _elevArtContractValueModelFactory.PrepareElevArtContractValueDetailModelAsync(model,
                elevArtContractValue, elevArtContractValueDetail, true);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractValueDetail/Edit.cshtml", model);
        }


        /// <summary>
        /// Same as the edit popup GET, under a separate action name.
        /// </summary>
        public virtual async Task<IActionResult> EditInstalment(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //try to get a elev art contract value detail with the specified id
            var elevArtContractValueDetail = (await _elevArtContractValueDetailService.GetElevArtContractValueDetailByIdAsync(id));
            if (elevArtContractValueDetail == null)
                return RedirectToAction("List");

            //try to get a elev art contract value with the specified id
            var elevArtContractValue = await _elevArtContractValueService.GetElevArtContractValueByIdAsync(elevArtContractValueDetail.ElevArtContractValueId);
            if (elevArtContractValue == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevArtContractValueModelFactory.PrepareElevArtContractValueDetailModelAsync(null,
                elevArtContractValue, elevArtContractValueDetail);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractValueDetail/Edit.cshtml", model);
        }

        /// <summary>
        /// Same flow as the edit popup post, except that the parent contract value is not saved
        /// again and the locales are written once.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> EditInstalment(ElevArtContractValueDetailModel model)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //try to get a elev art contract value detail with the specified id
            var elevArtContractValueDetail = await _elevArtContractValueDetailService.GetElevArtContractValueDetailByIdAsync(model.Id);
            if (elevArtContractValueDetail == null)
                throw new ArgumentException("No elev_art_contract_value_detail found with the specified id");

            //try to get a elev art contract value with the specified id
            var elevArtContractValue = await _elevArtContractValueService.GetElevArtContractValueByIdAsync(elevArtContractValueDetail.ElevArtContractValueId);
            if (elevArtContractValue == null)
                throw new ArgumentException("No elev_art_contract_value found with the specified id");

            // Captured before mapping so the unpaid-to-paid change can be detected.
            var paidOffBefore = elevArtContractValueDetail.PaidOff;
            if (ModelState.IsValid)
            {
                elevArtContractValueDetail = model.ToEntity(elevArtContractValueDetail);
                await _elevArtContractValueDetailService.UpdateElevArtContractValueDetailAsync(elevArtContractValueDetail);

                //common part
                await UpdateLocalesAsync(elevArtContractValueDetail, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevArtContractValueDetail",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevArtContractValueDetail"), elevArtContractValueDetail.Id), elevArtContractValueDetail);

                // Unpaid-to-paid only; the paid count below includes this instalment.
                if ((model.PaidOff != paidOffBefore) &&
                    (!paidOffBefore) &&
                    (model.PaidOff))
                {
                    if ((await _elevArtContractValueDetailService.GetElevArtContractValueDetailsByElevArtContractValueIdAsync(elevArtContractValueDetail.ElevArtContractValueId)).Count(instalment => instalment.PaidOff) == 1)
                    {
                        await NotifyCustomerThanksForPayInstalmentAsync(elevArtContractValueDetail);

                        await NotifyInstallGroupThatCustomerPayInstalmentAsync(elevArtContractValueDetail);
                        await NotifyContractGroupThatCustomerPayInstalmentAsync(elevArtContractValueDetail);
                        await NotifyOwnerGroupThatCustomerPayInstalmentAsync(elevArtContractValueDetail);
                    }
                    else
                    {
                        await NotifyCustomerThanksForPayInstalmentAsync(elevArtContractValueDetail);
                    }
                }
            }

            // Success returns the Edit view with RefreshPage set and a blank model.
            if (ModelState.IsValid)
            {
                ViewBag.RefreshPage = true;

                return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractValueDetail/Edit.cshtml", new ElevArtContractValueDetailModel());
            }

            //prepare model
            model = await _elevArtContractValueModelFactory.PrepareElevArtContractValueDetailModelAsync(model,
                elevArtContractValue, elevArtContractValueDetail, true);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractValueDetail/Edit.cshtml", model);
        }

        //refund
        public virtual async Task<IActionResult> EditInstalmentNoPopup(int id)
        {
            // Full-page edit of one instalment; an unknown instalment or parent redirects to the
            // list.
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //try to get a elev art contract value detail with the specified id
            var elevArtContractValueDetail = (await _elevArtContractValueDetailService.GetElevArtContractValueDetailByIdAsync(id));
            if (elevArtContractValueDetail == null)
                return RedirectToAction("List");

            //try to get a elev art contract value with the specified id
            var elevArtContractValue = await _elevArtContractValueService.GetElevArtContractValueByIdAsync(elevArtContractValueDetail.ElevArtContractValueId);
            if (elevArtContractValue == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevArtContractValueModelFactory.PrepareElevArtContractValueDetailModelAsync(null,
                elevArtContractValue, elevArtContractValueDetail);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractValueDetail/Edit.cshtml", model);
        }

        /// <summary>
        /// Saves an instalment from the full page and redirects back to the same page. Unlike the
        /// popup posts, it sends no payment notices even when PaidOff changes.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> EditInstalmentNoPopup(ElevArtContractValueDetailModel model, string ReturnUrl)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //try to get a elev art contract value detail with the specified id
            var elevArtContractValueDetail = await _elevArtContractValueDetailService.GetElevArtContractValueDetailByIdAsync(model.Id);
            if (elevArtContractValueDetail == null)
                throw new ArgumentException("No elev_art_contract_value_detail found with the specified id");

            //try to get a elev art contract value with the specified id
            var elevArtContractValue = await _elevArtContractValueService.GetElevArtContractValueByIdAsync(elevArtContractValueDetail.ElevArtContractValueId);
            if (elevArtContractValue == null)
                throw new ArgumentException("No elev_art_contract_value found with the specified id");

            var paidOffBefore = elevArtContractValueDetail.PaidOff;
            if (ModelState.IsValid)
            {
                // Maps the posted fields onto the loaded instalment before it is updated and its
                // locales rewritten.
                elevArtContractValueDetail = model.ToEntity(elevArtContractValueDetail);
                await _elevArtContractValueDetailService.UpdateElevArtContractValueDetailAsync(elevArtContractValueDetail);

                //common part
                await UpdateLocalesAsync(elevArtContractValueDetail, model);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevArtContractValueDetail",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevArtContractValueDetail"), elevArtContractValueDetail.Id), elevArtContractValueDetail);
            }

            if (ModelState.IsValid)
            {
                // A blank or whitespace ReturnUrl is left out of the redirect; otherwise it is
                // passed along as a route value.
                if (String.IsNullOrWhiteSpace(ReturnUrl))
                {
                    return RedirectToAction("EditInstalmentNoPopup", new { id = model.Id });
                }
                return RedirectToAction("EditInstalmentNoPopup", new { id = model.Id, ReturnUrl = ReturnUrl });
            }

            //prepare model
            model = await _elevArtContractValueModelFactory.PrepareElevArtContractValueDetailModelAsync(model,
                elevArtContractValue, elevArtContractValueDetail, true);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractValueDetail/Edit.cshtml", model);
        }


        /// <summary>
        /// Deletes one instalment and logs it; an unknown id redirects to the list.
        /// </summary>
        [HttpPost]
        public virtual async Task<IActionResult> ElevArtContractValueDetailDelete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageQuotesContracts))
                return AccessDeniedView();

            //try to get a elev art contract value detail with the specified id
            var elevArtContractValueDetail = await _elevArtContractValueDetailService.GetElevArtContractValueDetailByIdAsync(id);
            if (elevArtContractValueDetail == null)
                return RedirectToAction("List");

            // Only the instalment is removed; the parent contract value is not saved again here.
            await _elevArtContractValueDetailService.DeleteElevArtContractValueDetailAsync(elevArtContractValueDetail);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevArtContractValueDetail",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevArtContractValueDetail"), elevArtContractValueDetail.Id), elevArtContractValueDetail);

            // Returns an empty JSON result for the grid's delete call.
            return new NullJsonResult();
        }

        /// <summary>
        /// Returns the instalments of one contract value as JSON select-list items, Name as text
        /// and Id as value, with optional asterisk and prompt entries that both carry the value 0.
        /// </summary>
        public virtual async Task<IActionResult> GetElevArtContractValueDetailsByElevArtContractValueId(string elevArtContractValueId,
            bool? addSelectStateItem, bool? addAsterisk)
        {
            // An empty id is rejected; a non-numeric one throws from Convert.ToInt32.
            if (string.IsNullOrEmpty(elevArtContractValueId))
                throw new ArgumentNullException(nameof(elevArtContractValueId));

            //prepare available elevArtContractValueDetails
            var elevArtContractValue = await _elevArtContractValueService.GetElevArtContractValueByIdAsync(Convert.ToInt32(elevArtContractValueId));


            // Queried by the loaded contract value's Id, the same number as the parsed input.
            var availableElevArtContractValueDetails =
                await _elevArtContractValueDetailService.GetElevArtContractValueDetailsByElevArtContractValueIdAsync(
                    elevArtContractValue.Id);

            IList<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> selectListItems =
                   availableElevArtContractValueDetails.Select(
                       item => new SelectListItem(item.Name, item.Id.ToString())).ToList();

            // addAsterisk false with no instalments rebuilds the list from a fresh query minus the
            // first result.
            if (addAsterisk == false)
            {
                //first level of projects
                if (!string.IsNullOrEmpty(elevArtContractValueId) && (availableElevArtContractValueDetails.Count() == 0))
                {
                    selectListItems =
                        (await _elevArtContractValueDetailService.GetElevArtContractValueDetailsByElevArtContractValueIdAsync(
                            Convert.ToInt32(elevArtContractValueId))).Except(
                            availableElevArtContractValueDetails).Select(item => new SelectListItem(item.Name, item.Id.ToString())).ToList();
                }
            }

            // Unlike the stage endpoint, the asterisk is added whenever the query returns a list,
            // empty or not, not only when there are no instalments.
            if (addAsterisk == true)
            {
                //first level of projects
                if (!string.IsNullOrEmpty(elevArtContractValueId) &&
                    await _elevArtContractValueDetailService.GetElevArtContractValueDetailsByElevArtContractValueIdAsync(Convert.ToInt32(elevArtContractValueId)) != null)
                {
                    selectListItems.Add(new SelectListItem { Text = "*", Value = $"{0}" });
                }
            }

            //insert special item for default value
            if (addSelectStateItem == true)
            {
                //project not selected yet
                if (addAsterisk == true)
                {
                    // With both flags true the prompt goes first and the asterisk, when added,
                    // stays last.
                    if (await _elevArtContractValueDetailService.GetElevArtContractValueDetailsByElevArtContractValueIdAsync(Convert.ToInt32(elevArtContractValueId)) != null)
                    {
                        //insert state for default value
                        var defaultItemText =
                            await _localizationService.GetResourceAsync(
                                "Plugins.FenriNia.Eevator.ElevArtContractValueDetail.Fields.Instalment.Select");
                        selectListItems.Insert(0,
                            new SelectListItem
                            {
                                Text = defaultItemText,
                                Value = "0",
                                Disabled = false,
                            });
                    }
                }
                else
                {
                    //project selected
                    if ((await _elevArtContractValueDetailService.GetElevArtContractValueDetailsByElevArtContractValueIdAsync(Convert.ToInt32(elevArtContractValueId))).Except(
                        availableElevArtContractValueDetails) != null)
                    {
                        //insert state for default value
                        var defaultItemText =
                            await _localizationService.GetResourceAsync(
                                "Plugins.FenriNia.Eevator.ElevArtContractValueDetail.Fields.Instalment.Select");
                        // Except never returns null, so with addAsterisk false or null the prompt
                        // is always inserted at index 0.
                        selectListItems.Insert(0,
                            new SelectListItem
                            {
                                Text = defaultItemText,
                                Value = "0",
                                Disabled = false,
                            });
                    }
                }
            }

            return Json(selectListItems);
        }
    }
}
