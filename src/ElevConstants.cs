/*
 * Holds string constants: absolute view paths for the plugin's widget components, and keys for
 * customer attribute values. The paths start at the application root (~/Plugins/...), so they
 * resolve wherever the calling component lives. All members are const, so their values are
 * compiled into each assembly that uses them. After changing a value, those callers must be
 * rebuilt or they keep the old text.
 */
namespace Nop.Plugin.FenriNia.Eevator
{
    /// <summary>
    /// The widgets' view paths and the customer attribute keys they read (the others stand in EevatorDefaults)
    /// </summary>
    public static class ElevConstants
    {
        #region Views

        /// <summary>
        /// Each path must match its .cshtml file name exactly, because the view engine looks the
        /// view up by this string.
        /// </summary>
        public const string AdminAddLatitudeLogitudeAndPictureView = "~/Plugins/FenriNia.Eevator/Views/Shared/Components/AdminAddLatitudeLogitudeAndPicture.cshtml";
        public const string AdminAddIdEmpIdIsEmployeeManagerIdView = "~/Plugins/FenriNia.Eevator/Views/Shared/Components/AdminAddIdEmpIdIsEmployeeManagerId.cshtml";
        /// <summary>
        /// This is a different view from the one above; only the file name's "Name" suffix tells
        /// them apart.
        /// </summary>
        public const string AdminAddIdEmpIdIsEmployeeManagerIdViewName = "~/Plugins/FenriNia.Eevator/Views/Shared/Components/AdminAddIdEmpIdIsEmployeeManagerIdName.cshtml";
        public const string AddInstallFeeAndProductUseInViewComponentView = "~/Plugins/FenriNia.Eevator/Views/Shared/Components/AddInstallFeeAndProductUseIn.cshtml";
        public const string SignQuoteContractPayInstalmentPublicView = "~/Plugins/FenriNia.Eevator/Views/Shared/Components/SignQuoteContractPayInstalment.cshtml";
        public const string SupportRequestsPriorityAdminView = "~/Plugins/FenriNia.Eevator/Views/Shared/Components/SupportRequestsPriority.cshtml";
        public const string SupportRequestsPublicView = "~/Plugins/FenriNia.Eevator/Views/Shared/Components/SupportRequestsCreateLink.cshtml";
        public const string SupportRequestsPublicErrorView = "~/Plugins/FenriNia.Eevator/Views/Shared/Components/SupportRequestsCreateLinkError.cshtml";

        #endregion

        #region Customer attributes

        public const string CurrentCustomerIsTuser = "CurrentCustomerIsTuser";
        public const string CurrentCustomerIsEmployed = "CurrentCustomerIsEmployed";
        public const string CurrentCustomerIsManager = "CurrentCustomerIsManager";
        public const string CurrentCustomerViewsProductsEtc = "CurrentCustomerViewsProductsEtc";
        /// <summary>
        /// This is an alias with the same string as CurrentCustomerIsTuser, so both names read and
        /// write the same key.
        /// </summary>
        public const string IsTUserViewProducts = CurrentCustomerIsTuser;
        public const string AffirmativeAttribute = "AffirmativeAttribute";
        /// <summary>
        /// These keys are used as plain strings, so two constants with equal text would share one
        /// entry; each value here is distinct except the alias above.
        /// </summary>
        public const string StatusId = "StatusId";
        public const string PendingPlanId = "PendingPlanId";
        public const string ApprovedDesignChangesId = "ApprovedDesignChangesId";
        public const string PendingPaymentEntryId = "PendingPaymentEntryId";
        public const string EevatorModelStatusId = "EevatorModelStatusId";
        public const string CollectionStatusId = "CollectionStatusId";
        public const string EngineeringStatusId = "EngineeringStatusId";
        public const string PendingPlanContractInstalmentAttribute = "PendingPlanContractInstalmentAttribute";
        public const string PendingPlanInstalmentAttribute = "PendingPlanInstalmentAttribute";
        public const string ApprovedDesignChangesBuyerSignContractInstalmentAttribute = "ApprovedDesignChangesBuyerSignContractInstalmentAttribute";
        public const string ApprovedDesignChangesVendorSignContractInstalmentAttribute = "ApprovedDesignChangesVendorSignContractInstalmentAttribute";
        public const string CollectionAfterEntryPayInstalmentAttribute = "CollectionAfterEntryPayInstalmentAttribute";

        #endregion
    }
}
