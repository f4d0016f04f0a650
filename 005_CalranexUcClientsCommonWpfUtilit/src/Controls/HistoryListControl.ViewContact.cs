/*
 * Handles the view-contact action on a history entry by taking the contact of the first remote
 * participant of the selected event and raising ContactCardRequestedEvent from this list, so that
 * handlers further up the element tree can show the card.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using log4net;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Events;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    public partial class HistoryListControl : ListView
    {
        private void OnClickViewContact(object sender, RoutedEventArgs e)
        {
            if (log.IsDebugEnabled) log.Debug("View Contact from History - starting ");
            CommunicationEvent ce = (CommunicationEvent)this.SelectedItem;
            // A missing selection, a null participant list or an empty participant list skips the
            // event and only logs the entry.
            if (ce != null && ce.RemoteParticipants != null && ce.RemoteParticipants.Count > 0)
            {
                Contact ct = ce.RemoteParticipants[0].Contact;
                ContactCardRequestedEventArgs args = new ContactCardRequestedEventArgs(HistoryListControl.ContactCardRequestedEvent, this, ct);
                try
                {
                    base.RaiseEvent(args);
                }
                catch (System.Reflection.TargetInvocationException ex)
                {
                    // A handler exception can arrive wrapped in TargetInvocationException,
                    // possibly several times. The loop peels off nested wrappers of that type and
                    // rethrows the innermost one. For example, TIE(TIE(X)) rethrows the inner TIE
                    // that holds X.
                    while (ex.InnerException is System.Reflection.TargetInvocationException)
                    {
                        ex = ex.InnerException as System.Reflection.TargetInvocationException;
                    }
                    throw ex;
                }
            }
            else
            {
                log.Debug("No Contact Available for " + ce);
            }
            if (log.IsDebugEnabled) log.Debug("View Contact from History - completed ");
        }
    }
}
