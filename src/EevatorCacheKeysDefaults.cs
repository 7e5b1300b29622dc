/*
 * Defines fixed cache keys for the elevator entities in three groups: whole-list keys, per-parent
 * detail keys and whole-detail-list keys. Every property is an expression-bodied getter, so each
 * access builds a new CacheKey from a constant string and callers never share one key instance. No
 * string holds a format placeholder, and no prefix arguments are passed, unlike the product-id
 * keys in EevatorDefaults. So each property names exactly one cache entry rather than a family
 * keyed by id. The strings all differ from one another, so no two properties read or overwrite the
 * same entry.
 */
using Nop.Core.Caching;
using Nop.Plugin.FenriNia.Eevator.Data;
using System.Collections.Generic;

namespace Nop.Plugin.FenriNia.Eevator
{
    /// <summary>
    /// The key strings follow a pattern. Whole lists use "Nop.&lt;entity&gt;.all", and per-parent
    /// details add ".by.&lt;Parent&gt;" to a detail stem. Whole detail lists use a
    /// "detailsdetail.all" or "detail.all" stem. A string can start with the full text of another:
    /// "Nop.elevstagedetail.all" is the leading part of "Nop.elevstagedetail.all.by.ElevStage". Any
    /// removal that matches by leading text with the shorter string therefore also clears the
    /// longer one. When adding a key, choose a string that no existing one equals, or the two
    /// properties will share and overwrite a single entry.
    /// </summary>
    public static class EevatorCacheKeysDefaults
    {
        #region List

        /// <summary>
        /// Gets a key for caching 
        /// </summary>
        public static CacheKey ElevAdditionalWorkAllCacheKey => new CacheKey("Nop.elevadditionalwork.all") ;

        /// <summary>
        /// Gets a key for caching 
        /// </summary>
        public static CacheKey ElevArtContractValueAllCacheKey => new CacheKey("Nop.elevartcontractvalue.all") ;

        /// <summary>
        /// Gets a key for caching 
        /// </summary>
        public static CacheKey ElevArtGeneralConditionAllCacheKey => new CacheKey("Nop.elevartgeneralcondition.all") ;

        /// <summary>
        /// Gets a key for caching 
        /// </summary>
        public static CacheKey ElevArtPreparationWorkAllCacheKey => new CacheKey("Nop.elevartpreparationwork.all") ;

        /// <summary>
        /// Gets a key for caching 
        /// </summary>
        public static CacheKey ElevChangedPartsAssayAllCacheKey => new CacheKey("Nop.elevchangedpartsassay.all") ;

        /// <summary>
        /// Gets a key for caching 
        /// </summary>
        public static CacheKey ElevChangedPartsAssayNoteAllCacheKey => new CacheKey("Nop.elevchangedpartsassaynote.all") ;

        /// <summary>
        /// Gets a key for caching 
        /// </summary>
        public static CacheKey ElevContractExtensionValueAllCacheKey => new CacheKey("Nop.elevcontractextensionvalue.all") ;

        /// <summary>
        /// Gets a key for caching 
        /// </summary>
        public static CacheKey ElevDismissalNoticeAllCacheKey => new CacheKey("Nop.elevdismissalnotice.all") ;

        /// <summary>
        /// Gets a key for caching 
        /// </summary>
        public static CacheKey ElevGenCabinAllCacheKey => new CacheKey("Nop.elevgencabin.all") ;

        /// <summary>
        /// Gets a key for caching 
        /// </summary>
        public static CacheKey ElevGenEmergencySecurityAllCacheKey => new CacheKey("Nop.elevgenemergencysecurity.all") ;

        /// <summary>
        /// Gets a key for caching 
        /// </summary>
        public static CacheKey ElevGenGuidsAndHookAllCacheKey => new CacheKey("Nop.elevgenguidsandhook.all") ;

        /// <summary>
        /// Gets a key for caching 
        /// </summary>
        public static CacheKey ElevMaintenanceCardAllCacheKey => new CacheKey("Nop.elevmaintenancecard.all") ;

        /// <summary>
        /// Gets a key for caching 
        /// </summary>
        public static CacheKey ElevMaterialRequestAllCacheKey => new CacheKey("Nop.elevmaterialrequest.all") ;

        /// <summary>
        /// Gets a key for caching 
        /// </summary>
        public static CacheKey ElevReceiptReportAllCacheKey => new CacheKey("Nop.elevreceiptreport.all") ;

        /// <summary>
        /// Gets a key for caching 
        /// </summary>
        public static CacheKey ElevStageAllCacheKey => new CacheKey("Nop.elevstage.all") ;

        /// <summary>
        /// Gets a key for caching 
        /// </summary>
        public static CacheKey ElevStageDetailAllCacheKey => new CacheKey("Nop.elevstagedetail.all") ;

        /// <summary>
        /// Gets a key for caching 
        /// </summary>
        public static CacheKey ElevStageMaterialsRequisitionAllCacheKey => new CacheKey("Nop.elevstagematerialsrequisition.all") ;

