// Stand-in for the host platform (Nop.Services.Security): members the plug-in's maintenance card form calls.
namespace Nop.Services.Security
{
    public static partial class StandardPermission
    {
        /// <summary>The host's security permissions in their string form.</summary>
        public static partial class Security
        {
            /// <summary>The same record as <see cref="StandardPermissionProvider.AccessAdminPanel"/>.</summary>
            public const string ACCESS_ADMIN_PANEL = "AccessAdminPanel";
        }
    }
}
