/*
 * Reports whether the machine's WPF render tier supports advanced graphics, and offers screen-size
 * and window-resizing helpers plus group chat room display names. GraphicsHelper is a lazily
 * created singleton dependency object. Its constructor subscribes to RenderCapability.TierChanged
 * and sets EnableAdvancedGraphics from the current tier, and each later tier change sets it again.
 * The static screen methods pass through to MonitorUtils, defaulting to the work area and restore
 * bounds. GetBestFitScreenSize works out how much room a control has on its window's screen and
 * shrinks the requested size by a tenth per step until it fits. GroupChatRoomNameHelper reads text
 * patterns from application resources once and fills in room names.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.NativeUtils;
using log4net;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities
{
    public class GraphicsHelper : DependencyObject
    {
        private static readonly ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Created by the first read of Instance and kept for the process, together with its
        /// TierChanged subscription.
        /// </summary>
        private static GraphicsHelper instance = null;
        private static Rect screenSize = new Rect(0,0,0,0);
        /// <summary>
        /// Margin subtracted from the room left for a control in the public GetBestFitScreenSize
        /// overloads.
        /// </summary>
        private const double BORDER_OFFSET = 5;
        /// <summary>
        /// Each pass of the private GetBestFitScreenSize multiplies both requested dimensions by
        /// this factor, so n passes leave 0.9^n of the request.
        /// </summary>
        private const double RESIZE_SCALE_FACTOR = 0.9;

        /// <summary>
        /// Defaults to false until CheckGraphicsTiers runs in the constructor. As a dependency
        /// property it can be bound against Instance.
        /// </summary>
        public static readonly DependencyProperty EnableAdvancedGraphicsProperty =
            DependencyProperty.Register(
            "EnableAdvancedGraphics",
            typeof(bool),
            typeof(GraphicsHelper),
            new UIPropertyMetadata(false));

        public bool EnableAdvancedGraphics
        {
            get { return (bool)GetValue(EnableAdvancedGraphicsProperty); }
            set { SetValue(EnableAdvancedGraphicsProperty, value); }
        }

        public static GraphicsHelper Instance
        {
            get
            {
                if (instance != null)
                {
                    return instance;
                }

                instance = new GraphicsHelper();
                return instance;
            }
        }

        private GraphicsHelper()
        {
            RenderCapability.TierChanged += OnRenderCapabilityTierChanged;
            this.CheckGraphicsTiers();
        }

        private void OnRenderCapabilityTierChanged(object sender, EventArgs e)
        {
            log.Debug("The render graphics tier has been changed.");
            CheckGraphicsTiers();
        }

        /// <summary>
        /// The origin is zeroed so only the size of the window's monitor work area remains; a
        /// monitor placed at X=1920 still yields X=0.
        /// </summary>
        public static Rect GetScreenSize(Window w, bool useRestoreBounds)
        {
            Rect rect = MonitorUtils.GetScreen(w, useRestoreBounds, true);
            rect.X = 0.0;
            rect.Y = 0.0;
            return rect;
        }

        public static Rect GetScreenSizeForWindow(Window w)
        {
            return GetScreenFromWindow(w);
        }

        /// <summary>
        /// Get screen size from the window
        /// </summary>
        public static Rect GetScreenFromWindow(Window w)
        {
            return GetScreenFromWindow(w, true);
        }

        public static Rect GetScreenFromWindow(Window w, bool workspaceOnly)
        {
            return GetScreenFromWindow(w, workspaceOnly, true);
        }

        public static Rect GetScreenFromWindow(Window w, bool workspaceOnly, bool useRestoreBounds)
        {
            return MonitorUtils.GetScreen(w, useRestoreBounds, workspaceOnly);
        }

        private void CheckGraphicsTiers()
        {
            // WPF keeps the rendering tier in the high word of RenderCapability.Tier, so shifting
            // right by 16 yields 0, 1 or 2. Any other value leaves EnableAdvancedGraphics as it
            // was.
            int tier = RenderCapability.Tier >> 16;

            if (tier == 0)
            {
                log.Debug("The current graphics tier is 0. Advanced graphics will not be enabled.");
                this.EnableAdvancedGraphics = false;
            }
            else if (tier == 1)
            {
                log.Debug("The current graphics tier is 1. Advanced graphics will not be enabled.");
                this.EnableAdvancedGraphics = false;
            }
            else if (tier == 2)
            {
                log.Debug("The current graphics tier is 2. Advanced graphics will be enabled.");
                this.EnableAdvancedGraphics = true;
            }
        }

        //
        // Summary:
        //     Gets the screen width.
        //
        // Returns:
        //     Returns a System.Double that represents the system's total screen width in
        //     pixels.
        public static double GetTotalScreenWidth()
        {
            // Divides the width reported by MonitorUtils by PresenterBase.screenDpiScale; a width
            // of 3840 with a scale of 2 gives 1920.
            return NativeUtils.MonitorUtils.GetScreenSize(false, true).Width / PresenterBase.screenDpiScale;
        }

        /// <summary>
        /// This function determine a best screen size for resizing a window.
        /// </summary>
        internal static Dimensions GetBestFitScreenSize(Control control, Dimensions newDimensions, Dimensions chrome)
        {
            log.Info("Entering GetBestFitScreenSize");

            Window w = Window.GetWindow(control);
            // This copy lets either catch restore the request. Dimensions takes height first, then
            // width.
            Dimensions prevDimensions = new Dimensions(newDimensions.Height, newDimensions.Width);

            if (w != null)
            {
                try
                {
                    Rect actualScreenSize = GetScreenFromWindow(w);

                    // The room for the control is the screen minus everything in the window that
                    // is not the control. With a 1920-wide screen, a 1000-wide window, 20 of
                    // chrome and a 600-wide control, the width limit is 1920 - 1000 - 20 - 5 + 600
                    // = 1495. The 5, 5 origin is not read by the fit.
                    newDimensions =
                        GetBestFitScreenSize(
                            new Rect(
                                5,
                                5,
                                actualScreenSize.Width - w.ActualWidth - chrome.Width - BORDER_OFFSET + control.ActualWidth,
                                actualScreenSize.Height - w.ActualHeight - chrome.Height - BORDER_OFFSET + control.ActualHeight),
                            newDimensions);
                }
                catch (ArgumentException)
                {
                    // Reached when the WPF Rect constructor rejects a negative width or height, or
                    // the private fit finds the area too small. The request is then returned as it
                    // came.
                    newDimensions = prevDimensions;
                }
                catch (InvalidOperationException)
                {
                    newDimensions = prevDimensions;
                }
            }

            log.Info("New Screen Size: " + newDimensions.Width + "x" + newDimensions.Height);

            log.Info("Exiting GetBestFitScreenSize");

            return newDimensions;
        }

        internal static Dimensions GetBestFitScreenSize(Control control, Dimensions newDimensions)
        {
            log.Info("Entering GetBestFitScreenSize");

            Window w = Window.GetWindow(control);
            Dimensions prevDimensions = new Dimensions(newDimensions.Height, newDimensions.Width);

            if (w != null)
            {
                try
                {
                    Rect actualScreenSize = GetScreenFromWindow(w);
                    // Without a given chrome, the window's surroundings are estimated as window
                    // width minus the width of the control's parent, and window height minus the
                    // control's own height. control.Parent must be a FrameworkElement, and
                    // exceptions other than the two caught below propagate.
                    Rect r = new Rect(0, 0, w.ActualWidth - ((FrameworkElement)control.Parent).ActualWidth, w.ActualHeight - control.ActualHeight);
                    newDimensions =
                        GetBestFitScreenSize(
                            new Rect(
                                5,
                                5,
                                actualScreenSize.Width - w.ActualWidth - r.Width - BORDER_OFFSET + control.ActualWidth,
                                actualScreenSize.Height - w.ActualHeight - r.Height - BORDER_OFFSET + control.ActualHeight),
                            newDimensions);
                }
                catch (ArgumentException)
                {
                    newDimensions = prevDimensions;
                }
                catch (InvalidOperationException)
                {
                    newDimensions = prevDimensions;
                }
            }

            log.Info("New Screen Size: " + newDimensions.Width + "x" + newDimensions.Height);

            log.Info("Exiting GetBestFitScreenSize");

            return newDimensions;
        }

        /// <summary>
        /// Recurses, scaling both dimensions by RESIZE_SCALE_FACTOR, until each is below the area
        /// minus 10. Example: an area of 1000 by 800 and a request of 1200 by 700 becomes 1080 by
        /// 630, then 972 by 567, which fits.
        /// </summary>
        private static Dimensions GetBestFitScreenSize(Rect screenSize, Dimensions newDimensions)
        {
            int borderOffset = 10;

            // An area no larger than the border can never be met; like a negative area, which the
            // Rect constructor refuses, it throws, and the callers keep the previous size.
            if (screenSize.Width <= borderOffset || screenSize.Height <= borderOffset)
            {
                throw new ArgumentException("The available screen area is too small", "screenSize");
            }

            if (newDimensions.Width >= screenSize.Width - borderOffset ||
                newDimensions.Height >= screenSize.Height - borderOffset)
            {
                newDimensions =
                    GetBestFitScreenSize(screenSize, new Dimensions(newDimensions.Height * RESIZE_SCALE_FACTOR, newDimensions.Width * RESIZE_SCALE_FACTOR));
            }

            return newDimensions;
        }


        public static Rect GetScreenFromRect(Rect w)
        {
            return MonitorUtils.GetScreenFromRect(w);
        }

        public static Rect GetScreenBounds()
        {
            return NativeUtils.MonitorUtils.GetScreenBounds();
        }

        public static Rect GetScreenSize()
        {
            return GetScreenSize(false, true);
        }

        /// <summary>
        /// Get screen size
        /// </summary>
        /// <param name="primaryOnly">if true only gets primary monitor</param>
        /// <param name="workspaceOnly">if true only gets workspace monitor (excludes taskbar)</param>
        /// <returns>screen size/rect</returns>
        public static Rect GetScreenSize(bool primaryOnly, bool workspaceOnly)
        {
            return NativeUtils.MonitorUtils.GetScreenSize(primaryOnly, workspaceOnly);
        }
    }

    /// <summary>
    /// Each pattern is read with FindResource on first use and then cached for the process. A
    /// missing key throws at that point, and later changes to the resource are not picked up.
    /// </summary>
    public static class GroupChatRoomNameHelper
    {
        private static string nameNumberPattern;
        private static string persistentNamePattern;
        private static string adHocNamePattern;

        private static string NameNumberPattern
        {
            get
            {
                if (nameNumberPattern == null)
                {
                    nameNumberPattern = (string)Application.Current.FindResource("Calranex.Uc.Clients.CcClient.Client.Strings.GC.GroupChatGeneratedName");

                }

                return nameNumberPattern;
            }
        }


        private static string PersistentNamePattern
        {
            get
            {
                if (persistentNamePattern == null)
                {
                    persistentNamePattern = (string)Application.Current.FindResource("Calranex.Uc.Clients.CcClient.Client.Strings.GC.PermanentName");

                }

                return persistentNamePattern;
            }
        }

        private static string AdHocNamePattern
        {
            get
            {
                if (adHocNamePattern == null)
                {
                    adHocNamePattern = (string)Application.Current.FindResource("Calranex.Uc.Clients.CcClient.Client.Strings.GC.AdHocName");

                }

                return adHocNamePattern;
            }
        }


        public static string GetRoomDisplayNameFromRoomName(bool persistentRoom, string roomName, string roomURI, bool externalRoom, int roomIdentifierNumber)
        {
            if (roomName == null)
            {
                return GetUnstartedRoomName(persistentRoom);
            }
            else
            {
                string displayName = string.Empty;
                if (externalRoom)
                {
                    displayName = roomURI;
                }
                else
                {
                    displayName= GetRoomName(roomName, roomIdentifierNumber);
                }
                string roomOperatorString = persistentRoom ? PersistentNamePattern : AdHocNamePattern;
                return roomOperatorString.Replace("@ROOM_NAME@", displayName);
            }
        }

        public static string GetRoomName(string roomName, int roomIdentifierNumber)
        {
            if (roomName != null && roomName.Contains("_cupc_gc"))
            {
                int i = roomName.IndexOf("_cupc_gc", StringComparison.CurrentCulture);
                roomName = roomName.Substring(0, i);
            }
            if(roomIdentifierNumber > 1)
            {
                roomName = NameNumberPattern.Replace("@USERID@", roomName).Replace("@NUMBER@", roomIdentifierNumber.ToString());
            }

            return roomName;
        }

        

        /// <summary>
        /// Uses "as string", so a resource that is not a string gives null, while a missing key
        /// still throws from FindResource.
        /// </summary>
        private static string GetUnstartedRoomName(bool persistent)
        {
            if (!persistent)
            {
                return Application.Current.FindResource("Calranex.Uc.Clients.CcClient.Client.Strings.GC.StartGroupChat") as string;
            }
            else
            {
                return Application.Current.FindResource("Calranex.Uc.Clients.CcClient.Client.Strings.GC.StartChatRoom") as string;
            }
        }
    }
}
