using System;
using System.Windows;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Events
{
    /// <summary>
    /// Carries the contact whose card is to be shown and the window that asked for it (null when
    /// the request did not come from a window).
    /// </summary>
    public class ViewContactCardEventArgs : EventArgs
    {
        private Contact requestedContact;
        private Window parentWindow;

        public Contact RequestedContact
        {
            get { return requestedContact; }
        }

        public Window ParentWindow
        {
            get { return parentWindow; }
        }

        public ViewContactCardEventArgs(Contact requestedContact, object customUserData, Window parentWindow)
        {
            this.requestedContact = requestedContact;
            this.parentWindow = parentWindow;
        }
    }
}
