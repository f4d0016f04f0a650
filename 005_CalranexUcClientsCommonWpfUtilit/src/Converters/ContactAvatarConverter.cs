/*
 * Picks the avatar image for a Contact, a Participant or a photo path string. It resolves a photo
 * path, gets a per-path downloader from BitmapImageHelper, starts the download when needed and
 * returns the downloader's image. When there is no path, the downloader is null or the download
 * failed, it returns the UnknownAvatar resource instead.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using log4net;

using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    [ValueConversion(typeof(Contact), typeof(string))]
    public class ContactAvatarConverter : IValueConverter
    {
        #region IValueConverter Members
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string photoPath = string.Empty;

            // An unset or null value returns the default image before any path lookup.
            if (value == DependencyProperty.UnsetValue || value == null)
            {
                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.UnknownAvatar");
            }
            Contact c = value as Contact;
            Participant p = value as Participant;
            // A Participant supplies its Contact's PhotoUri. A string value is used as the path
            // itself and replaces any contact path.
            if (p != null)
            {
                c = p.Contact;
            }
            if (c != null && !string.IsNullOrEmpty(c.PhotoUri))
            {
                photoPath = c.PhotoUri;
            }
            if (value is string)
            {
                photoPath = value as string;
            }
            // If we have any photo candidates, return a matching image
            if (!string.IsNullOrEmpty(photoPath))
            {
                Utilities.BitmapImageDownloader bitmapDownloader = BitmapImageHelper.GetBitmapImageDownloader(photoPath);
                if (bitmapDownloader != null)
                {
                    if (!bitmapDownloader.IsDownloaded)
                    {
                        // BeginDownload is called only when IsDownloaded is false. The image is
                        // returned below whenever DownloadFailed is false, so a download that has
                        // just started still returns the downloader's Image rather than the
                        // default.
                        bitmapDownloader.BeginDownload();
                    }
                    // If we are done downloading and we had some success return a valid image
                    if (!bitmapDownloader.DownloadFailed)
                    {
                        return bitmapDownloader.Image;
                    }
                }
            }
            // Otherwise, return the default image
            return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.UnknownAvatar");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Currently will not convert back
            throw new NotSupportedException();
        }
        #endregion
    }
}
