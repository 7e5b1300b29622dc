// Stand-in for the host platform: members that the contract value and contract extension pages call
// (written from how the plug-in calls them).
using Microsoft.AspNetCore.Mvc;
using Nop.Core.Domain.Media;
using Nop.Core.Domain.Security;

namespace Nop.Services.Security
{
    public static partial class StandardPermissionProvider
    {
        /// <summary>The older name of the profiler access record, as the plug-in calls it.</summary>
        public static PermissionRecord AccessProfiler => Record("AccessProfiling", "Configuration");
    }
}

