using Nop.Core.Caching;

namespace Nop.Plugin.FenriNia.Eevator
{
    /// <summary>
    /// These names are matched by exact string against widget zones, message templates, menu nodes,
    /// scheduled tasks, roles, routes and attributes that may already be stored in the database.
    /// Changing a value here without changing the stored record breaks the link between them.
    /// </summary>
    public partial class EevatorDefaults
    {
        #region View Components Names

        /// <summary>
        /// Gets the name of the view component to display plugin in admin support requests page
        /// </summary>
        public const string ADMIN_WIDGET_VIEW_COMPONENT_NAME = "SupportRequestsPriority";
        /// <summary>
        /// A view component is found by this name, so it must match the name the component class
        /// declares.
        /// </summary>
        public const string ADMIN_WIDGET_PRODUCT_VIEW_COMPONENT_NAME = "AddInstallFeeAndProductUseIn";

        /// <summary>
        /// Gets the name of the view component to display plugin public page
        /// </summary>
        public const string PUBLIC_WIDGET_VIEW_COMPONENT_NAME = "SupportRequestsCreateLink";
        /// <summary>
        /// Gets the name of the view component to display plugin public page
        /// </summary>
        public const string PUBLIC_SIGN_QUOTE_CONTRACT_PAY_INSTALMENT_VIEW_COMPONENT_NAME = "SignQuoteContractPayInstalmentModel";

        /// <summary>
        /// Represents name of view component to manage address latitude, longitude and picture
        /// </summary>
        public const string ADMIN_ADDRESS_ADD_LATITUDE_LOGITUDE_PICTURE_VIEW_COMPONENT_NAME = "admin_address_add_latitude_logitude_picture_view_component_name";
        /// <summary>
        /// Represents name of view component to manage in customer page
        /// </summary>
        public const string ADMIN_CUSTOMER_ADD_ID_EMPID_ISEMPLOYYE_MANAGERID_VIEW_COMPONENT_NAME = "admin_customer_add_id_empid_isemployye_managerid_view_component_name";
        #endregion

        #region Message Templates

        /// <summary>
        /// Represents name of message template for notify customer thanks for sign maintenance visit
        /// </summary>
        public const string NOTIFY_CUSTOMER_THANKS_FOR_SIGN_MAINTENANCE_VISIT_TEMPLATE = "notify_customer_thanks_for_sign_maintenance_visit_template";

        /// <summary>
        /// Represents name of message template for notify customer that techn sign maintenance visit
        /// </summary>
        public const string NOTIFY_CUSTOMER_THAT_TECHNIAN_SIGN_MAINTENANCE_VISIT_TEMPLATE = "notify_customer_that_technian_sign_maintenance_visit_template";

        /// <summary>
        /// Represents name of message template for notify owner group that customer sign maintenance visit
        /// </summary>
        public const string NOTIFY_OWNER_GROUP_THAT_CUSTOME_SIGN_MAINTENANCE_VISIT_TEMPLATE = "notify_owner_group_that_custome_sign_maintenance_visit_template";

        /// <summary>
        /// Represents name of message template for notify contract group that customer sign maintenance visit
        /// </summary>
        public const string NOTIFY_CONTRACT_GROUP_THAT_CUSTOME_SIGN_MAINTENANCE_VISIT_TEMPLATE = "notify_contract_group_that_custome_sign_maintenance_visit_template";

        /// <summary>
        /// Represents name of message template for notify maintenance group that customer sign maintenance visit
        /// </summary>
        public const string NOTIFY_MAINTENANCE_GROUP_THAT_CUSTOME_SIGN_MAINTENANCE_VISIT_TEMPLATE = "notify_maintenance_group_that_custome_sign_maintenance_visit_template";


