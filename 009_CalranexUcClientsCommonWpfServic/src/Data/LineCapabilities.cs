using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService;
using log4net;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// Capabilities of the line
    /// </summary>
    public class LineCapabilities : DependencyObject
    {
        /// <summary>
        /// The log4net Logger for this class.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// All three capabilities default to false until Update sees them in the adaptor list.
        /// </summary>
        private static readonly DependencyPropertyKey CallForwardToVoicemailPropertyKey = DependencyProperty.RegisterReadOnly("CallForwardToVoicemail", typeof(bool), typeof(LineCapabilities), new UIPropertyMetadata(false));

        /// <summary>
        /// The CallForwardToVoicemail DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty CallForwardToVoicemailProperty = CallForwardToVoicemailPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey CallForwardAllPropertyKey = DependencyProperty.RegisterReadOnly("CallForwardAll", typeof(bool), typeof(LineCapabilities), new UIPropertyMetadata(false));

        /// <summary>
        /// The CallForwardAll DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty CallForwardAllProperty = CallForwardAllPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey DisableCallForwardingPropertyKey = DependencyProperty.RegisterReadOnly("DisableCallForwarding", typeof(bool), typeof(LineCapabilities), new UIPropertyMetadata(false));

        /// <summary>
        /// The DisableCallForwarding DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty DisableCallForwardingProperty = DisableCallForwardingPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets a CallForwardToVoicemail value that indicates whether call
        /// forwarding to voicemail is available.
        /// </summary>
        public bool CallForwardToVoicemail
        {
            get { return (bool)GetValue(CallForwardToVoicemailProperty); }
            private set { SetValue(CallForwardToVoicemailPropertyKey, value); }
        }

        /// <summary>
        /// Gets a CallForwardAll value that indicates whether call
        /// forwarding to all destinations is available.
        /// </summary>
        public bool CallForwardAll
        {
            get { return (bool)GetValue(CallForwardAllProperty); }
            private set { SetValue(CallForwardAllPropertyKey, value); }
        }

        /// <summary>
        /// Gets a DisableCallForwarding value that indicates whether
        /// call forwarding can be disabled.
        /// </summary>
        public bool DisableCallForwarding
        {
            get { return (bool)GetValue(DisableCallForwardingProperty); }
            private set { SetValue(DisableCallForwardingPropertyKey, value); }
        }

        /// <summary>
        /// Each flag is true only when its capability appears in the list. Duplicates change
        /// nothing, and capability values other than these three are ignored.
        /// </summary>
        internal void Update(LineCapability[] adaptorCapabilities)
        {
            // A null list is treated as empty, so every capability becomes false instead of the
            // call throwing.
            if (adaptorCapabilities == null)
            {
                adaptorCapabilities = new LineCapability[0];
            }

            CallForwardAll = adaptorCapabilities.Contains(LineCapability.CALL_FORWARD_ALL);
            CallForwardToVoicemail = adaptorCapabilities.Contains(LineCapability.CALL_FORWARD_TO_VOICEMAIL);
            DisableCallForwarding = adaptorCapabilities.Contains(LineCapability.DISABLE_CALL_FORWARDING);

            // Logs the resulting flags at debug level after each update.
            log.DebugFormat("{0}", this);
        }

        /// <summary>
        /// Returns a string representation of this object instance. Useful for
        /// debugging.
        /// </summary>
        /// <returns>A String</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("-- Line Capabilities --");
            sb.AppendLine("CallForwardAll         : " + CallForwardAll);
            sb.AppendLine("CallForwardToVoicemail : " + CallForwardToVoicemail);
            sb.AppendLine("DisableCallForwarding  : " + DisableCallForwarding);

            return sb.ToString();
        }
    }
}
