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

namespace Nop.Plugin.FenriNia.Eevator.Controllers
{
    public partial class ElevArtContractValueController : BaseAdminController
    {
        #region Methods

        protected virtual async Task UpdatePictureSeoNamesAsync(
            elev_art_contract_value_detail elevArtContractValueDetail)
        {
            var picture =
                await _pictureService.GetPdfPictureByElevArtContractValueDetailIdAsync(
                    elevArtContractValueDetail.Id);

            if (picture != null)
                await _pictureService.SetSeoFilenameAsync(picture.Id,
                    await _pictureService.GetPictureSeNameAsync(elevArtContractValueDetail.Name));

            picture =
                await _pictureService.GetSignedPdfPictureByElevArtContractValueDetailIdAsync(
                    elevArtContractValueDetail.Id);

            if (picture != null)
                await _pictureService.SetSeoFilenameAsync(picture.Id,
                    await _pictureService.GetPictureSeNameAsync(elevArtContractValueDetail.Name));

        }


        protected virtual async Task NotifyOwnerGroupThatCustomerPayInstalmentAsync(
            elev_art_contract_value_detail elevArtContractValueDetail)
        {
            var ownerRole = await _customerService.GetCustomerRoleBySystemNameAsync(_group_DefaultValueSettings.OwnerGroupRoleSystemName);

            var authorizedMembers = await _customerService.GetAllCustomersAsync(customerRoleIds: new[] { ownerRole.Id });


            foreach (var authorizedMember in authorizedMembers)
            {

                elevArtContractValueDetail.vContractedCustomers
                = await _xcontract_WorkflowService.GetContractedCustomersByContractIdAsync(await _contract_ProjectService.GetContractIdByProjectIdAsync(elevArtContractValueDetail.project_id));


                var notinfo =
                    await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.Notification.YouAreAuthorizedMemberAndThatAllAuthorizedMembersPayMustNotifyWhenFirstOfThemPay")
                    + ":"
                    + "<BR>"
                    + "<B>"
                    + await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevArtContractValue.Fields.Name")
                    + ":"
                    + "</B>"
                    + "(" + await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevArtContractValueDetail.Fields.Instalment") + " " + elevArtContractValueDetail.instalment_number.ToString() + " / "
                    + await _xcontract_Art_Mechanical_TermService.GetMaxInstalmentOfContractArtMechanicalTermByContractIdAsync(elevArtContractValueDetail.contract_id)
                    + " " + "-" + " "
                    + await _localizationService.GetLocalizedAsync(
                        await _xart_Mechanical_Term_Progress_StageService.GetArtMechanicalTermProgressStageByIdAsync(elevArtContractValueDetail.art_mechanical_term_progress_stage_id),
                        item => item.title)
                    + " )"
                    + "<B>"
                    + " "
                    + await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevArtContractValue.Fields.OwnerIdentity")
                    + ":"
                    + "</B>"
                    + elevArtContractValueDetail.vOwnerIdentity
                    + "<BR>"
                    + "<B>" + "(" 
                    + await _localizationService.GetRequestResourceByRecordIdentityAsync(
                        (await _subSystemService.GetRequestSubSystemBySystemNameAsync(
                            _sub_system_DefaultValueSettings.ElevArtMaintainContractSubSystemName))
                       .Id, elevArtContractValueDetail.Id)
                     + ")" + "</B>";

                await _notificationService.SendFromInnerSystemMessageAsync(
                  await _localizationService.GetLocalizedAsync(
                      await _requestRepairTaskStateService.GetRequestRepairTaskStateByIdAsync(
                          (await _requestRepairTaskService.GetLastRequestRepairTaskAsync(
                              await _requestRepairService.GetLastRequestRepairAsync(elevArtContractValueDetail.Id,
                                  elevArtContractValueDetail.project_id,
                                  1))).request_repair_task_state_id), item => item.title),
                  elevArtContractValueDetail.vOwners,
                  elevArtContractValueDetail.vContractedCustomers,
                  elevArtContractValueDetail.vInstalCustomers,
                  "",
                  notinfo,
                  0,
                  0,
                  (await _customerService.GetCustomerRolesAsync(customer: authorizedMember)).First().Id,
                  "",
                  elevArtContractValueDetail.Id,
                  "",
                  "",
                  string.IsNullOrEmpty(elevArtContractValueDetail.owner_seen) ?
                    context_DefaultValueSettings.ElevArtMaintainContractOwnerSeenColumnName :
                    elevArtContractValueDetail.owner_seen,
                  _sub_system_DefaultValueSettings.ElevArtMaintainContractSubSystemName
                  );

            }

        }




