using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using System.Windows;
using Calranex.Uc.Clients.Common.WpfUtilities.Interfaces;

namespace Calranex.Uc.Clients.CcClient.Client.Util
{
    /// <summary>
    /// This class makes it very simple to cascade windows, by just keeping track of a reference point, in this
    /// case the top left corner of the first window in the cascade, and increasing it by a fixed number of pixels
    /// (declared in this class). There are some constraints you need to be aware for this to work well, please
    /// review:
    /// - You must provide default values for Left and Top coordinates for your window, which will only be used
    /// if you don't make use of this class to calculate the Point to cascade at.
    /// - You should inform the maximum width/height your window could take (you may pass double.NaN or just
    /// provide your best guest). Taking the datasheet menu maximum dimensions is NOT a good idea, because when
    /// you take the maximum extremes of both width and height you will definitely get a screen height and width
    /// higher than the screen size, so at most one cascade element would appear. The same applies if your window
    /// includes a scroll viewer, which if you're using this class to position your window you should consider
    /// using it in order to allow constrained window dimensions.
    /// - GetPosition will always return the point on which your window should be positioned, based on the max
    /// dimensions you provided through the constructor. There's no dynamic calculation of your window size, so
    /// always try to be as accurate as possible.
    /// </summary>
    internal class WindowCascadePositionHelper : IPositionHelper
    {
        /// <summary>
        /// Starts at -1 so the first GetPosition, after incrementing, uses slot 0.
        /// </summary>
        private int lastIndex = -1;
        /// <summary>
        /// -1 means bounds not yet calculated; InitCascadePositioning tests this.
        /// </summary>
        private double minCascadeTop = -1;
        private double minCascadeLeft = -1;
        private int numWindowsInCascade;
        private double maxWindowWidth;
        private double maxWindowHeight;
        private Rect? hubScreenBounds;
        private static readonly int SPACING_BETWEEN_WINDOWS = 25;
        private static readonly int MAX_WINDOWS_IN_CASCADE = 7;

        internal WindowCascadePositionHelper(double maxWindowWidth, double maxWindowHeight)
        {
            this.maxWindowWidth = maxWindowWidth;
            this.maxWindowHeight = maxWindowHeight;
        }

        private void InitCascadePositioning()
        {
            // Bounds are recalculated on first use and whenever the main window's screen bounds
            // differ from those stored.
            if ((minCascadeTop == -1) || HubWindowHasChangedScreen())
            {
                hubScreenBounds = GraphicsHelper.GetScreenSizeForWindow(ServiceLocator.Instance.WindowManager.GetMainWindow());
                // A recalculation restarts the cycle at the first cascade slot.
                lastIndex = -1;
                CalculateCascadeBounds(MAX_WINDOWS_IN_CASCADE);
            }
        }

        /// <summary>
        /// We want the cascade to be centered on the screen that the main hub window resides on.  As we don't know
        /// how many windows will cascade at the beginning, we need to work out a working set.  If we calculate at the
        /// maximum number of windows and it exceeds the bottom boundary, then we need to run recursively at a reduced
        /// number of windows to check again until we find a set that fits.
        /// We also know that it will fit when the count of windows is down to 1, so we don't need to worry about any
        /// exceptions that might arise.  We also need to recalculate the boundaries if the user has moved the 
        /// main hub window from one screen to another. This will also cause a reset if the user changes the screen
        /// resolution, as the screen bounds then differ.
        /// </summary>
        /// <param name="currentWindowsInCascade">Number of windows to try to fit in the cascade</param>
        private void CalculateCascadeBounds(int currentWindowsInCascade)
        {
            // Each extra window shifts by the spacing, e.g. 7 windows of 400x300 need 400+150 by
            // 300+150.
            int cascadeExtraDimensions =
                SPACING_BETWEEN_WINDOWS * (currentWindowsInCascade - 1);

            double cascadeSizeX =
                maxWindowWidth + cascadeExtraDimensions;

            double cascadeSizeY =
                maxWindowHeight + cascadeExtraDimensions;

            Rect cascadeArea =
                new Rect(0, 0, cascadeSizeX, cascadeSizeY);

            Point startCascadePoint = PlaceCentredOnHubScreen(cascadeArea);

            // A single window is always accepted, which ends the recursion even if it does not
            // fit.
            if (currentWindowsInCascade >= 2)
            {
                // Only top and left edges are checked; a cascade centred on the screen that starts
                // inside it also ends inside it unless it is wider or taller than the screen.
                if (startCascadePoint.Y < hubScreenBounds.Value.Top ||
                    startCascadePoint.X < hubScreenBounds.Value.Left)
                {
                    CalculateCascadeBounds(currentWindowsInCascade - 1);
                    return;
                }
            }

            minCascadeLeft = startCascadePoint.X;
            minCascadeTop = startCascadePoint.Y;
            numWindowsInCascade = currentWindowsInCascade;
        }

        private bool HubWindowHasChangedScreen()
        {
            if ((!hubScreenBounds.HasValue) ||
                (!(GraphicsHelper.GetScreenSizeForWindow(ServiceLocator.Instance.WindowManager.GetMainWindow()).Equals(hubScreenBounds.Value))))
            {
                return true;
            }

            return false;
        }

        private Point PlaceCentredOnHubScreen(Rect cascadeArea)
        {
            double yScreenCentrePoint =
                hubScreenBounds.Value.Top + (hubScreenBounds.Value.Height / 2);
            
            double xScreenCentrePoint =
                hubScreenBounds.Value.Left + (hubScreenBounds.Value.Width / 2);

            double yTop = yScreenCentrePoint - (cascadeArea.Height / 2);

            double xLeft = xScreenCentrePoint - (cascadeArea.Width / 2);

            return new Point(xLeft, yTop);
        }

        public Point GetPosition()
        {
            InitCascadePositioning();
            // The slot wraps back to 0 after numWindowsInCascade windows, so the eighth of seven
            // returns to the start point.
            lastIndex = (++lastIndex) % numWindowsInCascade;
            double offset = lastIndex * SPACING_BETWEEN_WINDOWS;    
            return new Point(minCascadeLeft + offset, minCascadeTop + offset);
        }
    }
}
