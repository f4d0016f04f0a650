using System;
using System.Linq;
using System.Windows;

using ServiceClients = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// A client wrapper for an item returned from the Services Adaptor's
    /// WebConfService instance.
    /// </summary>
    /// <remarks>
    /// This UI benefitting version of the wrapper has dependency properties.
    /// The object is updated and the triggered data change events are dispatched
    /// on the UI thread.  Therefore, the dependency properties are also readonly
    /// so that bound data is always made appropriately.
    /// </remarks>
    public class MeetingCapabilities : DependencyObject
    {
        /// <summary>
        /// Whether this capability is to start meeting / join meeting
        /// </summary>
        internal static readonly DependencyPropertyKey StartOrJoinPropertyKey =
            DependencyProperty.RegisterReadOnly("StartOrJoin", typeof(bool), typeof(MeetingCapabilities),
                new UIPropertyMetadata(false));

        /// <summary>
        /// Whether this capability is to start meeting / join meeting
        /// </summary>
        public static readonly DependencyProperty StartOrJoinProperty = StartOrJoinPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets a value indicating whether this meeting capability is to start meeting / join meeting.
        /// </summary>
        public bool StartOrJoin
        {
            get { return (bool)GetValue(StartOrJoinProperty); }
            internal set { SetValue(StartOrJoinPropertyKey, value); }
        }

        /// <summary>
        /// Initializes a new instance of this MeetingCapabilities class.
        /// </summary>
        private MeetingCapabilities()
        { }

        /// <summary>
        /// Converts an adaptor meeting capability to a client MeetingCapabilities object.
        /// </summary>
        /// <param name="adaptorType">Adaptor meeting capability.</param>
        /// <returns>The converted MeetingCapabilities object.</returns>
        public static MeetingCapabilities Convert (global::Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.WebConfService.MeetingCapability adaptorType)
        {
            // The private constructor means instances are created only through Convert.
            MeetingCapabilities meetingCapabilities = new MeetingCapabilities();
            // StartOrJoin is true for any capability value except the enum default. For example,
            // the default member gives false and every other member gives true.
            meetingCapabilities.StartOrJoin = adaptorType != default(ServiceClients.WebConfService.MeetingCapability);
            return meetingCapabilities;
        }
    }
}