        /// <summary>
        /// Message templates are looked up by this system name. A template saved under the old name
        /// is no longer found after a rename, and its notice is not sent.
        /// </summary>
        public const string SEND_NOTIFY_CONTRACT_GROUP_THAT_CUSTOMER_PAY_MAINTENANCE_INSTALMENT = "send_notify_contract_group_that_customer_pay_maintenance_instalment";
        public const string NOTIFY_CUSTOMER_TO_PAY_DUEDATED_MAINTENANCE_INSTALMENT_TEMPLATE = "notify_customer_to_pay_duedated_maintenance_instalment_template";
        public const string NOTIFY_OWNERGROUP_THAT_CUSTOMER_PAY_MAINTENANCE_INSTALMENT_TEMPLATE = "notify_ownergroup_that_customer_pay_maintenance_instalment_template";
        public const string NOTIFY_CUSTOMER_THANKS_FOR_PAY_MAINTENANCE_INSTALMENT_TEMPLATE = "notify_customer_thanks_for_pay_maintenance_instalment_template";
        public const string NOTIFY_CUSTOMER_THAT_OWNER_SIGN_MAINTENANCE_CONTRACT_MESSAGE_TEMPLATE = "notify_customer_that_owner_sign_maintenance_contract_message_template";
        public const string NOTIFY_OWNER_GROUP_THAT_CUSTOMER_SIGN_MAINTENANCE_CONTRACT_MESSAGE_TEMPLATE = "notify_owner_group_that_customer_sign_maintenance_contract_message_template";
        public const string NOTIFY_MAINTENANCEGROUP_THAT_CUSTOMER_SIGN_MAINTENANCE_CONTRACT_TEMPLATE = "notify_maintenancegroup_that_customer_sign_maintenance_contract_template";

        /// <summary>
        /// Unlike the names around it, this one uses a dotted "support_request." form. Lookups need
        /// the exact string, including case and dots.
        /// </summary>
        public const string STORE_OWNER_SUPPORT_REQUEST_NOTIFICATION_MESSAGE_TEMPLATE = "support_request.NewSupportRequest";

        public const string CUSTOMER_SUPPORT_REQUEST_REPLY_NOTIFICATION_MESSAGE_TEMPLATE = "support_request.SupportRequestReply";

        /// <summary>
        /// The "ElevContractReceipt_" start is part of the stored name, so it must be kept as is.
        /// </summary>
        public const string MAINTENANCE_CONTRACT_RECEIPT_SIGNED_TEMPLATE = "ElevContractReceipt_maintenance_contract_receipt_signed_template";
        public const string NOTIFY_CUSTOMER_TO_PAY_DUEDATED_INSTALMENT_TEMPLATE = "notify_customer_to_pay_duedated_instalment_template";
        public const string NOTIFY_OWNERGROUP_THAT_CUSTOMER_PAY_INSTALMENT_TEMPLATE = "notify_ownergroup_that_customer_pay_instalment_template";
        public const string NOTIFY_CONTRACTGROUP_THAT_CUSTOMER_PAY_INSTALMENT_TEMPLATE = "notify_contractgroup_that_customer_pay_instalment_template";
        public const string NOTIFY_INSTALLGROUP_THAT_CUSTOMER_PAY_INSTALMENT_TEMPLATE = "notify_installgroup_that_customer_pay_instalment_template";
        public const string NOTIFY_CUSTOMER_THANKS_FOR_PAY_INSTALMENT_TEMPLATE = "notify_customer_thanks_for_pay_instalment_template";
        public const string NOTIFY_OWNERGROUP_THAT_CUSTOMER_SIGN_CONTRACT_TEMPLATE = "notify_ownergroup_that_customer_sign_contract_template";
        public const string NOTIFY_CONTRACTGROUP_THAT_CUSTOMER_SIGNCONTRACT_TEMPLATE = "notify_contractgroup_that_customer_signcontract_template";
        public const string NOTIFY_INSTALLGROUP_THAT_CUSTOMER_SIGN_CONTRACT_TEMPLATE = "notify_installgroup_that_customer_sign_contract_template";
        public const string NOTIFY_CUSTOMER_THAT_OWNER_SIGNCONTRACT_MESSAGE_TEMPLATE = "notify_customer_that_owner_signcontract_message_template";