        protected virtual async Task NotifyContractGroupThatCustomerPayInstalmentAsync(
            elev_art_contract_value_detail elevArtContractValueDetail)
        {
            var contractRole = await _customerService.GetCustomerRoleBySystemNameAsync(_group_DefaultValueSettings.ContractGroupRoleSystemName);

            var authorizedMembers = await _customerService.GetAllCustomersAsync(customerRoleIds: new[] { contractRole.Id });


            foreach (var authorizedMember in authorizedMembers)
            {

                elevArtContractValueDetail.vContractedCustomers
                = await _xcontract_WorkflowService.GetContractedCustomersByContractIdAsync(await _contract_ProjectService.GetContractIdByProjectIdAsync(elevArtContractValueDetail.project_id));


                var notinfo =
                    await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.Notification.YouAreAuthorizedMemberAndThatAllAuthorizedMembersPayMustNotifyWhenFirstOfThemPay")
                    + ":"
                    + "<BR>"
                    + "<B>"
                    + await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevArtContractValue.Fields.Name")
                    + ":"
                    + "</B>"
                    + "(" + await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevArtContractValueDetail.Fields.Instalment") + " " + elevArtContractValueDetail.instalment_number.ToString() + " / "
                    + await _xcontract_Art_Mechanical_TermService.GetMaxInstalmentOfContractArtMechanicalTermByContractIdAsync(elevArtContractValueDetail.contract_id)
                    + " " + "-" + " "
                    + await _localizationService.GetLocalizedAsync(
                        await _xart_Mechanical_Term_Progress_StageService.GetArtMechanicalTermProgressStageByIdAsync(elevArtContractValueDetail.art_mechanical_term_progress_stage_id),
                        item => item.title)
                    + " )"
                    + "<B>"
                    + " "
                    + await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevArtContractValue.Fields.OwnerIdentity")
                    + ":"
                    + "</B>"
                    + elevArtContractValueDetail.vOwnerIdentity
                    + "<BR>"
                    + "<B>" + "("
                    + await _localizationService.GetRequestResourceByRecordIdentityAsync(
                        (await _subSystemService.GetRequestSubSystemBySystemNameAsync(
                            _sub_system_DefaultValueSettings.ElevArtMaintainContractSubSystemName))
                       .Id, elevArtContractValueDetail.Id)
                     + ")" + "</B>";

                await _notificationService.SendFromInnerSystemMessageAsync(
                  await _localizationService.GetLocalizedAsync(
                      await _requestRepairTaskStateService.GetRequestRepairTaskStateByIdAsync(
                          (await _requestRepairTaskService.GetLastRequestRepairTaskAsync(
                              await _requestRepairService.GetLastRequestRepairAsync(elevArtContractValueDetail.Id,
                                  elevArtContractValueDetail.project_id,
                                  1))).request_repair_task_state_id), item => item.title),
                  elevArtContractValueDetail.vOwners,
                  elevArtContractValueDetail.vContractedCustomers,
                  elevArtContractValueDetail.vInstalCustomers,
                  "",
                  notinfo,
                  0,
                  0,
                  (await _customerService.GetCustomerRolesAsync(customer: authorizedMember)).First().Id,
                  "",
                  elevArtContractValueDetail.Id,
                  "",
                  "",
                  string.IsNullOrEmpty(elevArtContractValueDetail.contract_seen) ?
                    context_DefaultValueSettings.ElevArtMaintainContractOwnerSeenColumnName :
                    elevArtContractValueDetail.contract_seen,
                  _sub_system_DefaultValueSettings.ElevArtMaintainContractSubSystemName
                  );

            }

        }





        protected virtual async Task NotifyInstallGroupThatCustomerPayInstalmentAsync(
            elev_art_contract_value_detail elevArtContractValueDetail)
        {
            var installRole = await _customerService.GetCustomerRoleBySystemNameAsync(_group_DefaultValueSettings.InstallationGroupRoleSystemName);

            var authorizedMembers = await _customerService.GetAllCustomersAsync(customerRoleIds: new[] { installRole.Id });


            foreach (var authorizedMember in authorizedMembers)
            {

                elevArtContractValueDetail.vInstalCustomers
                = await _xinstallation_commencement_WorkflowService.GetInstalCustomersByProjectIdAsync(elevArtContractValueDetail.project_id);


                var notinfo =
                    await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.Notification.YouAreAuthorizedMemberAndThatAllAuthorizedMembersPayMustNotifyWhenFirstOfThemPay")
                    + ":"
                    + "<BR>"
                    + "<B>"
                    + await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevArtContractValue.Fields.Name")
                    + ":"
                    + "</B>"
                    + "(" + await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevArtContractValueDetail.Fields.Instalment") + " " + elevArtContractValueDetail.instalment_number.ToString() + " / "
                    + await _xcontract_Art_Mechanical_TermService.GetMaxInstalmentOfContractArtMechanicalTermByContractIdAsync(elevArtContractValueDetail.contract_id)
                    + " " + "-" + " "
                    + await _localizationService.GetLocalizedAsync(
                        await _xart_Mechanical_Term_Progress_StageService.GetArtMechanicalTermProgressStageByIdAsync(elevArtContractValueDetail.art_mechanical_term_progress_stage_id),
                        item => item.title)
                    + " )"
                    + "<B>"
                    + " "
                    + await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevArtContractValue.Fields.OwnerIdentity")
                    + ":"
                    + "</B>"
                    + elevArtContractValueDetail.vOwnerIdentity
                    + "<BR>"
                    + "<B>" + "("
                    + await _localizationService.GetRequestResourceByRecordIdentityAsync(
                        (await _subSystemService.GetRequestSubSystemBySystemNameAsync(
                            _sub_system_DefaultValueSettings.ElevArtMaintainContractSubSystemName))
                       .Id, elevArtContractValueDetail.Id)
                     + ")" + "</B>";

                await _notificationService.SendFromInnerSystemMessageAsync(
                  await _localizationService.GetLocalizedAsync(
                      await _requestRepairTaskStateService.GetRequestRepairTaskStateByIdAsync(
                          (await _requestRepairTaskService.GetLastRequestRepairTaskAsync(
                              await _requestRepairService.GetLastRequestRepairAsync(elevArtContractValueDetail.Id,
                                  elevArtContractValueDetail.project_id,
                                  1))).request_repair_task_state_id), item => item.title),
                  elevArtContractValueDetail.vOwners,
                  elevArtContractValueDetail.vContractedCustomers,
                  elevArtContractValueDetail.vInstalCustomers,
                  "",
                  notinfo,
                  0,
                  0,
                  (await _customerService.GetCustomerRolesAsync(customer: authorizedMember)).First().Id,
                  "",
                  elevArtContractValueDetail.Id,
                  "",
                  "",
                  string.IsNullOrEmpty(elevArtContractValueDetail.install_seen) ?
                    context_DefaultValueSettings.ElevArtMaintainContractOwnerSeenColumnName :
                    elevArtContractValueDetail.install_seen,
                  _sub_system_DefaultValueSettings.ElevArtMaintainContractSubSystemName
                  );

            }

        }






