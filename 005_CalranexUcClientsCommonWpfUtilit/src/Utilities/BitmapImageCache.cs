using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using log4net;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities
{
    /// <summary>
    /// Provides utilities to create a System.Media.Imaging.BitmapImage from a Uri.  Also provides a caching mechanism
    /// </summary>
    public static class BitmapImageHelper
    {
        /// <summary>
        /// Unused in this class.
        /// </summary>
        private const String uriPrefix = "pack://application:,,,/Calranex.Uc.Clients.Upc.UIUtilities;component/Resources/Images/Avatars/";

        /// <summary>
        /// Gets the bitmap image downloader for an image uri
        /// </summary>
        /// <param name="imageUri">Image Uri</param>
        /// <returns></returns>
        public static BitmapImageDownloader GetBitmapImageDownloader(String imageUri)
        {
            return GetBitmapImageDownloader(imageUri, ImageSize.LARGE);
        }

        /// <summary>
        /// Gets the bitmap image downloader for an image uri
        /// </summary>
        /// <param name="imageUri"></param>
        /// <param name="imageSize"></param>
        /// <returns></returns>
        public static BitmapImageDownloader GetBitmapImageDownloader(String imageUri, ImageSize imageSize)
        {
            BitmapImageDownloader downloader = null;
            // Cache is keyed by URI only, holds one size per URI, and has no locking, so use it
            // from one thread.
            if (imageCache.ContainsKey(imageUri))
            {
                downloader = imageCache[imageUri];

                // if requested size and download size are different re-download image
                if (downloader.BitmapImageSize != imageSize)
                {
                    imageCache.Remove(imageUri);
                    downloader = null;
                }
            }

            if (downloader == null)
            {
                downloader = new BitmapImageDownloader(imageUri, imageSize);
                // The returned downloader may not have started; the caller must call
                // BeginDownload.
                imageCache[imageUri] = downloader;
            }

            // Runs on every request; keys are copied first because removing while enumerating the
            // dictionary throws.
            CleanupCache();

            return downloader;
        }

        private static void CleanupCache()
        {
            if (imageCache.Count > 0)
            {
                String[] keys = new String[imageCache.Count];
                imageCache.Keys.CopyTo(keys, 0);

                foreach (String key in keys)
                {
                    BitmapImageDownloader downloader = imageCache[key];
                    // Downloads still in progress never expire.
                    if (downloader.IsExpired())
                    {
                        imageCache.Remove(key);
                    }
                }
            }
        }

        private static Dictionary<String, BitmapImageDownloader> imageCache = new Dictionary<String, BitmapImageDownloader>();
    }

    /// <summary>
    /// This class downloads and decodes asynchrionously using WPF and notifies when the downloaded is complete via the DownloadComplete event
    /// </summary>
    public class BitmapImageDownloader
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        // last time the image was loaded. used to expire the load.
        private DateTime firstLoaded;
        private String photoUri;
        private bool isDownloading;

        /// <summary>
        /// Event raised when image download is complete
        /// </summary>
        public event Action DownloadComplete = delegate { };

        /// <summary>
        /// Get the downloaded image
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage Image { get; private set; }

        /// <summary>
        /// Checks if the downoad is complete
        /// </summary>
        public bool IsDownloaded { get; private set; }

        /// <summary>
        /// Checks if the image download was successfull
        /// </summary>
        public bool DownloadFailed { get; private set; }

        /// <summary>
        /// Enum value is used as the decode pixel height.
        /// </summary>
        public ImageSize BitmapImageSize { get; private set; }

        internal BitmapImageDownloader(String contactPhotoUri, ImageSize imageSize)
        {
            this.Image = new System.Windows.Media.Imaging.BitmapImage();
            this.photoUri = contactPhotoUri;
            IsDownloaded = false;
            DownloadFailed = false;
            BitmapImageSize = imageSize;
        }

        /// <summary>
        /// Starts the asynchronous download. If the image already exists, the download complete event is raised immediately
        /// </summary>
        public void BeginDownload()
        {
            // A finished download, failed or not, raises completion again at once.
            if (IsDownloaded)
            {
                DownloadComplete();
                return;
            }

            // Repeat calls during a download do nothing; the pending event will fire.
            if (!isDownloading)
            {
                try
                {
                    Image.BeginInit();
                    Image.DownloadCompleted += DownloadSuccess;
                    Image.DownloadFailed += DownloadFailure;
                    Image.DecodeFailed += DownloadFailure;
                    // OnLoad loads the whole image at EndInit or download time so the stream can
                    // close and the image can be frozen.
                    Image.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
                    Image.DecodePixelHeight = (int)this.BitmapImageSize;
                    Image.UriSource = new Uri(photoUri);
                    Image.EndInit();
                    isDownloading = true;
                }
                catch (NotSupportedException installFileException)
                {
                    log.Error("Unable to locate ConactAvatar at this Uri: OR the image file is corrupt: ", installFileException);
                    DownloadFailed = true;
                }
                catch (InvalidOperationException installFileException)
                {
                    log.Error("Unable to locate ConactAvatar at this Uri:", installFileException);
                    DownloadFailed = true;
                }
                catch (UriFormatException installFileException)
                {
                    log.Error("Unable to locate ConactAvatar at this Uri:", installFileException);
                    DownloadFailed = true;
                }
                catch (ArgumentException installFileException)
                {
                    log.Error("Unable to locate ConactAvatar at this Uri:", installFileException);
                    DownloadFailed = true;
                }
                catch (IOException installFileException)
                {
                    log.Error("Unable to locate ConactAvatar at this Uri:", installFileException);
                    DownloadFailed = true;
                }
                
                
                // Local or cached images finish inside EndInit without raising DownloadCompleted,
                // so completion is raised here; failures count as completed.
                if (!Image.IsDownloading || DownloadFailed)
                {
                    OnDownloadCompleted();
                }
            }
        }

        /// <summary>
        /// Checks if image download is expired based on a timer
        /// </summary>
        /// <returns></returns>
        public bool IsExpired()
        {
            if (!IsDownloaded)
            {
                return false;
            }
            TimeSpan span = DateTime.Now.Subtract(firstLoaded);
            // Truncated minutes must exceed 1, so an image lasts at least two minutes: 1 min 59 s
            // gives 1 and stays.
            return (int)span.TotalMinutes > 1;
        }

        private void DownloadSuccess(Object sender, EventArgs e)
        {
            OnDownloadCompleted();
        }

        private void DownloadFailure(Object sender, EventArgs e)
        {
            DownloadFailed = true;
            OnComplete(false);
        }

        private void OnDownloadCompleted()
        {
            OnComplete(true);
        }

        private void OnComplete(bool success)
        {
            // Unhook so the event fires only once for this image.
            Image.DownloadCompleted -= DownloadSuccess;
            Image.DownloadFailed -= DownloadFailure;
            Image.DecodeFailed -= DownloadFailure;

            // Freezing lets other threads use the image; failed images are left unfrozen.
            if (success && Image.CanFreeze)
            {
                Image.Freeze();
            }

            // Set at completion, not at request, so expiry counts from when the image became
            // available.
            firstLoaded = DateTime.Now;
            // Failures also count as downloaded, so a failed image is cached until it expires.
            IsDownloaded = true;
            DownloadComplete();
        }
    }
}