        public const string NOTIFY_OWNERGROUP_THAT_CUSTOMER_SIGN_QUOTE_TEMPLATE = "notify_ownergroup_that_customer_sign_quote_template";
        public const string NOTIFY_CONTRACTGROUP_THAT_CUSTOMER_SIGNQUOTE_TEMPLATE = "notify_contractgroup_that_customer_signquote_template";
        public const string NOTIFY_CUSTOMER_THAT_OWNER_SIGNQUOTE_MESSAGE_TEMPLATE = "notify_customer_that_owner_signquote_message_template";

        public const string NOTIFY_CUSTOMER_THAT_OWNER_SIGN_RECEIPTREPORT_MESSAGE_TEMPLATE = "notify_customer_that_owner_sign_receiptreport_message_template";
        public const string NOTIFY_OWNERGROUP_THAT_CUSTOMER_SIGN_RECEIPTREPORT_TEMPLATE = "notify_ownergroup_that_customer_sign_receiptreport_template";
        public const string NOTIFY_MAINTENANCEGROUP_THAT_CUSTOMER_SIGN_RECEIPTREPORT_TEMPLATE = "notify_maintenancegroup_that_customer_sign_receiptreport_template";

        /// <summary>
        /// The "elev_quote." and "elev_contract." starts are part of the template system names and
        /// must match the stored templates exactly.
        /// </summary>
        public const string CUSTOMER_RECIEVE_QUOTE_FOR_APPROVE_MESSAGE_TEMPLATE = "elev_quote.customer_recieve_quote_for_approve_message_template";
        public const string CUSTOMER_RECIEVE_CONTRACT_FOR_APPROVE_MESSAGE_TEMPLATE = "elev_contract.customer_recieve_contract_for_approve_message_template";

        #endregion

        #region Admin Menu Items Names

        /// <summary>
        /// Gets the system name of support requests admin menu item for plugin to display it
        /// </summary>
        public static string SupportRequestsAdminMenuItemSystemName => "SupportRequests";
        /// <summary>
        /// Gets the system name of import customers admin menu item for plugin to display it
        /// </summary>
        public static string ImportCustomersAdminMenuItemSystemName => "ImportCustomers";

        /// <summary>
        /// Menu system names identify admin menu nodes, and permission checks and node lookups go
        /// by these strings. Two constants that hold the same text point to the same node.
        /// </summary>
        public const string REPORTS_MENUITEM = "ElevReportsMenuitem";
        public const string CONFIGURATION_MENUITEM = "ElevConfigurationMenuitem";
        public const string INITIAL_DATA_MENUITEM = "ElevInitialDataMenuitem";
        public const string SETTINGS_MENUITEM = "ElevSettingsMenuitem";
        public const string SETTINGS_CONFIGURATION_MENUITEM = "settings_configuration_menuitem";
        public const string INITIAL_DATA_ADDRESSES_MENUITEM = "ElevInitialDataAddressesMenuitem";
        public const string INITIAL_DATA_CORPORATION_MENUITEM = "ElevInitialDataCorporationMenuitem";
        public const string INITIAL_DATA_MACHINEPOSISION_MENUITEM = "ElevMachinePositionMenuitem";
        public const string INITIAL_DATA_MACHINEROOM_SITE_MENUITEM = "ElevMachineRoomSiteMenuitem";
        public const string INITIAL_DATA_OPERATION_DEVICE_SITE_MENUITEM = "elev_operation_device";
        public const string INITIAL_DATA_OPERATION_METHOD_MENUITEM = "elev_operation_method";
        public const string INITIAL_DATA_BUILD_TYPE_MENUITEM = "elev_build_type";
        public const string INITIAL_DATA_MACHINE_TYPE_MENUITEM = "elev_machine_type";
        public const string INITIAL_DATA_DOOR_TYPE_MENUITEM = "elev_door_type";
        public const string INITIAL_DATA_ELEV_TYPE_MENUITEM = "ElevElevatorType";
        public const string INITIAL_DATA_STOP_REASON_MENUITEM = "ElevStopReason";
        public const string INITIAL_DATA_RESUME_REASON_MENUITEM = "elev_resume_reason";
        public const string INITIAL_DATA_FINISHING_MENUITEM = "EleFinishing";
        public const string INITIAL_DATA_BANK_MENUITEM = "elev_bank";
        public const string INITIAL_DATA_MANUFACTOROF_MENUITEM = "ElevManufactorOf";