        /// <summary>
        /// Gets a key for caching 
        /// </summary>
        public static CacheKey ElevStatusReportAllCacheKey => new CacheKey("Nop.elevstatusreport.all") ;

        /// <summary>
        /// Gets a key for caching 
        /// </summary>
        public static CacheKey ElevWarrantyCardAllCacheKey => new CacheKey("Nop.elevwarrantycard.all") ;

        #endregion

        #region DetailBy...
        //ElevAdditionalWorkDetailByElevAdditionalWork
        public static CacheKey ElevAdditionalWorkDetailByElevAdditionalWorkCacheKey => new CacheKey("Nop.elevadditionalworkdetail.all.by.ElevAdditionalWork");

        //ElevArtContractValueDetailByElevArtContractValue
        public static CacheKey ElevArtContractValueDetailByElevArtContractValueCacheKey => new CacheKey("Nop.elevartcontractvaluedetail.all.by.ElevArtContractValue");

        //ElevArtGeneralConditionDetailByElevArtGeneralCondition
        public static CacheKey ElevArtGeneralConditionDetailByElevArtGeneralConditionCacheKey => new CacheKey("Nop.elevartgeneralconditiondetail.all.by.ElevArtGeneralCondition");

        //ElevArtPreparationWorkDetailByElevArtPreparationWork
        public static CacheKey ElevArtPreparationWorkDetailByElevArtPreparationWorkCacheKey => new CacheKey("Nop.elevartpreparationworkdetail.all.by.ElevArtPreparationWork");

        //ElevChangedPartsAssayDetailByElevChangedPartsAssay
        public static CacheKey ElevChangedPartsAssayDetailByElevChangedPartsAssayCacheKey => new CacheKey("Nop.elevchangedpartsassaydetail.all.by.ElevChangedPartsAssay");

        //ElevChangedPartsAssayNoteDetailByElevChangedPartsAssayNote
        public static CacheKey ElevChangedPartsAssayNoteDetailByElevChangedPartsAssayNoteCacheKey => new CacheKey("Nop.elevchangedpartsassaynotedetail.all.by.ElevChangedPartsAssayNote");

        //ElevContractExtensionValueInstallmentsByElevContractExtensionValue
        public static CacheKey ElevContractExtensionValueInstallmentsByElevContractExtensionValueCacheKey => new CacheKey("Nop.elevcontractextensionvalueinstallments.all.by.ElevContractExtensionValue");

        //ElevDismissalNoticeDetailByElevDismissalNotice
        public static CacheKey ElevDismissalNoticeDetailByElevDismissalNoticeCacheKey => new CacheKey("Nop.elevdismissalnoticedetail.all.by.ElevDismissalNotice");

        //ElevGenCabinProductByElevGenCabin
        public static CacheKey ElevGenCabinProductByElevGenCabinCacheKey => new CacheKey("Nop.elevgencabinproduct.all.by.ElevGenCabin");

        //ElevGenEmergencySecurityProductByElevGenEmergencySecurity
        public static CacheKey ElevGenEmergencySecurityProductByElevGenEmergencySecurityCacheKey => new CacheKey("Nop.elevgenemergencysecurityproduct.all.by.ElevGenEmergencySecurity");

        //ElevGenGuidsAndHookProductByElevGenGuidsAndHook
        public static CacheKey ElevGenGuidsAndHookProductByElevGenGuidsAndHookCacheKey => new CacheKey("Nop.elevgenguidsandhookproduct.all.by.ElevGenGuidsAndHook");

        //ElevMaintenanceCardVisitsByElevMaintenanceCard
        public static CacheKey ElevMaintenanceCardVisitsByElevMaintenanceCardCacheKey => new CacheKey("Nop.elevmaintenancecardvisits.all.by.ElevMaintenanceCard");

        //ElevMaterialRequestDetailByElevMaterialRequest
        public static CacheKey ElevMaterialRequestDetailByElevMaterialRequestCacheKey => new CacheKey("Nop.elevmaterialrequestdetail.all.by.ElevMaterialRequest");

        //ElevReceiptReportPledgeByElevReceiptReport
        public static CacheKey ElevReceiptReportPledgeByElevReceiptReportCacheKey => new CacheKey("Nop.elevreceiptreportpledge.all.by.ElevReceiptReport");

        //ElevStageDetailByElevStage
        public static CacheKey ElevStageDetailByElevStageCacheKey => new CacheKey("Nop.elevstagedetail.all.by.ElevStage");

        //ElevStageMaterialsRequisitionDetailByElevStageMaterialsRequisition
        public static CacheKey ElevStageMaterialsRequisitionDetailByElevStageMaterialsRequisitionCacheKey => new CacheKey("Nop.elevstagematerialsrequisitiondetail.all.by.ElevStageMaterialsRequisition");

        //ElevStatusReportChangedItemByElevStatusReport
        public static CacheKey ElevStatusReportChangedItemByElevStatusReportCacheKey => new CacheKey("Nop.elevstatusreportchangeditem.all.by.ElevStatusReport");

