/*
 * An Image control that shows an avatar for a URI and size, with a shared placeholder bitmap until
 * the real one is ready. A change to AvatarImageUri or AvatarImageSize runs FindAvatarImage. It
 * gets a downloader from BitmapImageHelper and shows the result at once if already downloaded.
 * Otherwise it shows the placeholder, subscribes to DownloadComplete and queues the downloader.
 * AvatarDownloadQueueEntry keeps one static queue for every control, so only one queued download
 * runs at a time and each completion starts the next.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using System.Windows.Resources;
using System.Drawing.Imaging;
using Calranex.Uc.Clients.CcClient.Client.Services;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Controls
{
    public partial class AvatarControl : Image
    {
		/// <summary>
		/// Placeholder shared by every instance, loaded from the localization resources;
		/// GetUnknownAvatarImage loads it again only while it is still null.
		/// </summary>
		private static BitmapImage unknowAvatarImage = GetUnknownAvatarImage();
        /// <summary>
        /// Holds the bitmap actually shown; it has no change callback and is written only by this
        /// class's code.
        /// </summary>
        private static readonly DependencyProperty AvatarImageProperty = DependencyProperty.Register("AvatarImage", typeof(BitmapImage), typeof(AvatarControl));

        //Current implementation, only support URI path as image source. 
        private static readonly DependencyProperty AvatarImageUriProperty = DependencyProperty.Register("AvatarImageUri", typeof(string), typeof(AvatarControl),
            new PropertyMetadata(new PropertyChangedCallback(AvatarUriChanged)));

        private static readonly DependencyProperty ControlWidthProperty = DependencyProperty.Register("ControlWidth", typeof(double), typeof(AvatarControl));
        private static readonly DependencyProperty ControlHeightProperty = DependencyProperty.Register("ControlHeight", typeof(double), typeof(AvatarControl),
            new PropertyMetadata(0.0));

        /// <summary>
        /// Backs AvatarImageSize; a change reruns the same lookup as a URI change.
        /// </summary>
        private static readonly DependencyProperty AvatarImageSizeChangedProperty = DependencyProperty.Register("AvatarImageSizeChanged", typeof(ImageSize), typeof(AvatarControl),
            new PropertyMetadata(new PropertyChangedCallback(AvatarImageSizeChanged)));

        /// <summary>
        /// The downloader this control is waiting on; it is cleared only after a successful
        /// completion.
        /// </summary>
        BitmapImageDownloader bitmapBeingDownloaded;

        static BitmapImage GetUnknownAvatarImage()
        {
            if (unknowAvatarImage == null)
            {
                unknowAvatarImage =
                    (BitmapImage)
                    ServiceLocator.Instance.Localization.GetResource(
                                                        "Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.UnknownAvatar");
            }

            return unknowAvatarImage;
        }

        private static void AvatarUriChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            AvatarControl ctrl = obj as AvatarControl;
            ctrl.FindAvatarImage();
        }

        private static void AvatarImageSizeChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            AvatarControl ctrl = obj as AvatarControl;
            ctrl.FindAvatarImage();
        }

        private void FindAvatarImage()
        {
            // Both a URI and a size other than NONE are needed; if either is missing, the
            // placeholder is shown.
            if (AvatarImageUri != null && AvatarImageSize != ImageSize.NONE)
            {
                BitmapImageDownloader bitmapImageDownloader = BitmapImageHelper.GetBitmapImageDownloader(AvatarImageUri, AvatarImageSize);
                if (!bitmapImageDownloader.IsDownloaded)
                {
                    AvatarImage = unknowAvatarImage; //set it to unknow image while waiting for anount. Make it responsiveness.

                    bitmapBeingDownloaded = bitmapImageDownloader;
                    // The handler is attached before queueing because an empty queue starts the
                    // download inside AddToDownloadQueue.
                    bitmapImageDownloader.DownloadComplete += new Action(DownloadComplete);
                    // If another download is running, this one waits behind every earlier entry.
                    AvatarDownloadQueueEntry.AddToDownloadQueue(bitmapImageDownloader);
                }
                else
                {
                    UpdateAvatarImage(bitmapImageDownloader);
                }
            }
            else
            {
                AvatarImage = GetUnknownAvatarImage();
            }
        }

        public AvatarControl()
        {
            // The placeholder is set before InitializeComponent, so the control never starts
            // without an image.
            AvatarImage = GetUnknownAvatarImage();
            InitializeComponent();
        }

        public BitmapImage AvatarImage
        {
            get
            {
                return ((BitmapImage)GetValue(AvatarImageProperty));
            }

            set
            {
                SetValue(AvatarImageProperty, value);
            }
        }

        public string AvatarImageUri
        {
            get
            {
                return ((string)GetValue(AvatarImageUriProperty));
            }

            set
            {
                SetValue(AvatarImageUriProperty, value);
            }
        }

        public double ControlWidth
        {
            get
            {
                return ((double)GetValue(ControlWidthProperty));
            }

            set
            {
                SetValue(ControlWidthProperty, value);
            }
        }

        public double ControlHeight
        {
            get
            {
                return ((double)GetValue(ControlHeightProperty));
            }

            set
            {
                SetValue(ControlHeightProperty, value);
            }
        }

        /// <summary>
        /// On success it shows the result, then unsubscribes and forgets the downloader. If no
        /// download is pending or it did not finish, it shows the placeholder and stays subscribed.
        /// </summary>
        void DownloadComplete()
        {
            if (bitmapBeingDownloaded != null && bitmapBeingDownloaded.IsDownloaded)
            {
                UpdateAvatarImage(bitmapBeingDownloaded);
                bitmapBeingDownloaded.DownloadComplete -= new Action(DownloadComplete);
                bitmapBeingDownloaded = null;
            }
            else
            {
                AvatarImage = GetUnknownAvatarImage();
            }
        }

        void UpdateAvatarImage(BitmapImageDownloader imageDownloader)
        {
            // A failed download falls back to the placeholder, not a null image.
            AvatarImage = (imageDownloader.DownloadFailed) ? GetUnknownAvatarImage() : imageDownloader.Image;
        }

        public ImageSize AvatarImageSize
        {
            get
            {
                // The size is stored under the "AvatarImageSizeChanged" registration.
                return ((ImageSize)GetValue(AvatarImageSizeChangedProperty));
            }

            set
            {
                SetValue(AvatarImageSizeChangedProperty, value);
            }
        }

        /// <summary>
        /// Copies the Width and Height that were set, not the rendered size, into ControlWidth and
        /// ControlHeight.
        /// </summary>
        void AvatarCtl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ControlWidth = this.Width;
            ControlHeight = this.Height;
        }
    }

    /// <summary>
    /// A singly linked list shared by all controls: first is the head whose download is running,
    /// and next links to the entries after it.
    /// </summary>
    class AvatarDownloadQueueEntry
    {
        static AvatarDownloadQueueEntry first = null;
        AvatarDownloadQueueEntry next;
        BitmapImageDownloader bitmapImageDownloader;

        internal static void AddToDownloadQueue(BitmapImageDownloader bitmapImageDownloader)
        {
            // An image that is already downloaded is never queued.
            if (bitmapImageDownloader.IsDownloaded) return;

            AvatarDownloadQueueEntry queueEntry = new AvatarDownloadQueueEntry(bitmapImageDownloader);
            // Locking on the type object guards first and the chain against completions on other
            // threads.
            lock (typeof(AvatarDownloadQueueEntry))
            {
                // With an empty queue, the new entry becomes the head and starts at once.
                if (first == null)
                {
                    first = queueEntry;
                    first.BeginDownload();
                }
                else
                {
                    first.AddToQueue(queueEntry);
                }
            }
        }

        private AvatarDownloadQueueEntry(BitmapImageDownloader bitmapImageDownloader)
        {
            this.bitmapImageDownloader = bitmapImageDownloader;
        }

        void BeginDownload()
        {
            bitmapImageDownloader.DownloadComplete += new Action(DownloadComplete);
            bitmapImageDownloader.BeginDownload();
        }

        /// <summary>
        /// Moves the head along. Example: A is running with B and C queued; when A completes, first
        /// becomes B and B starts, then C starts after B. An empty tail sets first back to null.
        /// </summary>
        void DownloadComplete()
        {
            lock (typeof(AvatarDownloadQueueEntry))
            {
                if (next != null)
                {
                    first = next;
                    next.BeginDownload();
                }
                else
                {
                    first = null;
                }
            }
        }

        void AddToQueue(AvatarDownloadQueueEntry queueEntry)
        {
            // Walking the chain compares the new downloader with every node, so a downloader
            // already in the queue is dropped rather than queued twice.
            if (queueEntry.bitmapImageDownloader == this.bitmapImageDownloader) return;

            if (next == null)
            {
                next = queueEntry;
            }
            else
            {
                next.AddToQueue(queueEntry);
            }
        }
   }
}