        public const string INITIAL_ELEVARTGENERALCONDITION_MENUITEM = "elev_art_generalcondition";
        public const string INITIAL_ELEVARTPREPARATIONWORK_MENUITEM = "elev_art_preparationwork";
        public const string INITIAL_ELEVADDITIONALWORK_MENUITEM = "elev_additional_work";
        public const string INITIAL_ELEVCHANGEDPARTSASSAY_MENUITEM = "elev_changed_parts_assay";
        public const string INITIAL_ELEVCHANGEDPARTSASSAYNOTE_MENUITEM = "elev_changed_parts_assay_note";
        public const string INITIAL_ELEVDISMISSALNOTICE_MENUITEM = "elev_dismissal_notice";
        public const string INITIAL_ELEVMATERIALREQUEST_MENUITEM = "elev_material_request";
        public const string INITIAL_ELEVSTAGEMATERIALSREQUISITION_MENUITEM = "elev_stage_materials_requisition";
        public const string INITIAL_ELEVSTAGE_MENUITEM = "elev_stage";
        public const string INITIAL_ELEVWARRANTYCARD_MENUITEM = "elev_warranty_card";
        public const string INITIAL_ELEVSTATUSREPORT_MENUITEM = "elev_status_report";
        public const string INITIAL_ELEVRECEIPTREPORT_MENUITEM = "elev_receipt_report";
        public const string INITIAL_ELEVMAINTENANCECARD_MENUITEM = "elev_maintenance_card";
        public const string INITIAL_ELEVARTCONTRACTVALUE_MENUITEM = "elev_art_contract_value";

        /// <summary>
        /// The parent-node name must differ from its children's names so that child items can be
        /// attached beneath it.
        /// </summary>
        public const string INITIAL_ELEVCONTRACTEXTENSION_MENUITEM = "elev_contract_extension";
        public const string INITIAL_ELEVCONTRACTEXTENSION_PARENT_NODE_MENUITEM = "ElevContractExtensionAndValueParentNode";
        public const string INITIAL_ELEVCONTRACTEXTENSIONVALUE_MENUITEM = "elev_contractextension_value";
        public const string INITIAL_ELEVGENCABIN_MENUITEM = "elev_gen_cabin";
        public const string INITIAL_ELEVGENGUIDSANDHOOK_MENUITEM = "elev_gen_guids_and_hook";
        public const string INITIAL_ELEVGENEMERGENCYSECURITY_MENUITEM = "elev_gen_emergency_security";
        public const string INITIAL_ELEVARTINSTALL_MENUITEM = "elev_art_install";
        public const string INITIAL_ELEVARTINTRODUCTION_MENUITEM = "elev_art_introduction";
        public const string INITIAL_ELEVARTMAINTENANCE_MENUITEM = "elev_art_maintenance";
        public const string INITIAL_ELEVARTOPENING_MENUITEM = "elev_art_opening";
        public const string INITIAL_ELEVARTPURPOSEOFCONTRACT_MENUITEM = "elev_art_purposeofcontract";
        public const string INITIAL_ELEVARTCONTRACTCOPY_MENUITEM = "elev_art_contract_copy";
        public const string INITIAL_ELEVARTSUPPLY_MENUITEM = "elev_art_supply";
        public const string INITIAL_ELEVARTWARRENTY_MENUITEM = "elev_art_warrenty";

        public const string INITIAL_ELEVCONTRACT_MENUITEM = "elev_contract";
        public const string INITIAL_ELEVCONTRACT_INIT_DATA_MENUITEM = "ElevContractInitData";
        public const string INITIAL_ELEVCONTRACT_CREATE_MENUITEM = "ElevContractCreate";

