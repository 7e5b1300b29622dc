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

namespace Nop.Services.Media
{
    public partial interface IPictureService
    {
        Task<string> GetPictureSeNameAsync(string name);
        Task<Picture> SetSeoFilenameAsync(int pictureId, string seoFilename);
    }

    public partial class PictureService
    {
        /// <summary>The name made fit for a file name: lower case letters and digits, words joined by '-'.</summary>
        public Task<string> GetPictureSeNameAsync(string name)
        {
            var words = System.Text.RegularExpressions.Regex.Split((name ?? string.Empty).Trim().ToLowerInvariant(), @"[^\p{L}\p{Nd}]+")
                .Where(w => w.Length > 0);
            return Task.FromResult(string.Join("-", words));
        }

        /// <summary>Stores the picture's SEO file name; null when no picture has the id.</summary>
        public async Task<Picture> SetSeoFilenameAsync(int pictureId, string seoFilename)
        {
            var picture = await GetPictureByIdAsync(pictureId);
            if (picture == null)
                return null;
            picture.SeoFilename = seoFilename;
            await _pictureRepository.UpdateAsync(picture);
            return picture;
        }
    }
}