        //ElevWarrantyCardVisitByElevWarrantyCardVisit
        public static CacheKey ElevWarrantyCardVisitByElevWarrantyCardVisitCacheKey => new CacheKey("Nop.elevwarrantycardvisit.all.by.ElevWarrantyCardVisit");

        #endregion

        #region ListDetails

        //ElevAdditionalWorkDetailAllCacheKey
        public static CacheKey ElevAdditionalWorkDetailAllCacheKey => new CacheKey("Nop.elevadditionalworkdetailsdetail.all");

        //ElevArtContractValueDetailAllCacheKey
        public static CacheKey ElevArtContractValueDetailAllCacheKey => new CacheKey("Nop.elevartcontractvaluedetailsdetail.all");

        //ElevArtGeneralConditionDetailAllCacheKey
        public static CacheKey ElevArtGeneralConditionDetailAllCacheKey => new CacheKey("Nop.elevartgeneralconditiondetailsdetail.all");

        //ElevArtPreparationWorkDetailAllCacheKey
        public static CacheKey ElevArtPreparationWorkDetailAllCacheKey => new CacheKey("Nop.elevartpreparationworkdetailsdetail.all");

        //ElevChangedPartsAssayDetailAllCacheKey
        public static CacheKey ElevChangedPartsAssayDetailAllCacheKey => new CacheKey("Nop.elevchangedpartsassaydetailsdetail.all");

        //ElevChangedPartsAssayNoteDetailAllCacheKey
        public static CacheKey ElevChangedPartsAssayNoteDetailAllCacheKey => new CacheKey("Nop.elevchangedpartsassaynotedetailsdetail.all");

        //ElevContractExtensionValueInstallmentsAllCacheKey
        public static CacheKey ElevContractExtensionValueInstallmentsAllCacheKey => new CacheKey("Nop.elevcontractextensionvalueinstallmentsdetail.all");

        //ElevDismissalNoticeDetailAllCacheKey
        public static CacheKey ElevDismissalNoticeDetailAllCacheKey => new CacheKey("Nop.elevdismissalnoticedetailsdetail.all");

        //ElevGenCabinProductAllCacheKey
        public static CacheKey ElevGenCabinProductAllCacheKey => new CacheKey("Nop.elevgencabinproductdetail.all");

        //ElevGenEmergencySecurityProductAllCacheKey
        public static CacheKey ElevGenEmergencySecurityProductAllCacheKey => new CacheKey("Nop.elevgenemergencysecurityproductdetail.all");

        //ElevGenGuidsAndHookProductAllCacheKey
        public static CacheKey ElevGenGuidsAndHookProductAllCacheKey => new CacheKey("Nop.elevgenguidsandhookproductdetail.all");

        //ElevMaintenanceCardVisitsAllCacheKey
        public static CacheKey ElevMaintenanceCardVisitsAllCacheKey => new CacheKey("Nop.elevmaintenancecardvisitsdetail.all");

        //ElevMaterialRequestDetailAllCacheKey
        public static CacheKey ElevMaterialRequestDetailAllCacheKey => new CacheKey("Nop.elevmaterialrequestdetailsdetail.all");

        //ElevReceiptReportPledgeAllCacheKey
        public static CacheKey ElevReceiptReportPledgeAllCacheKey => new CacheKey("Nop.elevreceiptreportpledgedetail.all");

        //ElevStageMaterialsRequisitionDetailAllCacheKey
        public static CacheKey ElevStageMaterialsRequisitionDetailAllCacheKey => new CacheKey("Nop.elevstagematerialsrequisitiondetailsdetail.all");

        //ElevStatusReportChangedItemAllCacheKey
        public static CacheKey ElevStatusReportChangedItemAllCacheKey => new CacheKey("Nop.elevstatusreportchangeditemdetail.all");

        //ElevWarrantyCardVisitAllCacheKey
        public static CacheKey ElevWarrantyCardVisitAllCacheKey => new CacheKey("Nop.elevwarrantycardvisitdetail.all");

        //ElevMaintenanceContractValueDetailByElevMaintenanceContractValue
        public static CacheKey ElevMaintenanceContractValueDetailByElevMaintenanceContractValueCacheKey => new CacheKey("Nop.elevmaintenancecontractvaluedetail.all.by.ElevMaintenanceContractValue");
        /// <summary>
        /// This key shares the "Nop.elevmaintenancecontractvaluedetail.all" stem with the key above
        /// but ends in ".No.Conditions" instead of ".by.ElevMaintenanceContractValue". The two are
        /// therefore separate entries for the same detail type. Removing one by its exact key
        /// leaves the other cached, while a removal that matches the shared leading text clears
        /// both.
        /// </summary>
        public static CacheKey ElevMaintenanceContractValueDetailNoConditionsCacheKey => new CacheKey("Nop.elevmaintenancecontractvaluedetail.all.No.Conditions");
        #endregion
    }
}
