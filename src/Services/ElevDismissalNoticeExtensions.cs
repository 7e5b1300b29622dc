using System;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services.Admin
{
    /// <summary>
    /// Extensions of the dismissal notice
    /// </summary>
    public static class ElevDismissalNoticeExtensions
    {
        /// <summary>
        /// Gives a notice without a number its tracking number (DN-, then the UTC time to the
        /// millisecond); a number already entered is kept.
        /// </summary>
        /// <param name="elevDismissalNotice">Dismissal notice</param>
        public static void SetTrackingNumber(this elev_dismissal_notice elevDismissalNotice)
        {
            ArgumentNullException.ThrowIfNull(elevDismissalNotice);

            if (string.IsNullOrWhiteSpace(elevDismissalNotice.DismissalNoticeNum))
                elevDismissalNotice.DismissalNoticeNum = $"DN-{DateTime.UtcNow:yyyyMMddHHmmssfff}";
        }
    }
}
