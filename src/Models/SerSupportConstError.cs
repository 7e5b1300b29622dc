namespace Nop.Plugin.FenriNia.Eevator.Models
{
    /// <summary>
    /// System names of the technician customer roles (the customer import matches them as case labels)
    /// </summary>
    public static class SerSupportConstError
    {
        public const string SERVICETEC_CUSTOMER_ROLE_NAME = "ServiceTec";
        public const string ERECTOR_CUSTOMER_ROLE_NAME = "Erector";
        public const string PARTSTEC_CUSTOMER_ROLE_NAME = "PartsTec";
        public const string LOADER_CUSTOMER_ROLE_NAME = "Loader";
    }
}
