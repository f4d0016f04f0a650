using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Calranex.Uc.Clients.Common.WpfUtilities.Interfaces;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.Common.WpfUtilities.Windows;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using log4net;
using Calranex.Uc.Clients.Common.WpfUtilities.Events;
using Calranex.Uc.Clients.Common.WpfServicesClient;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities
{
    /// <summary>
    /// This is the base class for our Presenter classes. This class gives helper methods to
    /// place and size windows in relation to other windows.
    /// </summary>
    public class PresenterBase : DependencyObject
    {
        #region Public Properties

        /// <summary>
        /// Contact Card Helper
        /// </summary>
        public static IContactCardHelper ContactCardHelper;

        /// <summary>
        /// Contact Card Pop up
        /// </summary>
        public static ContactCardPopUp contactCardPopUp;

        public static IPositionHelper DefaultMessageWindowPositionHelper;

        public static double ScreenDpiScale
        {
            get { return PresenterHelper.ScreenDpiScale; }
        }

        public static double screenWidth
        {
            get { return GraphicsHelper.GetTotalScreenWidth(); }
        }

        public static double screenHeight
        {
            get { return SystemParameters.WorkArea.Height; }
        }

        #endregion

        #region Constructor

        
        public PresenterBase()
        {
            screenDpiScale = PresenterHelper.ScreenDpiScale;
            log.Debug("Presenter starting - screen DPI Scale is ["+screenDpiScale+"]");
        }
        

        #endregion

        #region Public Member Data

        #region Enumerations

        /// <summary>
        /// This enumberation describes how a window will be scaled
        /// </summary>
        public enum ScaleWindow
        {
            NoScale,
            WidthOnly,
            HeightOnly,
            Scale
        }

        #endregion        

        #endregion
        #region Public Static Methods for positioning the passed in window

        

        /// <summary>
        /// This method centers the window passed in over the parent window, moves it to the right
        /// by a third of the parent's width and makes sure it is placed on the screen.
        /// </summary>
        /// <param name="window">This window is placed based on the parent window.</param>
        /// <param name="parent">This is the parent window and is used for calulations.</param>
        public static void PlaceOverParentOffsetRight(Window window, Window parent)
        {
            if (parent != null)
            {
                PlaceCentered(window, parent);

                // Negative infinity is GetRealWidth's marker for an unknown size, so the offset is
                // skipped in that case.
                if (!double.IsNegativeInfinity(window.Left) && !double.IsNegativeInfinity(GetRealWidth(parent)))
                {
                    window.Left += GetRealWidth(parent) / 3;
                }
            }
            PlaceOnScreen(window);
        }

        /// <summary>
        /// This method places the window passed in at the passed in coordinates.
        /// </summary>
        /// <param name="window">This window is placed based on the passed in coordinates.</param>
        /// <param name="top">the top of this window</param>
        /// <param name="left">the left of this window</param>
        public static void Place(ref Window window, double top, double left)
        {
            window.Top = top;
            window.Left = left;
        }

        /// <summary>
        /// This method places the window passed in centered with the parent window.
        /// </summary>
        /// <param name="window">This window is placed based on the parent window.</param>
        /// <param name="parent">This is the parent window and is used for calulations.</param>
        public static void PlaceCentered(Window window, Window parent)
        {
            if (parent != null)
            {
                // A minimised parent's Top and Left do not describe its normal position, so
                // RestoreBounds is used instead.
                if (parent.WindowState == WindowState.Minimized)
                {
                    PlaceCentered(ref window, parent.RestoreBounds.Top, parent.RestoreBounds.Left,
                                  parent.RestoreBounds.Width,
                                  parent.RestoreBounds.Height);
                }
                else
                {
                    PlaceCentered(ref window, parent.Top, parent.Left, GetRealWidth(parent), GetRealHeight(parent));
                }
                PlaceOnScreen(window);
            }
        }

        /// <summary>
        /// This method places the window passed in centered with the passed in coordinates. If the window 
        /// would extend past the right edge of the screen - it is placed to the left of the passed in area.
        /// </summary>
        /// <param name="window">This window is placed based on the passed in coordinates.</param>
        /// <param name="parentTop">the point in the virtual screen where the top of the window is placed</param>
        /// <param name="parentLeft">the point in the virtual screen where the left of the window is placed</param>
        /// <param name="parentWidth">used in the calculation to center the window</param>
        /// <param name="parentHeight">used in the calculation to center the window</param>
        public static void PlaceCentered(ref Window window, double parentTop, double parentLeft, double parentWidth, double parentHeight)
        {
            try
            {
                // The parent coordinates are divided by the DPI scale to bring them into the same
                // units as the window's Top and Left. At a scale of 1.25, a parent left of 1000
                // becomes 800.
                parentTop = parentTop / screenDpiScale;
                parentLeft = parentLeft / screenDpiScale;
                parentWidth = parentWidth / screenDpiScale;
                parentHeight = parentHeight / screenDpiScale;

                double parentCenterY = parentTop + (parentHeight / 2);
                double parentCenterX = parentLeft + (parentWidth / 2);

                double windowWidth = GetRealWidth(window);
                double windowHeight = GetRealHeight(window);

                // The screen is looked up from the scaled parent rectangle, while its Bottom and
                // Right are still divided by the scale below. Both calculations depend on this
                // order.
                System.Windows.Rect screen = GraphicsHelper.GetScreenFromRect(new System.Windows.Rect(parentLeft, parentTop, parentWidth, parentHeight));

                // GetRealHeight returns negative infinity when neither the actual nor the declared
                // height is positive. In that case the axis is left untouched.
                if (!double.IsNegativeInfinity(windowHeight))
                {
                    window.Top = parentCenterY - (windowHeight / 2);
                    
                    // if the top is the same as the parent - that means that we couldn't fit on the screen
                    if (window.Top == parentCenterY && ((window.Top + parentHeight) > (screen.Bottom / screenDpiScale)))
                    {
                        window.Top = parentTop;
                    }

                }
                if (!double.IsNegativeInfinity(windowWidth))
                {
                    window.Left = parentCenterX - (windowWidth / 2);
                    
					// This test uses the window's Width property, not the real width computed
					// above. If Width is NaN the comparison is false and the window stays centred.
					if ((window.Width + window.Left) > (screen.Right / screenDpiScale))
                    {
						// The window is moved so that its right edge meets the parent's left edge,
						// with no padding.
						window.Left = parentLeft - windowWidth;
                    }
                }
            }
            catch (ArgumentException ex)
            {
                log.Debug("Error occurred centering window " + ex.Message, ex);                    
            }
        }

        /// <summary>
        /// Unlike the overload above, this one takes the window size from the caller and applies no
        /// DPI scaling to any of its arguments.
        /// </summary>
        public static void PlaceCentered(ref Window window, double windowWidth, double windowHeight, double parentTop, double parentLeft, double parentWidth, double parentHeight)
        {
            try
            {
                double parentCenterY = parentTop + (parentHeight / 2);
                double parentCenterX = parentLeft + (parentWidth / 2);

                window.Top = parentCenterY - (windowHeight / 2);
                window.Left = parentCenterX - (windowWidth / 2);
            }
            catch (ArgumentException e)
            {
                log.Debug("Error occurred centering window " + e.Message, e);
            }
        }

        /// <summary>
        /// This method places the window passed in beside with the parent window it will be centered on the parent 
        /// with the parent being 45% of the way down the window
        /// </summary>
        /// <param name="window">This window is placed based on the parent window.</param>
        /// <param name="parent">This is the parent window and is used for calulations.</param>
        /// <returns>The placed window</returns>
        public static Window PlaceBesideWithCentre45PercentDown(Window window, Window parent)
        {
            double parentTop;
            double parentLeft;
            double parentWidth;
            double parentHeight;
            // A minimised parent's Top and Left do not describe its normal position, so
            // RestoreBounds is used instead.
            if (parent.WindowState == WindowState.Minimized)
            {
                parentTop = parent.RestoreBounds.Top;
                parentLeft = parent.RestoreBounds.Left;
                parentWidth = parent.RestoreBounds.Width;
                parentHeight = parent.RestoreBounds.Height;
            }
            else
            {
                parentTop = parent.Top;
                parentLeft = parent.Left;
                parentWidth = GetRealWidth(parent);
                parentHeight = GetRealHeight(parent);
            }
            
            var placedWindow = PlaceBeside(window, parentTop, parentLeft, parentWidth, parentHeight);
            //Ensure the target window is placed next to the parent window
            if (placedWindow != null)
            {
                //now fake centre it to the parent windows, but placed down 45% of the parents height
                double windowHeight = GetRealHeight(window);
                // The window's vertical centre sits 45% of the way down the parent. With a parent
                // top of 100 and height 400, and a window height of 200, Top becomes 100 + 180 -
                // 100 = 180.
                placedWindow.Top = parentTop + (parentHeight * 0.45) - (windowHeight * 0.5);
                PlaceOnScreen(placedWindow);
            }
            
            return placedWindow;
        }

        /// <summary>
        /// This method places the window passed in beside with the parent window
        /// it will be centered level to the paraent window (top aligned with the parent) and
        /// the on screen location checked
        /// </summary>
        /// <param name="window">This window is placed based on the parent window.</param>
        /// <param name="parent">This is the parent window and is used for calulations.</param>
        /// <returns>The placed window</returns>
        public static Window PlaceBesideAndLevelWith(Window window, Window parent)
        {
            return PlaceBesideAndLevelWith(window, parent, false);
        }

        /// <summary>
        /// This method places the window passed in beside with the parent window
        /// it will be centered level to the paraent window (top aligned with the parent) and
        /// the on screen location checked if required
        /// </summary>
        /// <param name="window">This window is placed based on the parent window.</param>
        /// <param name="parent">This is the parent window and is used for calulations.</param>
        /// <param name="enforceOnScreen">flag that determines if the window should be checked it is on screen</param>
        /// <returns>The placed window</returns>
        public static Window PlaceBesideAndLevelWith(Window window, Window parent, bool enforceOnScreen)
        {
            return PlaceBesideAndLevelWith(window, parent, enforceOnScreen, ScaleWindow.NoScale);
        }

        public static Window PlaceBesideAndLevelWith(Window window, Window parent, bool enforceOnScreen, ScaleWindow scale)
        {
            Window placedWindow = PlaceBeside(window, parent.Top, parent.Left, GetRealWidth(parent),
                                              GetRealHeight(parent), scale);
            //Ensure the target window is placed next to the parent window
            if (placedWindow != null)
            {
                // The window's top is aligned with the parent's top, replacing the vertical
                // centring done by PlaceBeside.
                placedWindow.Top = parent.Top;
            }
            // If PlaceBeside returned null, PlaceOnScreen would be given a null window here.
            if (enforceOnScreen)
            {
                PlaceOnScreen(placedWindow);
            }
            return placedWindow;
        }

        /// <summary>
        /// This method places the window passed in next to the parent window with no scaling to the window.
        /// This must be used by the local window to get the windows actual height and width. Some windows
        /// do not get an actual height and width (IM Window).
        /// </summary>
        /// <param name="window">This window is placed based on the parent window.</param>
        /// <param name="parent">This is the parent window and is used for calulations.</param>
        public static Window PlaceBeside(Window window, double parentTop, double parentLeft, double parentWidth, double parentHeight)
        {
            return PlaceBeside(window, parentTop, parentLeft, parentWidth, parentHeight, ScaleWindow.NoScale);
        }

        /// <summary>
        /// This method places the window passed in beside the parent window.
        /// </summary>
        /// <param name="window">This window is placed based on the parent window.</param>
        /// <param name="parentTop">The top corornidate of the parent window</param>
        /// <param name="parentLeft">The left coordinate of the parent window</param>
        /// <param name="parentWidth">The parent window width</param>
        /// <param name="parentHeight">the parent window height</param>
        /// <param name="scale">determines if the window/parent is scaled</param>
        /// <returns>The placed window</returns>
        public static Window PlaceBeside(Window window, double parentTop, double parentLeft, double parentWidth, double parentHeight, ScaleWindow scale)
        {
            // HeightOnly is rejected because this method places the window to the side, so only
            // width can be traded for space.
            if (scale == ScaleWindow.HeightOnly)
            {
                throw new ArgumentException("The method PlaceBeside does not support ScaleWindow.HeightOnly as it places the window beside the parent not above or below");
            }

            // The screen is found from the unscaled parent rectangle, before the division below.
            // Moving this line after the scaling would look up a different screen on scaled
            // displays.
            System.Windows.Rect screen = GraphicsHelper.GetScreenFromRect(new System.Windows.Rect(parentLeft, parentTop, parentWidth, parentHeight));

            // parentTop is not divided by the scale here, unlike left, width and height. Vertical
            // positions below therefore mix scaled and unscaled values.
            parentLeft = parentLeft / screenDpiScale;
            parentWidth = parentWidth / screenDpiScale;
            parentHeight = parentHeight / screenDpiScale;

            double windowWidth = GetRealWidth(window);
            double windowHeight = GetRealHeight(window);
            // A missing height is treated as zero, so the window's top lands on the parent's
            // vertical centre. A missing width returns the window unplaced.
            if (double.IsNegativeInfinity(windowHeight) || double.IsNaN(windowHeight))
            {
                windowHeight = 0;
            }

            if (double.IsNegativeInfinity(windowWidth) || double.IsNaN(windowWidth))
            {
                return window;
            }

            // Space on the right is checked first. The window goes on the left only when the right
            // side is too narrow, and the left-side test compares against screen.Left without
            // scaling.
            if ((parentLeft + parentWidth + windowWidth) < (screen.Right / screenDpiScale))
            {
                try
                {
                    double parentCenterY = parentTop + (parentHeight / 2);
                    // EXTERNAL_WIDTH_PADDING leaves a 5 unit gap between the parent's right edge
                    // and the window.
                    double parentCenterX = parentLeft + parentWidth + EXTERNAL_WIDTH_PADDING;
                    window.Top = parentCenterY - (windowHeight / 2);
                    window.Left = parentCenterX;
                }
                catch (ArgumentException ex)
                {
                    log.Debug("Error occurred centering window " + ex.Message, ex);
                }
            }
            else if ((parentLeft - windowWidth) > screen.Left)
            {
                try
                {
                    double parentCenterY = parentTop + (parentHeight / 2);

                    double parentCenterX = (parentLeft - windowWidth) - EXTERNAL_WIDTH_PADDING;

                    window.Top = parentCenterY - (windowHeight / 2);
                    window.Left = parentCenterX;
                }
                catch (ArgumentException ex)
                {
                    log.Debug("Error occurred centering window " + ex.Message, ex);
                }
            }
            else if (scale != ScaleWindow.NoScale)
            {
                double parentCenterY = parentTop + (parentHeight / 2);
                window.Top = parentCenterY - (windowHeight / 2);

                double rWidth = (screen.Right / screenDpiScale) - (parentLeft + parentWidth);
                double lWidth = parentLeft - screen.Left;
                // Example: a window 400 wide and 300 high gives a ratio of 0.75. If rWidth is 201,
                // Width becomes 200 and Height becomes 150.
                double ratio = windowHeight / windowWidth;

                window.Top = parentCenterY - (windowHeight / 2);
                if (rWidth >= lWidth)
                {
                    window.Left = parentLeft + parentWidth;
                    // Subtracting one keeps the resized window a unit short of the screen edge.
                    window.Width = rWidth - 1;
                }
                else
                {
                    window.Left = screen.Left + 1;
                    window.Width = lWidth - 1;
                }
                if (scale != ScaleWindow.WidthOnly)
                {
                    window.Height = window.Width * ratio;
                }
            }
            else
            {
                // Without scaling and with no room on either side, the window is centred over the
                // parent.
                PlaceCentered(ref window, parentTop, parentLeft, parentWidth, parentHeight);
            }
            return window;
        }

        /// <summary>
        /// This method places the window passed in a relative position next to the parent window. The method places 
        /// the window in the bottom right hand corner of the parent window and makes sure the window is placed on the screen.
        /// </summary>
        /// <param name="window">This window is placed based on the parent window.</param>
        /// <param name="parent">This is the parent window and is used for calulations.</param>
        public static void PlaceRelative(Window window, Window parent)
        {
            PlaceRelative(window, parent.Top, parent.Left, GetRealWidth(parent),
                          GetRealHeight(parent));
        }

        /// <summary>
        /// This method places the window passed in a relative position next to the parent window as specified by the Rectangle. 
        /// The method places the window in the bottom right hand corner of the parent window and makes sure the window is placed
        /// on the screen.
        /// </summary>
        /// <param name="window">This window is placed based on the parent window.</param>
        /// <param name="parent">This Rectangle represents a the location to place the window on (Top, Left, Width, Height)</param>
        public static void PlaceRelative(Window window, System.Windows.Rect parent)
        {
            PlaceRelative(window, parent.Top, parent.Left, parent.Width, parent.Height);
        }

        /// <summary>
        /// This method places the window passed in a relative position next to the coordinates passed in.
        /// The method places the coordinates in the bottom right hand corner of the coordinates and makes 
        /// sure the window is placed on the screen.
        /// </summary>
        /// <param name="window">This window is placed based on the parent window.</param>
        /// <param name="areaTop">The top of the specified area</param>
        /// <param name="areaLeft">The left of the specified area</param>
        /// <param name="areaWidth">The width of the specified area</param>
        /// <param name="areaHeight">The height of the specified area</param>
        public static void PlaceRelative(Window window, double areaTop, double areaLeft, double areaWidth, double areaHeight)
        {
            try
            {
                log.Debug("PlaceRelative starting");
                
                areaTop = areaTop / screenDpiScale;
                areaLeft = areaLeft / screenDpiScale;
                areaWidth = areaWidth / screenDpiScale;
                areaHeight = areaHeight / screenDpiScale;

                double areaRight = areaLeft + areaWidth;
                double areaBottom = areaTop + areaHeight;

                log.Debug("PlaceRelative calculations stating");

                System.Windows.Rect screen = GraphicsHelper.GetScreenFromRect(new System.Windows.Rect(areaLeft, areaTop, areaWidth, areaHeight));

                double windowWidth = GetRealWidth(window);
                double windowHeight = GetRealHeight(window);

                // An unknown width, or an infinite height, makes the method leave the window where
                // it is.
                if (double.IsNegativeInfinity(windowWidth) || double.IsPositiveInfinity(windowHeight))
                {
                    return;
                }

                //If the window is too wide - try to find a space for it below
                if (windowWidth + areaWidth >= screen.Right / screenDpiScale)
                {
                    //If there room to place the window below
                    if ((int)windowHeight + areaBottom < screen.Bottom / screenDpiScale)
                    {
                        //Try to place the window below right hand justified
                        if (areaRight + windowWidth <= screen.Right / screenDpiScale)
                        {
                            window.Top = areaBottom;
                            window.Left = areaLeft;
                        }
                        else //No room to place the window right hand justified
                        {
                            window.Top = areaBottom;
                            window.Left = areaRight - windowWidth;
                        }
                    }
                    else //No room to place the window below - center the window - but make sure that the window fits
                    {
                        PlaceCentered(ref window, areaTop * screenDpiScale, areaLeft * screenDpiScale, areaWidth * screenDpiScale, areaHeight * screenDpiScale);
                    }
                }
                else  //Determine if the window can be placed to the bottom of the parent
                {
                    //If there room to place the window below
                    if ((int)windowHeight + areaBottom < screen.Bottom / screenDpiScale)
                    {
                        //Try to place the window below left hand justified
                        if (areaLeft + windowWidth <= screen.Right / screenDpiScale)
                        {
                            window.Top = areaBottom;
                            window.Left = areaLeft;
                        }
                        else //No room to place the window left hand justified - place window right hand justified
                        {
                            window.Top = areaBottom;
                            window.Left = areaLeft - windowWidth;
                        }
                    }
                    else
                    {
                        if (areaTop + windowHeight > screen.Bottom / screenDpiScale)
                        {
                            // This only sets the startup location. It affects placement only if
                            // the window has not been shown yet, and the Top and Left set below
                            // may still apply.
                            window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                        }
                        if (windowWidth + areaRight >= screen.Right / screenDpiScale)
                        {
                            // The window goes to the left of the area only when there is at least
                            // its own width to the left. Otherwise it is centred over the area.
                            if (windowWidth > areaLeft)
                            {
                                PlaceCentered(ref window, areaTop * screenDpiScale, areaLeft * screenDpiScale, areaWidth * screenDpiScale, areaHeight * screenDpiScale);
                            }
                            else
                            {
                                window.Top = areaBottom - windowHeight;
                                window.Left = areaLeft - windowWidth;
                            }
                        }
                        else
                        {
                            //Try to place the window right hand justified
                            window.Top = areaBottom - windowHeight;
                            window.Left = areaRight;
                        }
                    }
                }
                log.Debug("PlaceRelative Completed");
            }
            catch (ArgumentException ex)
            {
                if (log.IsErrorEnabled)
                {
                    log.Error("Error occurred setting window relative position :" + ex.Message, ex);
                }
                // After a failure, the window falls back to centring on the same DPI-scaled area
                // values.
                PlaceCentered(ref window, areaTop, areaLeft, areaWidth, areaHeight);
            }
        }

        /// <summary>
        /// This method places the window passed in the screen (so that it will not appear off of the screen).
        /// </summary>
        /// <param name="window">This window is placed on the current screen.</param>
        public static void PlaceOnScreen(Window window)
        {
            // A minimised window is restored first so that its bounds describe a visible position.
            if (window.WindowState == WindowState.Minimized)
            {
                window.WindowState = WindowState.Normal;
            }
            System.Windows.Rect screen = GraphicsHelper.GetScreenFromWindow(window);

            double windowWidth = double.NaN;
            double windowHeight = double.NaN;
            // A maximised window's actual size is the full screen, so its restore size is used
            // instead for clamping.
            if (window.WindowState == WindowState.Maximized)
            {
                windowWidth = GetWindowRestoreWidth(window);
                windowHeight = GetWindowRestoreHeight(window);
            }
            else
            {
                windowWidth = GetRealWidth(window);
                windowHeight = GetRealHeight(window);
            }

            // The right and bottom edges are clamped first, and the left and top edges after. If
            // the window is larger than the screen, the left or top edge wins and the window stays
            // visible from that corner.
            if (!double.IsNegativeInfinity(windowWidth) && (window.Left + windowWidth) > (screen.Right / screenDpiScale))
            {
                window.Left = (screen.Right / screenDpiScale) - windowWidth;
            }

            if (!double.IsNegativeInfinity(windowHeight) && (window.Top + windowHeight) > (screen.Bottom / screenDpiScale))
            {
                window.Top = (screen.Bottom / screenDpiScale) - windowHeight;
            }

            if (window.Left < (screen.Left / screenDpiScale))
            {
                window.Left = screen.Left / screenDpiScale;
            }
                
            if (window.Top < (screen.Top / screenDpiScale))
            {
                window.Top = screen.Top / screenDpiScale;
            }            
        }

        public static double GetWindowRestoreWidth(Window window)
        {
            if (window != null)
            {
                // Restore bounds are used only when they hold a positive width. Otherwise the real
                // width is used, which may be negative infinity.
                if (window.RestoreBounds != Rect.Empty)
                {
                    if (!double.IsNaN(window.RestoreBounds.Width) && window.RestoreBounds.Width > 0)
                    {
                        return window.RestoreBounds.Width;
                    }
                }
            }

            log.Debug("The value of the RestoreBounds' Width is invalid. Try to get the real width.");
            return GetRealWidth(window);
        }

        public static double GetWindowRestoreHeight(Window window)
        {
            if (window != null)
            {
                if (window.RestoreBounds != Rect.Empty)
                {
                    if (!double.IsNaN(window.RestoreBounds.Height) && window.RestoreBounds.Height > 0)
                    {
                        return window.RestoreBounds.Height;
                    }
                }
            }

            log.Debug("The value of the RestoreBounds' Height is invalid. Try to get the real height.");
            return GetRealHeight(window);
        }

        /// <summary>
        /// The rendered size is preferred. The declared Width covers a window that has not been
        /// laid out yet. Negative infinity means neither is positive, or the element is null.
        /// </summary>
        public static double GetRealWidth(FrameworkElement fwe)
        {
            if (fwe != null)
            {
                if (!double.IsNaN(fwe.ActualWidth) && fwe.ActualWidth > 0)
                {
                    return fwe.ActualWidth;
                }

                if (!double.IsNaN(fwe.Width) && fwe.Width > 0)
                {
                    return fwe.Width;
                }

            }
            return double.NegativeInfinity;
        }

        public static double GetRealHeight(FrameworkElement fwe)
        {
            if (fwe != null)
            {
                if (!double.IsNaN(fwe.ActualHeight) && fwe.ActualHeight > 0)
                {
                    return fwe.ActualHeight;
                }
                if (!double.IsNaN(fwe.Height) && fwe.Height > 0)
                {
                    return fwe.Height;
                }
            }
            return double.NegativeInfinity;
        }

        #endregion

        #region Public Default Message Windows

        public static bool ShowDefaultMessageWindow(string messageTitle, string messageOne, string messageTwo, string messageThree, bool showYesNo)
        {
            return ShowDefaultMessageWindow(AlertLevel.Warning, messageTitle, messageOne, messageTwo, messageThree, showYesNo);
        }

        public static bool ShowDefaultMessageWindow(string messageTitle, string messageOne, string messageTwo, string messageThree, bool showYesNo, Window parentWindow)
        {
            return ShowDefaultMessageWindow(AlertLevel.Warning, messageTitle, messageOne, messageTwo, messageThree, showYesNo, parentWindow);
        }

        public static bool ShowDefaultMessageWindow(AlertLevel level, string messageTitle, string messageOne, string messageTwo, string messageThree, bool showYesNo)
        {
            return ShowDefaultMessageWindow(level, messageTitle, messageOne, messageTwo, messageThree, showYesNo, null);
        }

        public static bool ShowDefaultMessageWindow(AlertLevel level, string messageTitle, string messageOne, string messageTwo, string messageThree, bool showYesNo, Window parentWindow)
        {
            return ShowDefaultMessageWindow(level, messageTitle, messageOne, messageTwo, messageThree, null, showYesNo, parentWindow);
        }

        public static bool ShowDefaultMessageWindow(AlertLevel level, string messageTitle, string messageOne, string messageTwo, string messageThree, string additionalDetails, bool showYesNo, Window parentWindow)
        {
            return ShowDefaultMessageWindow(level, messageTitle, messageOne, messageTwo, messageThree, additionalDetails, showYesNo, parentWindow, null, null);
        }

        public static bool ShowDefaultMessageWindow(AlertLevel level, string messageTitle, string messageOne, string messageTwo, string messageThree, string additionalDetails, bool showYesNo, Window parentWindow, string yesButtonContent, string noButtonContent)
        {
            // A null message text is replaced with an empty string before being passed to the
            // window. additionalDetails and the button texts are passed through unchanged.
            if (messageTitle == null)
            {
                messageTitle = string.Empty;
            }

            if (messageOne == null)
            {
                messageOne = string.Empty;
            }

            if (messageTwo == null)
            {
                messageTwo = string.Empty;
            }

            if (messageThree == null)
            {
                messageThree = string.Empty;
            }

            DefaultMessageWindow tmw = new DefaultMessageWindow(level, messageTitle,
                                                    messageOne,
                                                    messageTwo,
                                                    messageThree,
                                                    additionalDetails,
                                                    showYesNo, yesButtonContent, noButtonContent);
            tmw.ShowActivated = true;
            // Without a parent, a configured position helper decides the location. With a parent,
            // the window is centred on the parent once its handle exists.
            if (parentWindow == null)
            {
                if (DefaultMessageWindowPositionHelper != null)
                {
                    var position = DefaultMessageWindowPositionHelper.GetPosition();
                    tmw.Left = position.X;
                    tmw.Top = position.Y;
                }
                else
                {
                    tmw.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                }
            }
            else
            {
                tmw.Tag = parentWindow;
                // The parent is held in Tag until SourceInitialized fires, because centring needs
                // the dialog's size. The handler then clears Tag and detaches itself.
                tmw.SourceInitialized += DefaultMessageWindowSourceInitialized;
                tmw.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }

            var result = tmw.ShowDialogTopmost();
            bool retValue = false;

            // If the dialog result is null, reading Value throws, and a window closed without a
            // choice counts as true.
            try
            {
                retValue = result.Value;
            }
            catch (InvalidOperationException)
            {
                retValue = true;
            }

            return retValue;
        }

        private static void DefaultMessageWindowSourceInitialized(object sender, EventArgs e)
        {
            DefaultMessageWindow window = sender as DefaultMessageWindow;
            Window parentWindow = window.Tag as Window;

            PlaceCentered(window, parentWindow);

            window.Tag = null;
            window.SourceInitialized -= DefaultMessageWindowSourceInitialized;
        }

        #endregion

        #region ContactCardPopUp

        /// <summary>
        /// Helper Method to Show the Contact Card Popup
        /// </summary>
        /// <param name="contactCardInformation"></param>
        /// <param name="showFullDetails"></param>
        /// <param name="elementToPlaceBeside"></param>
        public static void ShowContactCardPopup(Contact contactCardInformation, bool showFullDetails, FrameworkElement elementToPlaceBeside , bool ShowEditPanel )
        {
            log.Debug("Showing Contact Card Popup");

            // SHOW_CONTACT_POPUP disables popups only when it is set to false. A missing value
            // shows them, and a value that is not a boolean makes bool.Parse throw.
            if (!ShowContactCardPopUps())
            {
                log.Debug("Popups have been disabled in userData.properties file");
                return;
            }

            //If there's already an Open Contact Card - Close it now
            CloseContactCardPopUp();

            //If there's a previous instance retained against this class to use - close and remove it
            contactCardPopUp = null;

            contactCardPopUp = ContactCardPopUp.Instance;
            // A Closed handler is attached each time this method runs, even if Instance returns
            // the same popup.
            contactCardPopUp.Closed += ContactCardPopUpClosed;

           FrameworkElement whatToPlaceBeside = null;

            if (elementToPlaceBeside != null)
            {
                whatToPlaceBeside = elementToPlaceBeside;
            }
            else
            {
                log.Debug("No place beside element was set - using the main application window");
                try
                {
                    // If the main window cannot be read, the popup is shown with no placement
                    // target.
                    whatToPlaceBeside = Application.Current.MainWindow;
                }
                catch (InvalidOperationException exc)
                {
                    log.Error("Getting Application.Current.MainWindow failed - cannot place the contact card popup", exc);
                }
            }

            // The helper's handlers are attached here and detached in ContactCardPopUpClosed, so
            // each open adds one set of subscriptions and each close removes one.
            if (ContactCardHelper != null)
            {
                contactCardPopUp.ConversationRequested +=
                    ContactCardHelper.ConversationRequested;
                contactCardPopUp.EditContactRequested +=
                    ContactCardHelper.EditContactRequested;
            }

            contactCardPopUp.SetContactInformation(contactCardInformation, showFullDetails, ShowEditPanel);

            contactCardPopUp.PlacementTarget = whatToPlaceBeside;
            contactCardPopUp.Tag = whatToPlaceBeside;
            contactCardPopUp.Show();
        }

        private static bool ShowContactCardPopUps()
        {
            string value = ConfigHelper.Instance.GetValue("SHOW_CONTACT_POPUP");
            bool result = true;
            if (value == null)
                return true;
            result = bool.Parse(value);
            return result;
        }

        private static void ContactCardPopUpClosed(object sender, EventArgs e)
        {
            if (ContactCardHelper != null)
            {
                contactCardPopUp.ConversationRequested -=
                    ContactCardHelper.ConversationRequested;
                contactCardPopUp.EditContactRequested -=
                    ContactCardHelper.EditContactRequested;
            }
        }

        /// <summary>
        /// Helper method to close the Contact Card Popup
        /// </summary>
        public static void CloseContactCardPopUp()
        {
            if (contactCardPopUp != null && contactCardPopUp.IsOpen)
            {
                contactCardPopUp.Close();
            }
        }

        #endregion Public Static Methods for Contact Card Popup Windows

        #region Private Static ReadOnly Data
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private const double EXTERNAL_WIDTH_PADDING = 5;
        #endregion

        #region Private Static Data

        /// <summary>
        /// This field is set by each PresenterBase constructor, and all static placement methods
        /// divide by it. Until an instance is created it is 1, so no scaling is applied.
        /// </summary>
        public static double screenDpiScale = 1;
        
        #endregion

    }
}
