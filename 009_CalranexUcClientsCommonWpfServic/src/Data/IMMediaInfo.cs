/*
 * Holds the IM media details of a conversation item (invitation status, rejection reason and a
 * removed flag) as read-only dependency properties on a WPF Freezable. Data arrives in four
 * adaptor shapes: service-client and callback-listener types for the conversation and
 * communication-history services. Each shape has its own constructor and static Convert factory.
 * Each constructor maps its adaptor's invitation status through the matching enum Convert
 * overload. One outbound path builds the service-client conversation type back from an instance,
 * again mapping the status through a switch, and every switch throws ArgumentException on a value
 * it has no case for.
 */
using System;
using System.Text;
using System.Windows;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using InvitationStatusType = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.ConversationService.InvitationStatusType;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// All three setters are private, so the values are fixed by whichever constructor ran; outside
    /// the class they can only be read, and once frozen the instance can be shared across threads.
    /// </summary>
    public class IMMediaInfo : Freezable
    {
        #region Dependency Properties

        // InviteStatePropertyKey
        private static readonly DependencyPropertyKey InviteStatePropertyKey =
            DependencyProperty.RegisterReadOnly("InviteState", typeof(InvitationStatus), typeof(IMMediaInfo),
                new UIPropertyMetadata(InvitationStatus.Rejected));

        // InviteStateProperty
        public static readonly DependencyProperty InviteStateProperty =
            InviteStatePropertyKey.DependencyProperty;

        public InvitationStatus InviteState
        {
            get { return (InvitationStatus)GetValue(InviteStateProperty); }
            private set { SetValue(InviteStatePropertyKey, value); }
        }

        // RejectedReasonPropertyKey
        private static readonly DependencyPropertyKey RejectedReasonPropertyKey =
            DependencyProperty.RegisterReadOnly("RejectedReason", typeof(string), typeof(IMMediaInfo), 
            new UIPropertyMetadata(null));

        // RejectedReasonProperty
        public static readonly DependencyProperty RejectedReasonProperty =
            RejectedReasonPropertyKey.DependencyProperty;

        public string RejectedReason
        {
            get { return (string)GetValue(RejectedReasonProperty); }
            private set { SetValue(RejectedReasonPropertyKey, value); }
        }

        // RemovedPropertyKey
        private static readonly DependencyPropertyKey RemovedPropertyKey =
            DependencyProperty.RegisterReadOnly("Removed", typeof(bool), typeof(IMMediaInfo), new UIPropertyMetadata(false));

        // RemovedProperty
        public static readonly DependencyProperty RemovedProperty =
            RemovedPropertyKey.DependencyProperty;

        public bool Removed
        {
            get { return (bool)GetValue(RemovedProperty); }
            private set { SetValue(RemovedPropertyKey, value); }
        }

        #endregion

        #region Constructor

        // Hide Constructor
        private IMMediaInfo() { } 

        /// <summary>
        /// The three values are independent, so their order does not matter. If the status switch
        /// throws, the exception leaves the constructor and no instance is produced. A null
        /// argument fails on its first member access.
        /// </summary>
        public IMMediaInfo(IMMediaInfoType adaptorIMMediaInfo)
        {
            // Overload resolution picks the service-client conversation status switch from the
            // static type of invitationStatus; for example, PENDING becomes
            // InvitationStatus.Pending.
            InviteState = Convert(adaptorIMMediaInfo.invitationStatus);
            RejectedReason = adaptorIMMediaInfo.rejectedReason;
            Removed = adaptorIMMediaInfo.removed;
        }

        /// <summary>
        /// Same copy for the callback-listener conversation type. Its invitationStatus has a
        /// different enum type, so a different Convert overload runs even though the member names
        /// match.
        /// </summary>
        public IMMediaInfo(ServiceAdaptors.CallbackListeners.ConversationService.IMMediaInfoType adaptorIMMediaInfo)
        {
            InviteState = Convert(adaptorIMMediaInfo.invitationStatus);
            RejectedReason = adaptorIMMediaInfo.rejectedReason;
            Removed = adaptorIMMediaInfo.removed;
        }

        /// <summary>
        /// Same copy for the service-client communication-history type, using that service's status
        /// switch.
        /// </summary>
        public IMMediaInfo(ServiceAdaptors.ServiceClients.CommunicationHistoryService.IMMediaInfoType adaptorIMMediaInfo)
        {
            InviteState = Convert(adaptorIMMediaInfo.invitationStatus);
            RejectedReason = adaptorIMMediaInfo.rejectedReason;
            Removed = adaptorIMMediaInfo.removed;
        }

        /// <summary>
        /// Same copy for the callback-listener communication-history type, using that listener's
        /// status switch.
        /// </summary>
        public IMMediaInfo(ServiceAdaptors.CallbackListeners.CommunicationHistoryService.IMMediaInfoType adaptorIMMediaInfo)
        {
            InviteState = Convert(adaptorIMMediaInfo.invitationStatus);
            RejectedReason = adaptorIMMediaInfo.rejectedReason;
            Removed = adaptorIMMediaInfo.removed;
        }

        #endregion
        #region Methods

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine("-- IM Media Info--");
            return sb.ToString();
        }

        /// <summary>
        /// Builds the service-client conversation adaptor type, setting invitationStatus through
        /// the Convert(InvitationStatus) switch and copying rejectedReason. For example,
        /// InviteState Accepted gives invitationStatus ACCEPTED.
        /// </summary>
        internal static IMMediaInfoType Convert(
           IMMediaInfo servicesClientIMMediaInfo)
        {
            var iMMediaInfo = new IMMediaInfoType()
            {
                invitationStatus = Convert(servicesClientIMMediaInfo.InviteState),
                rejectedReason = servicesClientIMMediaInfo.RejectedReason
            };
            return (iMMediaInfo);
        }

        /// <summary>
        /// The four inbound factories only call the matching constructor, so any change to how
        /// fields are mapped belongs in the constructors and the status switches.
        /// </summary>
        internal static IMMediaInfo Convert(
            IMMediaInfoType adaptorIMMediaInfo)
        {
            return new IMMediaInfo(adaptorIMMediaInfo);
        }

        internal static IMMediaInfo Convert(
            ServiceAdaptors.CallbackListeners.ConversationService.IMMediaInfoType adaptorIMMediaInfo)
        {
            return new IMMediaInfo(adaptorIMMediaInfo);
        }

        internal static IMMediaInfo Convert(
            ServiceAdaptors.ServiceClients.CommunicationHistoryService.IMMediaInfoType adaptorIMMediaInfo)
        {
            return new IMMediaInfo(adaptorIMMediaInfo);
        }

        internal static IMMediaInfo Convert(
            ServiceAdaptors.CallbackListeners.CommunicationHistoryService.IMMediaInfoType adaptorIMMediaInfo)
        {
            return new IMMediaInfo(adaptorIMMediaInfo);
        }

        /// <summary>
        /// Each inbound status switch maps ACCEPTED, PENDING, REJECTED and UNKNOWN one-to-one onto
        /// InvitationStatus. A value outside those four, such as an integer cast to the enum,
        /// reaches default and throws ArgumentException rather than being given a status.
        /// </summary>
        internal static InvitationStatus Convert(
            ServiceAdaptors.CallbackListeners.ConversationService.InvitationStatusType status)
        {
            switch (status)
            {
                case ServiceAdaptors.CallbackListeners.ConversationService.InvitationStatusType.ACCEPTED:
                    return InvitationStatus.Accepted;
                case ServiceAdaptors.CallbackListeners.ConversationService.InvitationStatusType.PENDING:
                    return InvitationStatus.Pending;
                case ServiceAdaptors.CallbackListeners.ConversationService.InvitationStatusType.REJECTED:
                    return InvitationStatus.Rejected;
                case ServiceAdaptors.CallbackListeners.ConversationService.InvitationStatusType.UNKNOWN:
                    return InvitationStatus.Unknown;
                default:
                    throw new ArgumentException("Unexpected Invitation Status");
            }
        }
       
        /// <summary>
        /// Same four-way mapping for the service-client conversation enum; the constructor taking
        /// that adaptor type uses this overload.
        /// </summary>
        internal static InvitationStatus Convert(
            ServiceAdaptors.ServiceClients.ConversationService.InvitationStatusType status)
        {
            switch (status)
            {
                case ServiceAdaptors.ServiceClients.ConversationService.InvitationStatusType.ACCEPTED:
                    return InvitationStatus.Accepted;
                case ServiceAdaptors.ServiceClients.ConversationService.InvitationStatusType.PENDING:
                    return InvitationStatus.Pending;
                case ServiceAdaptors.ServiceClients.ConversationService.InvitationStatusType.REJECTED:
                    return InvitationStatus.Rejected;
                case ServiceAdaptors.ServiceClients.ConversationService.InvitationStatusType.UNKNOWN:
                    return InvitationStatus.Unknown;
                default:
                    throw new ArgumentException("Unexpected Invitation Status");
            }
        }

        /// <summary>
        /// Same four-way mapping for the service-client communication-history enum.
        /// </summary>
        internal static InvitationStatus Convert(
            ServiceAdaptors.ServiceClients.CommunicationHistoryService.InvitationStatusType status)
        {
            switch (status)
            {
                case ServiceAdaptors.ServiceClients.CommunicationHistoryService.InvitationStatusType.ACCEPTED:
                    return InvitationStatus.Accepted;
                case ServiceAdaptors.ServiceClients.CommunicationHistoryService.InvitationStatusType.PENDING:
                    return InvitationStatus.Pending;
                case ServiceAdaptors.ServiceClients.CommunicationHistoryService.InvitationStatusType.REJECTED:
                    return InvitationStatus.Rejected;
                case ServiceAdaptors.ServiceClients.CommunicationHistoryService.InvitationStatusType.UNKNOWN:
                    return InvitationStatus.Unknown;
                default:
                    throw new ArgumentException("Unexpected Invitation Status");
            }
        }

        /// <summary>
        /// Same four-way mapping for the callback-listener communication-history enum.
        /// </summary>
        internal static InvitationStatus Convert(
            ServiceAdaptors.CallbackListeners.CommunicationHistoryService.InvitationStatusType status)
        {
            switch (status)
            {
                case ServiceAdaptors.CallbackListeners.CommunicationHistoryService.InvitationStatusType.ACCEPTED:
                    return InvitationStatus.Accepted;
                case ServiceAdaptors.CallbackListeners.CommunicationHistoryService.InvitationStatusType.PENDING:
                    return InvitationStatus.Pending;
                case ServiceAdaptors.CallbackListeners.CommunicationHistoryService.InvitationStatusType.REJECTED:
                    return InvitationStatus.Rejected;
                case ServiceAdaptors.CallbackListeners.CommunicationHistoryService.InvitationStatusType.UNKNOWN:
                    return InvitationStatus.Unknown;
                default:
                    throw new ArgumentException("Unexpected Invitation Status");
            }
        }

        /// <summary>
        /// Inverse of the service-client conversation switch: Pending goes out as PENDING and comes
        /// back as Pending through that overload. This is the only outbound status overload, so the
        /// other three adaptor enums have no outbound mapping here.
        /// </summary>
        internal static InvitationStatusType Convert(
            InvitationStatus status)
        {
            switch (status)
            {
                case InvitationStatus.Accepted:
                    return InvitationStatusType.ACCEPTED;
                case InvitationStatus.Pending:
                    return InvitationStatusType.PENDING;
                case InvitationStatus.Rejected:
                    return InvitationStatusType.REJECTED;
                case InvitationStatus.Unknown:
                    return InvitationStatusType.UNKNOWN;
                default:
                    throw new ArgumentException("Unexpected Invitation Status");
            }
        }

        /// <summary>
        /// Freezable calls this to create the blank instance for its copy operations; the result
        /// carries the private constructor's defaults.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new IMMediaInfo();
        }

        #endregion
    }
}
