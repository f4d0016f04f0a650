/*
 * Base window that starts a repeating DispatcherTimer with a three-second interval at
 * construction; subclasses supply OnTimerTick. On Closed the timer is stopped, unhooked and set to
 * null, so derived code must not use it afterwards.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Windows
{
    public abstract class AFadeInHandler : Window
    {
        protected DispatcherTimer timer;

        public AFadeInHandler()
        {
            timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromSeconds(3.0);
            timer.Tick += new EventHandler(OnTimerTick);
            timer.Start();

            Closed += new EventHandler(OnAFadeInHandlerClosed);
        }

        private void OnAFadeInHandlerClosed(object sender, EventArgs e)
        {
            timer.Stop();
            timer.Tick -= new EventHandler(OnTimerTick);
            timer = null;

        }

        protected abstract void OnTimerTick(object sender, EventArgs e);
        protected abstract void ShowFadeInComponents();
    }
}
