/*
 * Mirrors one phone line reported by the phone-service adaptor as a DependencyObject whose
 * read-only properties WPF can bind to. Update copies every field from a LineState, refreshes the
 * owned LineCapabilities, and creates or refreshes the CallForward object; the constructor that
 * takes a LineState simply runs it once. The four forwarding commands read the line id on the
 * calling thread, hand the adaptor call to Dispatcher.RunWithoutAccess, and on AdaptorException go
 * back through Dispatcher.RunWithAccess to record an Error on the ServicesClient. Convert maps the
 * adaptor's message-waiting status to a bool.
 */
using System;
using System.Windows;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// Holds the state of a single line together with the ServicesClient used to send forwarding
    /// requests for it.
    /// </summary>
    public class Line : DependencyObject
    {
        #region DependencyProperties

        /// <summary>
        /// The keys for LineId, Partition, LineLabel and ButtonIndex are internal, so other code in
        /// the assembly can write these values; the remaining keys are private and only this class
        /// sets them.
        /// </summary>
        internal static readonly DependencyPropertyKey LineIdPropertyKey = DependencyProperty.RegisterReadOnly("LineId", typeof(string), typeof(Line), new UIPropertyMetadata(null));

        /// <summary>
        /// The LineId DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty LineIdProperty = LineIdPropertyKey.DependencyProperty;

        internal static readonly DependencyPropertyKey PartitionPropertyKey = DependencyProperty.RegisterReadOnly("Partition", typeof(string), typeof(Line), new UIPropertyMetadata(null));

        /// <summary>
        /// The Partition DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty PartitionProperty = PartitionPropertyKey.DependencyProperty;

        internal static readonly DependencyPropertyKey LineLabelPropertyKey = DependencyProperty.RegisterReadOnly("LineLabel", typeof(string), typeof(Line), new UIPropertyMetadata(null));

        /// <summary>
        /// The LineLabel DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty LineLabelProperty = LineLabelPropertyKey.DependencyProperty;

        /// <summary>
        /// Defaults to 0 until Update copies the adaptor's buttonIndex.
        /// </summary>
        internal static readonly DependencyPropertyKey ButtonIndexPropertyKey = DependencyProperty.RegisterReadOnly("ButtonIndex", typeof(int), typeof(Line), new UIPropertyMetadata(0));

        /// <summary>
        /// The ButtonIndex DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty ButtonIndexProperty = ButtonIndexPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey DirectoryNumberPropertyKey = DependencyProperty.RegisterReadOnly("DirectoryNumber", typeof(string), typeof(Line), new UIPropertyMetadata(null));

        /// <summary>
        /// The DirectoryNumber DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty DirectoryNumberProperty = DirectoryNumberPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey DisplayNamePropertyKey = DependencyProperty.RegisterReadOnly("DisplayName", typeof(string), typeof(Line), new UIPropertyMetadata(null));

        /// <summary>
        /// The DisplayName DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty DisplayNameProperty = DisplayNamePropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey MessageWaitingPropertyKey = DependencyProperty.RegisterReadOnly("MessageWaiting", typeof(bool), typeof(Line), new UIPropertyMetadata(false));

        /// <summary>
        /// The MessageWaiting DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty MessageWaitingProperty = MessageWaitingPropertyKey.DependencyProperty;

        /// <summary>
        /// Holds a LineCapabilities object that the constructors create once; Update refreshes it
        /// in place rather than replacing it.
        /// </summary>
        private static readonly DependencyPropertyKey CapabilitiesPropertyKey = DependencyProperty.RegisterReadOnly("Capabilities", typeof(LineCapabilities), typeof(Line), new UIPropertyMetadata(null));

        /// <summary>
        /// The Capabilities DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty CapabilitiesProperty = CapabilitiesPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey CallForwardPropertyKey = DependencyProperty.RegisterReadOnly("CallForward", typeof(CallForward), typeof(Line), new UIPropertyMetadata(null));

        /// <summary>
        /// The CallForward DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty CallForwardProperty = CallForwardPropertyKey.DependencyProperty;

        #endregion

        #region .NET Properties

        /// <summary>
        /// Gets the LineId DependencyProperty value.
        /// </summary>
        public string LineId
        {
            get { return (string)GetValue(LineIdProperty); }
            internal set { SetValue(LineIdPropertyKey, value); }
        }

        /// <summary>
        /// Gets the Partition DependencyProperty value.
        /// </summary>
        public string Partition
        {
            get { return (string)GetValue(PartitionProperty); }
            internal set { SetValue(PartitionPropertyKey, value); }
        }

        /// <summary>
        /// Gets the LineLabel DependencyProperty value.
        /// </summary>
        public string LineLabel
        {
            get { return (string)GetValue(LineLabelProperty); }
            internal set { SetValue(LineLabelPropertyKey, value); }
        }

        /// <summary>
        /// Gets the ButtonIndex DependencyProperty value.
        /// </summary>
        public int ButtonIndex
        {
            get { return (int)GetValue(ButtonIndexProperty); }
            internal set { SetValue(ButtonIndexPropertyKey, value); }
        }

        /// <summary>
        /// Gets the DirectoryNumber DependencyProperty value.
        /// </summary>
        public string DirectoryNumber
        {
            get { return (string)GetValue(DirectoryNumberProperty); }
            private set { SetValue(DirectoryNumberPropertyKey, value); }
        }

        /// <summary>
        /// Gets the DisplayName DependencyProperty value.
        /// </summary>
        public string DisplayName
        {
            get { return (string)GetValue(DisplayNameProperty); }
            private set { SetValue(DisplayNamePropertyKey, value); }
        }

        /// <summary>
        /// Gets the MessageWaiting DependencyProperty value.
        /// </summary>
        public bool MessageWaiting
        {
            get { return (bool)GetValue(MessageWaitingProperty); }
            private set { SetValue(MessageWaitingPropertyKey, value); }
        }

        /// <summary>
        /// Gets the Capabilities DependencyProperty value.
        /// </summary>
        public LineCapabilities Capabilities
        {
            get { return (LineCapabilities)GetValue(CapabilitiesProperty); }
            private set { SetValue(CapabilitiesPropertyKey, value); }
        }

        /// <summary>
        /// Gets the CallForward DependencyProperty value.
        /// </summary>
        public CallForward CallForward
        {
            get { return (CallForward)GetValue(CallForwardProperty); }
            private set { SetValue(CallForwardPropertyKey, value); }
        }
        #endregion

        /// <summary>
        /// Client captured by the latest Update and used by the forwarding commands to reach the
        /// phone adaptor and to report errors.
        /// </summary>
        private ServicesClient client;

        /// <summary>
        /// Initializes a new instance of the Line class.
        /// </summary>
        internal Line()
        {

            // Creates the capabilities object so later Update calls can refresh it; LineId, client
            // and CallForward stay unset until Update runs.
            Capabilities = new LineCapabilities();
        }

        /// <summary>
        /// Initializes a new instance of the Line class with the specified
        /// underlying adaptorLine.
        /// </summary>
        /// <param name="adaptorLine">The LineState reference</param>
        /// <param name="client">The ServiceClient reference</param>
        internal Line(LineState adaptorLine, ServicesClient client)
        {
            Capabilities = new LineCapabilities();
            // Capabilities has to exist before this call, because Update starts by updating it in
            // place.
            this.Update(adaptorLine, client);
        }

        /// <summary>
        /// Can be called again with newer state; every value is overwritten from adaptorLine, and
        /// client is replaced by the one passed in.
        /// </summary>
        internal void Update(LineState adaptorLine, ServicesClient client)
        {
            // A null capability array is treated as empty, so all three capability flags become
            // false.
            this.Capabilities.Update(adaptorLine.capabilities);

            this.client = client;

            LineId = adaptorLine.lineId;
            Partition = adaptorLine.partition;
            LineLabel = adaptorLine.lineLabel;
            ButtonIndex = adaptorLine.buttonIndex;
            DirectoryNumber = adaptorLine.directoryNumber;
            DisplayName = adaptorLine.displayName;
            // Convert throws ArgumentException for an unexpected status; at that point the
            // capabilities, client and the fields above are already updated, while CallForward is
            // not.
            MessageWaiting = Convert(adaptorLine.messageWaitingStatus);

            // The CallForward object is created on the first Update only; later updates pass the
            // new data to the same instance, so the CallForward property keeps its identity.
            if (CallForward == null)
            {
                CallForward = new CallForward(adaptorLine.callForward, client);
            }
            else
            {
                this.CallForward.Update(adaptorLine.callForward, client);
            }
        }

        /// <summary>
        /// Forwards calls on this line to the voice mail service.
        /// </summary>
        public void ForwardCallsToVoiceMail()
        {
            // The id is read here, on the calling thread, because DependencyObject only allows
            // GetValue on the thread that owns it; the delegate then works from the local copy.
            String callLineId = LineId;

            Dispatcher.RunWithoutAccess(delegate {
                // Within the delegate an AdaptorException is caught and not rethrown, so it
                // surfaces only as a ForwardCallsToVoiceMailFailed error on the client; other
                // exception types are not caught here.
                try
                {
                    client.host.PhoneAdaptor.CallForwardToVoiceMail(
                        callLineId);
                }
                catch (AdaptorException e)
                {
                    // Recording the error is handed back through Dispatcher.RunWithAccess, the
                    // counterpart of the call that started this work.
                    Dispatcher.RunWithAccess(delegate {
                        client.AddError(
                            new Error(
                                ErrorType.ForwardCallsToVoiceMailFailed, e));
                    });
                }
            });
        }

        /// <summary>
        /// Forwards calls on this line to the specified number.
        /// </summary>
        /// <param name="forwardingNumber">The number to send calls to</param>
        public void ForwardCallsToNumber(String forwardingNumber)
        {
            // Same pattern as ForwardCallsToVoiceMail: the line id is copied before the delegate,
            // and forwardingNumber is passed through unchanged, with no check here.
            string callLineId = LineId;

            Dispatcher.RunWithoutAccess(delegate {
                try
                {
                    // Note the argument order: forwarding number first, then the line id.
                    client.host.PhoneAdaptor.CallForwardToNumber(
                        forwardingNumber, callLineId);
                }
                catch (AdaptorException e)
                {
                    Dispatcher.RunWithAccess(delegate {
                        client.AddError(
                            new Error(
                                ErrorType.ForwardCallsToNumberFailed, e));
                    });
                }
            });
        }

        /// <summary>
        /// Forwards calls on this line to the specified contact.
        /// </summary>
        /// <param name="contact">The contact to send calls to</param>
        public void ForwardCallsToContact(Contact contact)
        {
            // Both ids are read before the delegate for the same threading reason as above;
            // contact must not be null, since ContactId is read here on the calling thread.
            string callLineId = LineId;
            string contactId = contact.ContactId;

            Dispatcher.RunWithoutAccess(delegate {
                try
                {
                    // Contact id comes first, then the line id, matching CallForwardToNumber.
                    client.host.PhoneAdaptor.CallForwardToContact(
                        contactId, callLineId);
                }
                catch (AdaptorException e)
                {
                    // Reports a ForwardCallsToContactFailed error, which keeps this failure
                    // distinct from the number and voice-mail variants.
                    Dispatcher.RunWithAccess(delegate {
                        client.AddError(
                            new Error(
                                ErrorType.ForwardCallsToContactFailed, e));
                    });
                }
            });
        }

        /// <summary>
        /// Disables call forwarding on this line.
        /// </summary>
        public void DisableCallForwarding()
        {
            // Same copy-then-delegate pattern; failures become DisableCallForwardingFailed errors.
            string callLineId = LineId;

            Dispatcher.RunWithoutAccess(delegate {
                try
                {
                    client.host.PhoneAdaptor.DisableCallForward(callLineId);
                }
                catch (AdaptorException e)
                {
                    Dispatcher.RunWithAccess(delegate {
                        client.AddError(
                            new Error(ErrorType.DisableCallForwardingFailed, e));
                    });
                }
            });
        }

        /// <summary>
        /// Converts the message waiting status from the adaptor representation
        /// to the WPF adaptor representation.
        /// </summary>
        internal static bool Convert(MessageWaitingStatus adaptorMessageWaitingStatus)
        {
            // Maps ENABLED to true and both DISABLED and UNKNOWN to false, so an unknown status
            // reads as no message waiting.
            switch (adaptorMessageWaitingStatus)
            {
                case MessageWaitingStatus.ENABLED:
                    {
                        return true;
                    }
                case MessageWaitingStatus.DISABLED:
                case MessageWaitingStatus.UNKNOWN:
                    {
                        return false;
                    }
                default:
                    {
                        // Any other value, for example an undefined number cast to the enum, ends
                        // here and throws; Update does not catch it, so it propagates to Update's
                        // caller.
                        throw new ArgumentException(
                            "Unexpected message waiting status");
                    }
            }
        }
    }
}