        public const string INITIAL_ELEVGENELEVATOR_MENUITEM = "elev_gen_elevator";
        public const string INITIAL_ELEVGENEXTERNALDOOR_MENUITEM = "elev_gen_external_door";
        public const string INITIAL_ELEVGENEXTERNALPLATE_MENUITEM = "elev_gen_external_plate";
        public const string INITIAL_ELEVGENINTERNALPLATE_MENUITEM = "elev_gen_internal_plate";

        public const string INITIAL_ELEVSTAGESTOP_MENUITEM = "elev_stage_stop";
        public const string INITIAL_ELEVSTAGERESUME_MENUITEM = "elev_stage_resume";
        public const string INITIAL_ELEVSTAGETYPE_MENUITEM = "elev_stage_type";
        public const string INITIAL_ELEVSTAGESTOPTYPE_MENUITEM = "elev_stop_type";

        public const string INITIAL_ELEVCONTRACTVALUEDETAIL_LIST_MENUITEM = "initial_elevcontractvaluedetail_list_menuitem";

        /// <summary>
        /// The group name is the parent for the four maintenance contract items below, so it has to
        /// stay distinct from them.
        /// </summary>
        public const string ELEVMAINTENANCE_CONTRACT_MENUITEM_GROUP = "elevmaintenance_contract_menuitem_group";

        public const string ELEVMAINTENANCE_CONTRACT_MENUITEM = "elevmaintenance_contract_menuitem";
        public const string WARRANTYMAINTENANCECERTIFICATE_CONTRACT_MENUITEM = "warrantymaintenancecertificate_contract_menuitem";
        public const string ELEVMAINTENANCE_CONTRACT_VALUE_MENUITEM = "elevmaintenance_contract_value_menuitem";
        public const string ELEVMAINTENANCE_CONTRACT_VALUE_INSTALMENT_MENUITEM = "elevmaintenance_contract_value_instalment_menuitem";

        public const string INITIAL_QUOTEINITDATAMENU_MENUITEM = "QuoteInitDataMenu";
        public const string MANAGE_QUOTES_CONTRACTS_DEPARTMENT = "QuoteContractDepartment";
        public const string QUOTES_MENUITEM = "ElevQuoteMenuitem";
        public const string QUOTES_CREATE_MENUITEM = "ElevQuoteCreateMenuitem";

        public const string CONTRACT_ARTICLES_GROUP_MENUITEM = "ContractArticlesGroupMenuitem";
        public const string ELEVATOR_BUILD_MENUITEM = "elevatorBuilMenuItem";
        public const string ELEVATOR_MENUITEM = "elevatorMenuItem";
        public const string CONTRACT_ARTICLE_ELEVARTOPENING_MENUITEM = "contract_article_elevartopening_menuitem";
        public const string CONTRACT_ARTICLE_ELEVARTINTRODUCTION_MENUITEM = "contract_article_elevartintroduction_menuitem";
        public const string CONTRACT_ARTICLE_ELEVARTPURPOSEOFCONTRACT_MENUITEM = "contract_article_elevartpurposeofcontract_menuitem";
        public const string CONTRACT_ARTICLE_ELEVARTSUPPLY_MENUITEM = "contract_article_elevartsupply_menuitem";
        public const string CONTRACT_ARTICLE_ELEVARTINSTALL_MENUITEM = "contract_article_elevartinstall_menuitem";
        public const string CONTRACT_ARTICLE_ELEVARTCONTRACTVALUE_MENUITEM = "contract_article_elevartcontractvalue_menuitem";
        public const string CONTRACT_ARTICLE_ELEVARTWARRENTY_MENUITEM = "contract_article_elevartwarrenty_menuitem";
        public const string CONTRACT_ARTICLE_ELEVARTMAINTENANCE_MENUITEM = "contract_article_elevartmaintenance_menuitem";
        public const string CONTRACT_ARTICLE_ELEVARTPREPARATIONWORK_MENUITEM = "contract_article_elevartpreparationwork_menuitem";
        public const string CONTRACT_ARTICLE_ELEVARTGENERALCONDITION_MENUITEM = "contract_article_elevartgeneralcondition_menuitem";
        public const string CONTRACT_ARTICLE_ELEVARTCONTRACTCOPY_MENUITEM = "contract_article_elevartcontractcopy_menuitem";