        protected virtual async Task NotifyCustomerThanksForPayInstalmentAsync(
            elev_art_contract_value_detail elevArtContractValueDetail)
        {
            var customerRole = await _customerService.GetCustomerRoleBySystemNameAsync(_group_DefaultValueSettings.CustomerRoleSystemName);

            var customers = await _customerService.GetAllCustomersAsync(customerRoleIds: new[] { customerRole.Id });

            elevArtContractValueDetail.vCustomer
                = await _xcustomerService.GetCustomerByIdAsync(elevArtContractValueDetail.customer_id);

            foreach (var customer in customers)
            {

                if (customer.Id == elevArtContractValueDetail.vCustomer.Id)
                {
                    elevArtContractValueDetail.vContractedCustomers.Add(elevArtContractValueDetail.vCustomer);
                    elevArtContractValueDetail.vContractedCustomers.Add(await _customerService.GetCustomerByIdAsync((await _contract_ProjectService.GetContractByIdAsync(await _contract_ProjectService.GetContractIdByProjectIdAsync(elevArtContractValueDetail.project_id))).sign_customer_id));

                    var notinfo =
                        await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.Notification.ThankForPayInstalmenet")
                        + ":"
                        + "<BR>"
                        + "<B>"
                        + await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevArtContractValue.Fields.Name")
                        + ":"
                        + "</B>"
                        + "(" + await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevArtContractValueDetail.Fields.Instalment") + " " + elevArtContractValueDetail.instalment_number.ToString() + " / "
                        + await _xcontract_Art_Mechanical_TermService.GetMaxInstalmentOfContractArtMechanicalTermByContractIdAsync(elevArtContractValueDetail.contract_id)
                        + " " + "-" + " "
                        + await _localizationService.GetLocalizedAsync(
                            await _xart_Mechanical_Term_Progress_StageService.GetArtMechanicalTermProgressStageByIdAsync(elevArtContractValueDetail.art_mechanical_term_progress_stage_id),
                            item => item.title)
                        + " )"
                        + "<B>"
                        + " "
                        + await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevArtContractValue.Fields.OwnerIdentity")
                        + ":"
                        + "</B>"
                        + elevArtContractValueDetail.vOwnerIdentity
                        + "<BR>"
                        + "<B>" + "("
                        + await _localizationService.GetRequestResourceByRecordIdentityAsync(
                            (await _subSystemService.GetRequestSubSystemBySystemNameAsync(
                                _sub_system_DefaultValueSettings.ElevArtMaintainContractSubSystemName))
                           .Id, elevArtContractValueDetail.Id)
                         + ")" + "</B>";

                    await _notificationService.SendFromInnerSystemMessageAsync(
                      await _localizationService.GetLocalizedAsync(
                          await _requestRepairTaskStateService.GetRequestRepairTaskStateByIdAsync(
                              (await _requestRepairTaskService.GetLastRequestRepairTaskAsync(
                                  await _requestRepairService.GetLastRequestRepairAsync(elevArtContractValueDetail.Id,
                                      elevArtContractValueDetail.project_id,
                                      1))).request_repair_task_state_id), item => item.title),
                      elevArtContractValueDetail.vOwners,
                      elevArtContractValueDetail.vContractedCustomers,
                      elevArtContractValueDetail.vInstalCustomers,
                      "",
                      notinfo,
                      0,
                      0,
                      (await _customerService.GetCustomerRolesAsync(customer: customer)).First().Id,
                      "",
                      elevArtContractValueDetail.Id,
                      "",
                      "",
                      string.IsNullOrEmpty(elevArtContractValueDetail.customer_seen) ?
                        context_DefaultValueSettings.ElevArtMaintainContractCustomerSeenColumnName :
                        elevArtContractValueDetail.customer_seen,
                      _sub_system_DefaultValueSettings.ElevArtMaintainContractSubSystemName
                      );
                }
            }

        }

        protected virtual async Task UpdateAttributeLocalesAsync(
            elev_art_contract_value elevArtContractValue,
            ElevArtContractValueModel model)
        {
            //get and save network path of file
            //remember all file uplod control must have Path appended in its file upload identity

            foreach (var localized in model.Locales)
            {
                var value = localized.paths;

                var value2 = localized.singedPaths;

                    if (!string.IsNullOrEmpty(value))
                    {
                        value = value.Trim();

                        //construct new virtual path
                        var parts = value.Split(new[] { "_", ".pdf" }, StringSplitOptions.RemoveEmptyEntries);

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

                        await _localizedEntityService.SaveLocalizedValueAsync(elevArtContractValue,
                        x => x.virtual_physical_path,
                        virtualhPath.Replace("Fixed", ""),
                        localized.LanguageId);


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
                                virtualPathBuilder.Append(virtualPathParts[virtualPathParts.Count() - 1]);
                                virtualPathBuilder.Append("userfiles");
                                virtualPathBuilder.Append(parts4[parts4.Count() - 1]);

                                virtualPathBuilder.Replace("//", "/").Replace("\\", ".");

                                virtualhPath = virtualPathBuilder.ToString().Replace("Fixed", "");
                            }

                           

                        }

                        await _localizedEntityService.SaveLocalizedValueAsync(elevArtContractValue,
                      x => x.signed_virtual_physical_path,
                      virtualhPath.Replace("Fixed", ""),
                      localized.LanguageId);
                    }
                    else
                    {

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


                    if (!string.IsNullOrEmpty(value2))
                    {
                        value2 = value2.Trim();

                        //construct new virtual path
                        var parts = value.Split(new[] { "_", ".pdf" }, StringSplitOptions.RemoveEmptyEntries);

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

                        await _localizedEntityService.SaveLocalizedValueAsync(elevArtContractValue,
                        x => x.signed_virtual_physical_path,
                        virtualhPath.Replace("Fixed", ""),
                        localized.LanguageId);

                    }
                    else
                    {

                        var vpValue = "";

                        await _localizedEntityService.SaveLocalizedValueAsync(elevArtContractValue,
                            x => x.signed_virtual_physical_path,
                            (string.IsNullOrEmpty(vpValue)) ? _dbPath : vpValue,
                            localized.LanguageId);

                    }

            }
        }