        #endregion

        #region Scheduled Tasks

        /// <summary>
        /// Gets task type of task to inform customer before instalment due date
        /// </summary>
        public static string InformCustomerBeforeInstalmentDueDateTaskType => "Nop.Plugin.FenriNia.Eevator.ScheduleTasks.InformCustomerPaymentDueDate, Nop.Plugin.FenriNia.Eevator";
        /// <summary>
        /// Gets name of task to inform customer before instalment due date
        /// </summary>
        public static string InformCustomerBeforeInstalmentDueDateTaskName => "ElevContract.InformCustomerBeforeInstalmentDueDateTask";


        /// <summary>
        /// Gets task type of task to inform customer before maintenance instalment due date
        /// </summary>
        public static string InformCustomerBeforeMaintenanceInstalmentDueDateTaskType => "Nop.Plugin.FenriNia.Eevator.ScheduleTasks.InformCustomerMaintenancePaymentDueDate, Nop.Plugin.FenriNia.Eevator";
        /// <summary>
        /// Gets name of task to inform customer before maintenance instalment due date
        /// </summary>
        public static string InformCustomerBeforeMaintenanceInstalmentDueDateTaskName => "ElevContract.InformCustomerBeforeMaintenanceInstalmentDueDateTask";

        #endregion

        #region DataBase Roles

        /// <summary>
        /// Gets name database role for Maintenance Group to display it
        /// </summary>
        public static string MaintenanceRoleName => "Maintenance Group";
        /// <summary>
        /// Gets name database role for Owner Group to display it
        /// </summary>
        public static string OwnerRoleName => "OwnerGroup";

        /// <summary>
        /// Gets name database role for Installaions Group to display it
        /// </summary>
        public static string InstallaionsRoleName => "Installaions Group";

        /// <summary>
        /// Gets name database role for Installation Customers Group to display it
        /// </summary>
        public static string InstallCustomersRoleName => "Installation Customers Group";

        /// <summary>
        /// Gets name database role for Maintenance Customers Group to display it
        /// </summary>
        public static string MaintenanceCustomersRoleName => "Maintenance Customers Group";

        /// <summary>
        /// Gets name database role for Purchases Group to display it
        /// </summary>
        public static string PurchaesesRoleName => "Purchaeses Group";

        /// <summary>
        /// Gets name database role for Support Managers Group to display it
        /// </summary>
        public static string CustomerSupportRoleName => "Customer Support Managers Group";

        /// <summary>
        /// Gets name database role for Support Group to display it
        /// </summary>
        public static string SupportRoleName => "Support Group";

        /// <summary>
        /// Gets name database role for Contract Manager Group to display it
        /// </summary>
        public static string ContractsRoleName => "Contract Manager";
        #endregion

        #region Cache Keys

        #region ProductId

        /// <summary>
        /// The {0} is filled with the product id, so product 12 gives
        /// "Nop.productelevstagetypesbyproductall.product-id-12". The prefix passed as the second
        /// argument lets every product's entry be cleared in one removal.
        /// </summary>
        public static CacheKey ProductElevStageTypesByProductCacheKey => new CacheKey("Nop.productelevstagetypesbyproductall.product-id-{0}", ProductElevStageTypesByProductPrefix);
        /// <summary>
        /// This must equal the key text above up to the {0}. Otherwise, removing entries by this
        /// prefix misses the per-product entries.
        /// </summary>
        public static string ProductElevStageTypesByProductPrefix => "Nop.productelevstagetypesbyproductall.product-id-";

        /// <summary>
        /// The same per-product pattern as the stage types: product 7 maps to "...product-id-7".
        /// </summary>
        public static CacheKey ProductElevStopTypesByProductCacheKey => new CacheKey("Nop.productelevstoptypesbyproductall.product-id-{0}", ProductElevStopTypesByProductPrefix);
        public static string ProductElevStopTypesByProductPrefix => "Nop.productelevstoptypesbyproductall.product-id-";

        /// <summary>
        /// The same per-product pattern again. Keep the key text and the prefix line below it in
        /// step.
        /// </summary>
        public static CacheKey ProductElevDoorTypesByProductCacheKey => new CacheKey("Nop.productelevdoortypesbyproductall.product-id-{0}", ProductElevDoorTypesByProductPrefix);
        public static string ProductElevDoorTypesByProductPrefix => "Nop.productelevdoortypesbyproductall.product-id-";

        #endregion

        #region Many To Many

        /// <summary>
        /// The "all" key starts with the prefix on the next line, so removing by that prefix also
        /// drops this list.
        /// </summary>
        public static CacheKey ElevStageTypesListKey => new CacheKey("Nop.elev.stage.types.all");
        /// <summary>
        /// The trailing dot keeps stage keys apart from the stop and door keys, which start with
        /// different words after "Nop.elev.".
        /// </summary>
        public static string ElevStageTypesListPrefixCacheKey => "Nop.elev.stage.types.";

        /// <summary>
        /// The stop types list is also cleared by the prefix on the next line, because its text
        /// starts with that prefix.
        /// </summary>
        public static CacheKey ElevStopTypesListKey => new CacheKey("Nop.elev.stop.types.all");
        public static string ElevStopTypesListPrefixCacheKey => "Nop.elev.stop.types.";

        /// <summary>
        /// The door key starts with "Nop.elev.door.types.", so the prefix on the next line covers
        /// it even though the property names differ.
        /// </summary>
        public static CacheKey ElevDoorTypeTypesListKey => new CacheKey("Nop.elev.door.types.all");
        public static string ElevDoorTypesListPrefixCacheKey => "Nop.elev.door.types.";

        #endregion

        #endregion

        #region Route Names

        /// <summary>
        /// Gets route name for support requests page
        /// </summary>
        public static string CustomerSupportRequestsRoute => "Plugin.FenriNia.Eevator.CustomerSupportRequests";
        /// <summary>
        /// Gets route name for create support requests page
        /// </summary>
        public static string CustomerSupportRequestsCreateRoute => "Plugin.FenriNia.Eevator.CustomerSupportRequests.Create";
        /// <summary>
        /// Gets route name for view support requests page
        /// </summary>
        public static string CustomerSupportRequestsViewRoute => "Plugin.FenriNia.Eevator.CustomerSupportRequests.View";

        #endregion

        #region Menu Tabs

        /// <summary>
        /// Gets id of menu tab in profile page
        /// </summary>
        public static int SignQuoteMenuTab => 145;

        /// <summary>
        /// This is the profile tab id for contract signing. It must stay distinct from 100, 145 and
        /// 147, or two tabs would share one id.
        /// </summary>
        public static int SignContractMenuTab => 146;

        /// <summary>
        /// This is the profile tab id for instalment payment, kept distinct from the other tab ids.
        /// </summary>
        public static int PayInstalmentMenuTab => 147;

        /// <summary>
        /// Gets id of menu tab in profile page
        /// </summary>
        public static int SupportRequestsMenuTab => 100;

        #endregion

        #region Attributes Keys

        /// <summary>
        /// Gets key of attribute that stores the customer land line
        /// </summary>
        public static string CustomerLandLineAttribute => "CustomerLandLine";
        /// <summary>
        /// Gets key of attribute that stores the customer ID
        /// </summary>
        public static string CustomerIDAttribute => "CustomerID";

        /// <summary>
        /// Gets key of attribute that stores the customer mobile
        /// </summary>
        public static string CustomerMobileAttribute => "CustomerMobile";

        /// <summary>
        /// Gets key of attribute that determines whether the customer is an employee
        /// </summary>
        public static string CustomerIsEmployeeAttribute => "CustomerIsEmployee";

        
        /// <summary>
        /// Gets key of attribute that determines whether the customer is a company
        /// </summary>
        public static string CustomerIsCompanyAttribute => "CustomerIsCompany";
        
        /// <summary>
        /// Gets key of attribute that stores the customer manager id
        /// </summary>
        public static string CustomerManagerIdAttribute => "CustomerManagerId";
        
        /// <summary>
        /// Gets key of attribute that stores the customer department id
        /// </summary>
        public static string CustomerDepartmentIdAttribute => "CustomerDepartmentId";
       