        protected virtual async Task UpdateLocalesAsync(
            elev_art_contract_value_detail elevArtContractValueDetail,
            ElevArtContractValueDetailModel model)
        {
            //get and save network path of file
            //remember all file uplod control must have Path appended in its file upload identity

            foreach (var localized in model.Locales)
            {
                var value = localized.paths;

                var value2 = localized.singedPaths;

                    if (!string.IsNullOrEmpty(value))
                    {
                        value = value.Trim();

                        //construct new virtual path
                        var parts = value.Split(new[] { "_", ".pdf" }, StringSplitOptions.RemoveEmptyEntries);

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

                        await _localizedEntityService.SaveLocalizedValueAsync(elevArtContractValueDetail,
                        x => x.virtual_physical_path,
                        virtualhPath.Replace("Fixed", ""),
                        localized.LanguageId);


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
                                virtualPathBuilder.Append(virtualPathParts[virtualPathParts.Count() - 1]);
                                virtualPathBuilder.Append("userfiles");
                                virtualPathBuilder.Append(parts4[parts4.Count() - 1]);

                                virtualPathBuilder.Replace("//", "/").Replace("\\", ".");

                                virtualhPath = virtualPathBuilder.ToString().Replace("Fixed", "");
                            }

                                

                        }

                        await _localizedEntityService.SaveLocalizedValueAsync(elevArtContractValueDetail,
                      x => x.signed_virtual_physical_path,
                      virtualhPath.Replace("Fixed", ""),
                      localized.LanguageId);
                    }
                    else
                    {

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


                    if (!string.IsNullOrEmpty(value2))
                    {
                        value2 = value2.Trim();

                        //construct new virtual path
                        var parts = value.Split(new[] { "_", ".pdf" }, StringSplitOptions.RemoveEmptyEntries);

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

                        await _localizedEntityService.SaveLocalizedValueAsync(elevArtContractValueDetail,
                        x => x.signed_virtual_physical_path,
                        virtualhPath.Replace("Fixed", ""),
                        localized.LanguageId);

                    }
                    else
                    {

                        var vpValue = "";

                        await _localizedEntityService.SaveLocalizedValueAsync(elevArtContractValueDetail,
                            x => x.signed_virtual_physical_path,
                            (string.IsNullOrEmpty(vpValue)) ? _dbPath : vpValue,
                            localized.LanguageId);

                    }

            }
        }
        #endregion
        public virtual IActionResult GetAllElevStagesProjected()
        {
            //prepare available elevstages

            var availableElevStages = _elevStageService.GetAllElevStagesProjected();


            IList<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> selectListItems =
                new List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem>();

            foreach (var elevStage in availableElevStages)
            {
                selectListItems.Add(new SelectListItem() { Text = elevStage.Name.Trim(), Value = elevStage.Id.ToString() });
            }

            return Json(selectListItems);
        }






        public virtual async Task<IActionResult> GetAllElevStageDetailsProjectedAsync(string stageId,
            bool? addSelectStateItem, bool? addAsterisk)
        {
            if (string.IsNullOrEmpty(stageId))
                throw new ArgumentNullException(nameof(stageId));

            //prepare available elevStages
            var availableElevStageDetailsFull = await _elevStageDetailService.GetElevStageDetailsByElevStageIdAsync(Convert.ToInt32(stageId));

            var availableElevStageDetails = availableElevStageDetailsFull
                .Where(item => item.requested_id == 2)
                .ToList()
                .Distinct();

            IList<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> selectListItems =
                   await availableElevStageDetails.ToSelectListAsync(
                       item => item.serial, item => item.Name);

            if (addAsterisk == false)
            {
                //first level of projects
                if (!string.IsNullOrEmpty(stageId) && (availableElevStageDetails.Count() == 0))
                {
                    selectListItems =
                        (await _elevStageDetailService.GetElevStageDetailsAllNotProjectedByElevStageIdAsync(Convert.ToInt32(stageId))).Except(
                            availableElevStageDetails).ToSelectListItems();
                }
            }


            if (addAsterisk == true)
            {
                //first level of projects
                if (!string.IsNullOrEmpty(stageId) && availableElevStageDetails.Count() == 0)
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
                    if (await _elevStageDetailService.GetElevStageDetailsAllNotProjectedByElevStageIdAsync(Convert.ToInt32(stageId)) != null)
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
                    if ((await _elevStageDetailService.GetElevStageDetailsAllNotProjectedByElevStageIdAsync(Convert.ToInt32(stageId))).Except(
                        availableElevStageDetails) != null)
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
            }

            return Json(selectListItems);
        }
        public virtual IActionResult Index()
        {
            return RedirectToAction("List");
        }


        public virtual async Task<IActionResult> List()
        {
            if (!await _permissionService.AuthorizeAsync(Plugin.FenriNia.Eevator.Security.FenriNiaEevatorPermissionProvider.ManageElevArtContractValue))
                return AccessDeniedView();

            //prepare model
            var model = await _elevArtContractValueModelFactory.PrepareElevArtContractValueSearchModelAsync(new ElevArtContractValueSearchModel());

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractValue/List.cshtml", model);
        }


        [HttpPost]
        public virtual async Task<IActionResult> ElevArtContractValueList(ElevArtContractValueSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(Plugin.FenriNia.Eevator.Security.FenriNiaEevatorPermissionProvider.ManageElevArtContractValue))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevArtContractValueModelFactory.PrepareElevArtContractValueListModelAsync(searchModel);

            var jsonResult = Json(model);

            return jsonResult;
        }


        public virtual async Task<IActionResult> ListPayments()
        {
            if (!await _permissionService.AuthorizeAsync(Plugin.FenriNia.Eevator.Security.FenriNiaEevatorPermissionProvider.ManageElevArtContractValue))
                return AccessDeniedView();

            //prepare model
            var model = await _elevArtContractValueModelFactory.PrepareElevArtContractValueDetailSearchModelAsync(new ElevArtContractValueDetailSearchModel());

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractValueDetail/List.cshtml", model);
        }


        [HttpPost]
        public virtual async Task<IActionResult> ListPayments(ElevArtContractValueDetailSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(Plugin.FenriNia.Eevator.Security.FenriNiaEevatorPermissionProvider.ManageElevArtContractValue))
                return await AccessDeniedDataTablesJson();

            //prepare model
            var model = await _elevArtContractValueModelFactory.PrepareElevArtContractValueDetailListModelAsync(searchModel);

            var jsonResult = Json(model);

            return jsonResult;
        }

        public virtual async Task<IActionResult> Create()
        {
            if (!await _permissionService.AuthorizeAsync(Plugin.FenriNia.Eevator.Security.FenriNiaEevatorPermissionProvider.ManageElevArtContractValue))
                return AccessDeniedView();

            //prepare model
            var model = await _elevArtContractValueModelFactory.PrepareElevArtContractValueModelAsync(new ElevArtContractValueModel(), null);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractValue/Create.cshtml", model);
        }

        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public virtual async Task<IActionResult> Create(ElevArtContractValueModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(Plugin.FenriNia.Eevator.Security.FenriNiaEevatorPermissionProvider.ManageElevArtContractValue))
                return AccessDeniedView();

            if (ModelState.IsValid)
            {
                var elevArtContractValue = model.ToEntity<elev_art_contract_value>();
                //file uploaded filed must be last fields of table
                elevArtContractValue.title = await _dbFilePathFinderService.FillFileDbPath(elevArtContractValue.contract_id, model.Id, context_DefaultValueSettings.ElevArtMaintainContractImageColumnIndexId, 1);
                await _elevArtContractValueService.InsertElevArtContractValueAsync(elevArtContractValue);



                await UpdateAttributeLocalesAsync(elevArtContractValue, model);

                //insert elf project file path into elev_management_project_virtual_physical_path table
                bool insert_project_file_path_tracking = await _dbFilePathTrackerService.SetProjectImagePathTrackingAsync(elevArtContractValue.project_id, _elevEtcTablesDetail.ProductArtTermFileColumnIndexId, elevArtContractValue.id, null);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevArtContractValue",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevArtContractValue"), elevArtContractValue.id), elevArtContractValue);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Admin.Catalog.Attributes.CheckoutAttributes.Added"));

                if (!continueEditing)
                    return RedirectToAction("List");

                return RedirectToAction("Edit", new { id = elevArtContractValue.Id, showtour = true });
            }

            //prepare model
            model = await _elevArtContractValueModelFactory.PrepareElevArtContractValueModelAsync(model, null, true);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractValue/Create.cshtml", model);
        }

        public virtual async Task<IActionResult> Edit(int id, bool showtour = false)
        {
            if (!await _permissionService.AuthorizeAsync(Plugin.FenriNia.Eevator.Security.FenriNiaEevatorPermissionProvider.ManageElevArtContractValue))
                return AccessDeniedView();

            //try to get a elev art contract value with the specified id
            var elevArtContractValue = await _elevArtContractValueService.GetElevArtContractValueByIdAsync(id);
            if (elevArtContractValue == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevArtContractValueModelFactory.PrepareElevArtContractValueModelAsync(null, elevArtContractValue);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractValue/Edit.cshtml", model);
        }


        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public virtual async Task<IActionResult> Edit(ElevArtContractValueModel model, bool continueEditing)
        {
            if (!await _permissionService.AuthorizeAsync(Plugin.FenriNia.Eevator.Security.FenriNiaEevatorPermissionProvider.ManageElevArtContractValue))
                return AccessDeniedView();

            //try to get a Art contract value with the specified id
            var elevArtContractValue = await _elevArtContractValueService.GetElevArtContractValueByIdAsync(model.Id);
            if (elevArtContractValue == null)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                //file uploaded filed must be last fields of table
                elevArtContractValue.title = await _dbFilePathFinderService.FillFileDbPath(elevArtContractValue.contract_id, elevArtContractValue.Id, context_DefaultValueSettings.ElevArtMaintainContractImageColumnIndexId, 1);

                await _elevArtContractValueService.UpdateElevArtContractValueAsync(elevArtContractValue);

                await UpdateAttributeLocalesAsync(elevArtContractValue, model);

                //update
                bool update_project_file_path_tracking = await _dbFilePathTrackerService.SetProjectImagePathTrackingAsync(elevArtContractValue.project_id, _elevEtcTablesDetail.ProductArtTermFileColumnIndexId, elevArtContractValue.id, null);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevArtContractValue",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevArtContractValue"), elevArtContractValue.id), elevArtContractValue);

                _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevArtContractValue.Updated"));

                if (!continueEditing)
                    return RedirectToAction("List");

                return RedirectToAction("Edit", new { id = elevArtContractValue.Id });
            }


            //prepare model
            model = await _elevArtContractValueModelFactory.PrepareElevArtContractValueModelAsync(model, elevArtContractValue, true);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractValue/Edit.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> Delete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(Plugin.FenriNia.Eevator.Security.FenriNiaEevatorPermissionProvider.ManageElevArtContractValue))
                return AccessDeniedView();

            //try to get a elev art contract value with the specified id
            var elevArtContractValue = await _elevArtContractValueService.GetElevArtContractValueByIdAsync(id);
            if (elevArtContractValue == null)
                return RedirectToAction("List");

            await _elevArtContractValueService.DeleteElevArtContractValueAsync(elevArtContractValue);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevArtContractValue",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevArtContractValue"), elevArtContractValue.id), elevArtContractValue);

            //invalidate the cache for ADMIN
            await _staticCacheManager.RemoveAsync(_staticCacheManager.PrepareKeyForDefaultCache(Domain.CacheDefaults.ElevArtContractValueAllByProjectIdCacheKey));

            _notificationService.SuccessNotification(await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.ElevArtContractValue.Deleted"));
            return RedirectToAction("List");
        }

        [HttpPost]
        public virtual async Task<IActionResult> ElevArtContractValueDetails(ElevArtContractValueDetailSearchModel searchModel)
        {
            if (!await _permissionService.AuthorizeAsync(Plugin.FenriNia.Eevator.Security.FenriNiaEevatorPermissionProvider.ManageElevArtContractValue))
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

        public virtual async Task<IActionResult> ElevArtContractValueDetailCreatePopup(int elevArtContractValueId)
        {
            if (!await _permissionService.AuthorizeAsync(Plugin.FenriNia.Eevator.Security.FenriNiaEevatorPermissionProvider.ManageElevArtContractValue))
                return AccessDeniedView();

            //try to get a elev art contract value with the specified id
            var elevArtContractValue = await _elevArtContractValueService.GetElevArtContractValueByIdAsync(elevArtContractValueId);
            if (elevArtContractValue == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevArtContractValueModelFactory.PrepareElevArtContractValueDetailModelAsync(new ElevArtContractValueDetailModel(),
                elevArtContractValue);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractValueDetail/Create.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> ElevArtContractValueDetailCreatePopup(ElevArtContractValueDetailModel model)
        {
            if (!await _permissionService.AuthorizeAsync(Plugin.FenriNia.Eevator.Security.FenriNiaEevatorPermissionProvider.ManageElevArtContractValue))
                return AccessDeniedView();

            //try to get a elev art contract value with the specified id
            var elevArtContractValue = await _elevArtContractValueService.GetElevArtContractValueByIdAsync(model.ElevArtContractValueId);
            if (elevArtContractValue == null)
                throw new ArgumentException("No elev_art_contract_value found with the specified id");

            if (ModelState.IsValid)
            {
                var elevArtContractValueDetail = model.ToEntity<elev_art_contract_value_detail>();

                elevArtContractValueDetail.title = await _dbFilePathFinderService.FillFileDbPath(elevArtContractValueDetail.contract_id, elevArtContractValue.Id, context_DefaultValueSettings.ElevArtMaintainContractImageColumnIndexId, elevArtContractValueDetail.instalment_number);
                //file uploaded filed must be last fields of table
                elevArtContractValueDetail.paid_pic_1 = await _dbFilePathFinderService.FillFileDbPath(elevArtContractValueDetail.contract_id, elevArtContractValue.Id, context_DefaultValueSettings.ElevArtMaintainContractPictureColumnIdentity + "_of_" + elevArtContractValueDetail.id + "$", elevArtContractValueDetail.instalment_number);

                //set state text of the instalment
                elevArtContractValueDetail.state_title =
                    await _stateService.GetStateTitleByStateId(model.state_id ?? 0);

                //insert the instalment
                await _elevArtContractValueDetailService.InsertElevArtContractValueDetailAsync(elevArtContractValueDetail);

                //update dates statement and owner identity
                await _elevArtContractValueWorkFlowService.UpdateValuesElevArtContractValueDetailAsync(elevArtContractValueDetail);

                //paid amount
                await _elevArtContractValueWorkFlowService.UpdateStateOfDownPaidElevArtContractValueDetailAsync(elevArtContractValueDetail);

                //common part
                await UpdateLocalesAsync(elevArtContractValueDetail, model);

                //insert elf project file path into elev_management_project_virtual_physical_path table
                bool insert_project_file_path_tracking = await _dbFilePathTrackerService.SetProjectImagePathTrackingAsync(elevArtContractValue.project_id, _elevEtcTablesDetail.ProductArtTermFileColumnIndexId, elevArtContractValue.id, null);

                //activity log
                await _customerActivityService.InsertActivityAsync("AddNewElevArtContractValueDetail",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.AddNewElevArtContractValueDetail"), elevArtContractValue.id), elevArtContractValue);

                if (await _elevArtContractValueWorkFlowService.GetInstalmentCountByElevArtContractValueIdAsync(model.ElevArtContractValueId) == 1)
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
                await _elevArtContractValueService.UpdateElevArtContractValueAsync(elevArtContractValue);
            }


            if (ModelState.IsValid)
            {
                ViewBag.RefreshPage = true;

                return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractValueDetail/Create.cshtml", new ElevArtContractValueDetailModel());
            }

            //prepare model
            model = await _elevArtContractValueModelFactory.PrepareElevArtContractValueDetailModelAsync(model, elevArtContractValue, null, true);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractValueDetail/Create.cshtml", model);
        }

        public virtual async Task<IActionResult> ElevArtContractValueDetailEditPopup(int id)
        {
            if (!await _permissionService.AuthorizeAsync(Plugin.FenriNia.Eevator.Security.FenriNiaEevatorPermissionProvider.ManageElevArtContractValue))
                return AccessDeniedView();

            //try to get a elev art contract value detail with the specified id
            var elevArtContractValueDetail = await _elevArtContractValueDetailService.GetElevArtContractValueDetailByIdAsync(id);
            if (elevArtContractValueDetail == null)
                return RedirectToAction("List");

            //try to get a elev art contract value with the specified id
            var elevArtContractValue = await _elevArtContractValueService.GetElevArtContractValueByIdAsync(elevArtContractValueDetail.elev_art_contract_value_id);
            if (elevArtContractValue == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevArtContractValueModelFactory.PrepareElevArtContractValueDetailModelAsync(null,
                elevArtContractValue, elevArtContractValueDetail);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractValueDetail/Edit.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> ElevArtContractValueDetailEditPopup(ElevArtContractValueDetailModel model)
        {
            if (!await _permissionService.AuthorizeAsync(Plugin.FenriNia.Eevator.Security.FenriNiaEevatorPermissionProvider.ManageElevArtContractValue))
                return AccessDeniedView();

            //try to get a elev art contract value detail with the specified id
            var elevArtContractValueDetail = await _elevArtContractValueDetailService.GetElevArtContractValueDetailByIdAsync(model.Id);
            if (elevArtContractValueDetail == null)
                throw new ArgumentException("No elev_art_contract_value_detail found with the specified id");

            //try to get a elev art contract value with the specified id
            var elevArtContractValue = await _elevArtContractValueService.GetElevArtContractValueByIdAsync(elevArtContractValueDetail.elev_art_contract_value_id);
            if (elevArtContractValue == null)
                throw new ArgumentException("No elev_art_contract_value found with the specified id");

            if (ModelState.IsValid)
            {
                //file uploaded filed must be last fields of table

                elevArtContractValueDetail.title = await _dbFilePathFinderService.FillFileDbPath(elevArtContractValueDetail.contract_id, elevArtContractValue.Id, context_DefaultValueSettings.ElevArtMaintainContractImageColumnIndexId, elevArtContractValueDetail.instalment_number);
                //file uploaded filed must be last fields of table
                elevArtContractValueDetail.paid_pic_1 = await _dbFilePathFinderService.FillFileDbPath(elevArtContractValueDetail.contract_id, elevArtContractValue.Id, context_DefaultValueSettings.ElevArtMaintainContractPictureColumnIdentity + "_of_" + elevArtContractValueDetail.id + "$", elevArtContractValueDetail.instalment_number);

                //set state text of the instalment
                elevArtContractValueDetail.state_title =
                    await _stateService.GetStateTitleByStateId(model.state_id ?? 0);

                await _elevArtContractValueDetailService.UpdateElevArtContractValueDetailAsync(elevArtContractValueDetail);

                //update dates statement and owner identity 
                await _elevArtContractValueWorkFlowService.UpdateValuesElevArtContractValueDetailAsync(elevArtContractValueDetail);

                //paid amount
                await _elevArtContractValueWorkFlowService.UpdateStateOfDownPaidElevArtContractValueDetailAsync(elevArtContractValueDetail);

                //common part
                await UpdateLocalesAsync(elevArtContractValueDetail, model);

                //update elf project file path into elev_management_project_virtual_physical_path table
                bool update_project_file_path_tracking = await _dbFilePathTrackerService.SetProjectImagePathTrackingAsync(elevArtContractValue.project_id, _elevEtcTablesDetail.ProductArtTermFileColumnIndexId, elevArtContractValue.id, null);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevArtContractValueDetail",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevArtContractValueDetail"), elevArtContractValueDetail.id), elevArtContractValueDetail);

                if ((model.safe_pay != model.safe_pay_hidden) &&
                    (model.safe_pay_hidden == 0) &&
                    (model.safe_pay == 1))
                {
                    if (await _elevArtContractValueWorkFlowService.GetInstalmentCountByElevArtContractValueIdAsync(model.ElevArtContractValueId) == 1)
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

                await _elevArtContractValueService.UpdateElevArtContractValueAsync(elevArtContractValue);


                await UpdateLocalesAsync(elevArtContractValueDetail, model);
            }

            if (ModelState.IsValid)
            {
                return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractValueDetail/Edit.cshtml", new ElevArtContractValueDetailModel());
            }

            //prepare model
            model = await _elevArtContractValueModelFactory.PrepareElevArtContractValueDetailModelAsync(model,
                elevArtContractValue, elevArtContractValueDetail, true);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractValueDetail/Edit.cshtml", model);
        }


        public virtual async Task<IActionResult> EditInstalment(int id)
        {
            if (!await _permissionService.AuthorizeAsync(Plugin.FenriNia.Eevator.Security.FenriNiaEevatorPermissionProvider.ManageElevArtContractValue))
                return AccessDeniedView();

            //try to get a elev art contract value detail with the specified id
            var elevArtContractValueDetail = (await _elevArtContractValueDetailService.GetElevArtContractValueDetailByIdAsync(id));
            if (elevArtContractValueDetail == null)
                return RedirectToAction("List");

            //try to get a elev art contract value with the specified id
            var elevArtContractValue = await _elevArtContractValueService.GetElevArtContractValueByIdAsync(elevArtContractValueDetail.elev_art_contract_value_id);
            if (elevArtContractValue == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevArtContractValueModelFactory.PrepareElevArtContractValueDetailModelAsync(null,
                elevArtContractValue, elevArtContractValueDetail);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractValueDetail/Edit.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> EditInstalment(ElevArtContractValueDetailModel model)
        {
            if (!await _permissionService.AuthorizeAsync(Plugin.FenriNia.Eevator.Security.FenriNiaEevatorPermissionProvider.ManageElevArtContractValue))
                return AccessDeniedView();

            //try to get a elev art contract value detail with the specified id
            var elevArtContractValueDetail = await _elevArtContractValueDetailService.GetElevArtContractValueDetailByIdAsync(model.Id);
            if (elevArtContractValueDetail == null)
                throw new ArgumentException("No elev_art_contract_value_detail found with the specified id");

            //try to get a elev art contract value with the specified id
            var elevArtContractValue = await _elevArtContractValueService.GetElevArtContractValueByIdAsync(elevArtContractValueDetail.elev_art_contract_value_id);
            if (elevArtContractValue == null)
                throw new ArgumentException("No elev_art_contract_value found with the specified id");

            if (ModelState.IsValid)
            {

                //file uploaded filed must be last fields of table
                model.title = await _dbFilePathFinderService.FillFileDbPath(elevArtContractValueDetail.contract_id, elevArtContractValue.Id, context_DefaultValueSettings.ElevArtMaintainContractImageColumnIndexId, elevArtContractValueDetail.instalment_number);
                //file uploaded filed must be last fields of table
                model.paid_pic_1 = await _dbFilePathFinderService.FillFileDbPath(elevArtContractValueDetail.contract_id, elevArtContractValue.Id, context_DefaultValueSettings.ElevArtMaintainContractPictureColumnIdentity + "_of_" + elevArtContractValueDetail.id + "$", elevArtContractValueDetail.instalment_number);

                //set state text of the instalment
                model.state_title =
                    await _stateService.GetStateTitleByStateId(model.state_id ?? 0);

                elevArtContractValueDetail = model.ToEntity(elevArtContractValueDetail);
                await _elevArtContractValueDetailService.UpdateElevArtContractValueDetailAsync(elevArtContractValueDetail);

                //update dates statement and owner identity
                await _elevArtContractValueWorkFlowService.UpdateValuesElevArtContractValueDetailAsync(elevArtContractValueDetail);

                //paid amount
                await _elevArtContractValueWorkFlowService.UpdateStateOfDownPaidElevArtContractValueDetailAsync(elevArtContractValueDetail);

                //common part
                await UpdateLocalesAsync(elevArtContractValueDetail, model);

                //update elf project file path into elev_management_project_virtual_physical_path table
                bool update_project_file_path_tracking = await _dbFilePathTrackerService.SetProjectImagePathTrackingAsync(elevArtContractValue.project_id, _elevEtcTablesDetail.ProductArtTermFileColumnIndexId, elevArtContractValue.id, null);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevArtContractValueDetail",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevArtContractValueDetail"), elevArtContractValueDetail.id), elevArtContractValueDetail);

                if ((model.safe_pay != model.safe_pay_hidden) &&
                    (model.safe_pay_hidden == 0) &&
                    (model.safe_pay == 1))
                {
                    if (await _elevArtContractValueWorkFlowService.GetInstalmentCountByElevArtContractValueIdAsync(model.ElevArtContractValueId) == 1)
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

            if (ModelState.IsValid)
            {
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
            if (!await _permissionService.AuthorizeAsync(Plugin.FenriNia.Eevator.Security.FenriNiaEevatorPermissionProvider.ManageElevArtContractValue))
                return AccessDeniedView();

            //try to get a elev art contract value detail with the specified id
            var elevArtContractValueDetail = (await _elevArtContractValueDetailService.GetElevArtContractValueDetailByIdAsync(id));
            if (elevArtContractValueDetail == null)
                return RedirectToAction("List");

            //try to get a elev art contract value with the specified id
            var elevArtContractValue = await _elevArtContractValueService.GetElevArtContractValueByIdAsync(elevArtContractValueDetail.elev_art_contract_value_id);
            if (elevArtContractValue == null)
                return RedirectToAction("List");

            //prepare model
            var model = await _elevArtContractValueModelFactory.PrepareElevArtContractValueDetailModelAsync(null,
                elevArtContractValue, elevArtContractValueDetail);

            return View("~/Plugins/FenriNia.Eevator/Areas/Admin/Views/ElevArtContractValueDetail/Edit.cshtml", model);
        }

        [HttpPost]
        public virtual async Task<IActionResult> EditInstalmentNoPopup(ElevArtContractValueDetailModel model, string ReturnUrl)
        {
            if (!await _permissionService.AuthorizeAsync(Plugin.FenriNia.Eevator.Security.FenriNiaEevatorPermissionProvider.ManageElevArtContractValue))
                return AccessDeniedView();

            //try to get a elev art contract value detail with the specified id
            var elevArtContractValueDetail = await _elevArtContractValueDetailService.GetElevArtContractValueDetailByIdAsync(model.Id);
            if (elevArtContractValueDetail == null)
                throw new ArgumentException("No elev_art_contract_value_detail found with the specified id");

            //try to get a elev art contract value with the specified id
            var elevArtContractValue = await _elevArtContractValueService.GetElevArtContractValueByIdAsync(elevArtContractValueDetail.elev_art_contract_value_id);
            if (elevArtContractValue == null)
                throw new ArgumentException("No elev_art_contract_value found with the specified id");

            if (ModelState.IsValid)
            {

                //file uploaded filed must be last fields of table
                model.title = await _dbFilePathFinderService.FillFileDbPath(elevArtContractValueDetail.contract_id, elevArtContractValue.Id, context_DefaultValueSettings.ElevArtMaintainContractImageColumnIndexId, elevArtContractValueDetail.instalment_number);
                //file uploaded filed must be last fields of table
                model.paid_pic_1 = await _dbFilePathFinderService.FillFileDbPath(elevArtContractValueDetail.contract_id, elevArtContractValue.Id, context_DefaultValueSettings.ElevArtMaintainContractPictureColumnIdentity + "_of_" + elevArtContractValueDetail.id + "$", elevArtContractValueDetail.instalment_number);

                //set state text of the instalment
                model.state_title =
                    await _stateService.GetStateTitleByStateId(model.state_id ?? 0);

                //refund
                if ((model.safe_pay != model.safe_pay_hidden) &&
                    (model.safe_pay_hidden == 0) &&
                    (model.safe_pay == 1))
                {
                    //file uploaded filed must be last fields of table
                    model.return_pic = model.paid_pic_1;
                    model.return_date = model.paid_date;
                    model.return_time = (new TimeSpan(elevArtContractValueDetail.paid_hour, elevArtContractValueDetail.paid_minute, 0)).ToString();

                    model.state_id_ascending_order = 8; model.state_id_descending_order = 1;

                    model.state_title = await _stateService.GetStateTitleByStateId(_stateSettings.ArtMaintainRechargeContractGargerId);
                    model.state_id = _stateSettings.ArtMaintainRechargeContractGargerId;
                    model.art_maintain_date_status_id = _elev_ArtMaintainDateStatuses.EndWorkId;
                }

                elevArtContractValueDetail = model.ToEntity(elevArtContractValueDetail);
                await _elevArtContractValueDetailService.UpdateElevArtContractValueDetailAsync(elevArtContractValueDetail);

                //update dates statement and owner identity
                await _elevArtContractValueWorkFlowService.UpdateValuesElevArtContractValueDetailAsync(elevArtContractValueDetail);

                //paid amount
                await _elevArtContractValueWorkFlowService.UpdateStateOfDownPaidElevArtContractValueDetailAsync(elevArtContractValueDetail);

                //common part
                await UpdateLocalesAsync(elevArtContractValueDetail, model);

                //update elf project file path into elev_management_project_virtual_physical_path table
                bool update_project_file_path_tracking = await _dbFilePathTrackerService.SetProjectImagePathTrackingAsync(elevArtContractValue.project_id, _elevEtcTablesDetail.ProductArtTermFileColumnIndexId, elevArtContractValue.id, null);

                //activity log
                await _customerActivityService.InsertActivityAsync("EditElevArtContractValueDetail",
                    string.Format(await _localizationService.GetResourceAsync("ActivityLog.EditElevArtContractValueDetail"), elevArtContractValueDetail.id), elevArtContractValueDetail);
            }

            if (ModelState.IsValid)
            {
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


        [HttpPost]
        public virtual async Task<IActionResult> ElevArtContractValueDetailDelete(int id)
        {
            if (!await _permissionService.AuthorizeAsync(Plugin.FenriNia.Eevator.Security.FenriNiaEevatorPermissionProvider.ManageElevArtContractValue))
                return AccessDeniedView();

            //try to get a elev art contract value detail with the specified id
            var elevArtContractValueDetail = await _elevArtContractValueDetailService.GetElevArtContractValueDetailByIdAsync(id);
            if (elevArtContractValueDetail == null)
                return RedirectToAction("List");

            await _elevArtContractValueDetailService.DeleteElevArtContractValueDetailAsync(elevArtContractValueDetail);

            //activity log
            await _customerActivityService.InsertActivityAsync("DeleteElevArtContractValueDetail",
                string.Format(await _localizationService.GetResourceAsync("ActivityLog.DeleteElevArtContractValueDetail"), elevArtContractValueDetail.id), elevArtContractValueDetail);

            return new NullJsonResult();
        }

        public virtual async Task<IActionResult> GetElevArtContractValueDetailsByElevArtContractValueId(string elevArtContractValueId,
            bool? addSelectStateItem, bool? addAsterisk)
        {
            if (string.IsNullOrEmpty(elevArtContractValueId))
                throw new ArgumentNullException(nameof(elevArtContractValueId));

            //prepare available elevArtContractValueDetails
            var elevArtContractValue = await _elevArtContractValueService.GetElevArtContractValueByIdAsync(Convert.ToInt32(elevArtContractValueId));


            var availableElevArtContractValueDetails =
                await _elevArtContractValueDetailService.GetElevArtContractValueDetailsByElevArtContractValueIdAsync(
                    elevArtContractValue.Id);

            IList<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> selectListItems =
                   await availableElevArtContractValueDetails.ToSelectListAsync(
                       item => item.serial, item => item.Name);

            if (addAsterisk == false)
            {
                //first level of projects
                if (!string.IsNullOrEmpty(elevArtContractValueId) && (availableElevArtContractValueDetails.Count() == 0))
                {
                    selectListItems =
                        (await _elevArtContractValueDetailService.GetElevArtContractValueDetailsByElevArtContractValueIdAsync(
                            Convert.ToInt32(elevArtContractValueId))).Except(
                            availableElevArtContractValueDetails).ToSelectListItems();
                }
            }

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