        /// <summary>
        /// Gets key of attribute that stores the customer employee ID
        /// </summary>
        public static string CustomerEmployeeIDAttribute => "CustomerEmployeeID";
        
        /// <summary>
        /// Gets key of attribute that stores the address latitude
        /// </summary>
        public static string AddressLatitudeAttribute => "Lat";
        
        /// <summary>
        /// Gets key of attribute that stores the first address line
        /// </summary>
        public static string Address1Attribute => "Address1";

        /// <summary>
        /// Attribute keys name the values saved against customers. A renamed key leaves the earlier
        /// saved values unreachable.
        /// </summary>
        public static string CustomerFirstNameAttribute => "CustomerFirstName";
       
        public static string CustomerFamilyNameAttribute => "CustomerFamilyName";

        /// <summary>
        /// The latitude key is "Lat" and this longitude key is "Lon". Both must stay in step with
        /// the stored address attributes.
        /// </summary>
        public static string AddressLongitudeAttribute => "Lon";
       
        /// <summary>
        /// The key text is kept exactly as stored, spelling included, because reads match it
        /// character for character.
        /// </summary>
        public static string AddressHomeEnterancePichAttribute => "HomeEnterancePich";
       
        /// <summary>
        /// This key reads the email saved with an address, which is separate from the customer's
        /// account email.
        /// </summary>
        public static string AddressCustomerEmailAttribute => "CustomerAddressEmail";

        /// <summary>
        /// Gets key of attribute that will determine is support requests has high priority or not
        /// </summary>
        public static string HightPriorityAttribute => "HightPriority";
        /// <summary>
        /// Gets key of attribute that stores the product install price
        /// </summary>
        public static string ProductInstallPriceAttribute => "ProductInstallPrice";
        /// <summary>
        /// Gets task type of task to delete old support requests
        /// </summary>
        public static string DeleteSupportRequestsTaskType => "Nop.Plugin.FenriNia.Eevator.ScheduleTasks.DeleteSupportRequestsTask, Nop.Plugin.FenriNia.Eevator";
        /// <summary>
        /// Gets name of task to delete old support requests
        /// </summary>
        public static string DeleteSupportRequestsTaskName => "DeleteSupportRequestsTask";


        /// <summary>
        /// Gets key of attribute to install fee 
        /// </summary>
        public static string InstallPriceAttribute => nameof(InstallPriceAttribute);

        /// <summary>
        /// Gets key of attribute to determine wherether the install fee will apply when install custom product 
        /// with intalled door, number of stages, number of stops
        /// OR the install fee will be by installer
        /// </summary>
        public static string InstallWithDoorTypeAttribute => nameof(InstallWithDoorTypeAttribute);
        /// <summary>
        /// nameof yields the property's own name, "InstallWithStageNumAttribute". Renaming the
        /// property therefore also changes the stored key.
        /// </summary>
        public static string InstallWithStageNumAttribute => nameof(InstallWithStageNumAttribute);
        /// <summary>
        /// nameof gives "InstallWithStopsAttribute", so this key follows the property name as well.
        /// </summary>
        public static string InstallWithStopsAttribute => nameof(InstallWithStopsAttribute);

        #endregion

        #region Route Names

        /// <summary>
        /// Route names must match the names used when the routes are registered. Links built from a
        /// different name do not resolve.
        /// </summary>
        public static string PrintQuoteViewRoute => "Plugin.Eevator.Quote.PrintQuote";
        public static string PrintContractViewRoute => "Plugin.Eevator.Quote.PrintContract";
        public static string SignQuoteViewRoute => "Plugin.Eevator.Quote.SignQuote";
        public static string SignContractViewRoute => "Plugin.Eevator.Quote.SignContract";
        /// <summary>
        /// Unlike the other four routes, this name ends in "ViewRoute". It has to match its
        /// registration exactly.
        /// </summary>
        public static string PayInstalmentViewRoute => "Plugin.Eevator.Quote.PayInstalmentViewRoute";

        #endregion
    }
}
