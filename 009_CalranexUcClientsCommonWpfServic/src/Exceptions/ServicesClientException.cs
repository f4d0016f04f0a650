using System;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Exceptions
{
    /// <summary>
    /// Base exception class for ServicesClientExceptions
    /// </summary>
    [Serializable]
    public class ServicesClientException : Exception
    {
        internal ServicesClientException() { }
        internal ServicesClientException(string message) : base(message) { }
        internal ServicesClientException(string message, Exception innerException): base(message, innerException) { }
    }

    /// <summary>
    /// The exception that is thrown when a method is insuccessfully accessed because authentication is required.
    /// </summary>
    public class AuthenticationRequiredException : ServicesClientException
    {
        /// <summary>
        /// Gets a value indicating whether or not this authentication is required because of an enrollment condition.
        /// </summary>
        public bool IsEnrollmentPending { get; private set; }

        /// <summary>
        /// IsEnrollmentPending lets callers tell an enrollment-driven prompt apart from an ordinary
        /// authentication demand. The message text is the same either way.
        /// </summary>
        internal AuthenticationRequiredException(bool isEnrollmentPending)
            : base("CAPF Authentication Required")
        {
            IsEnrollmentPending = isEnrollmentPending;
        }

        internal AuthenticationRequiredException(Exception innerException, bool isEnrollmentPending)
            : base("CAPF Authentication Required", innerException)
        {
            IsEnrollmentPending = isEnrollmentPending;
        }
    }

    /// <summary>
    /// The exception that is thrown when a functional cannot be perfomed because the capability is not there
    /// </summary>
    [Serializable]
    public class CapabilitiesException : ServicesClientException
    {
        private string capability;

        /// <summary>
        /// Capability that is disabled
        /// </summary>
        public string Capability
        {
            get { return capability; }
        }

        /// <summary>
        /// A null capability name still builds a message, because string concatenation treats null
        /// as empty.
        /// </summary>
        internal CapabilitiesException(string capability)
            : base("This action can not be invoked while the " + capability + " capability is disabled")
        {
            this.capability = capability;
        }
    }

    /// <summary>
    /// Base type for ConferenceExceptions
    /// </summary>
    [Serializable]
    public class ConferenceException : ServicesClientException
    {
        /// <summary>
        /// Only a message constructor exists, so subclasses must supply their own text.
        /// </summary>
        internal ConferenceException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// The exception that is thrown when a method is insuccessfully accessed because the current ConferenceMode is not correct.
    /// </summary>
    [Serializable]
    public class ConferenceModeException : ConferenceException
    {
        /// <summary>
        /// The mode's ToString output is placed in the message, so renaming an enum member changes
        /// the message text.
        /// </summary>
        internal ConferenceModeException(ConferenceMode mode)
            : base("This operation is invalid when conferencing mode is " + mode)
        {
        }
    }

    /// <summary>
    /// The exception that is thrown when a method is insuccessfully accessed because the current Conversation AcceptanceState is not correct.
    /// </summary>
    [Serializable]
    public class ConversationAcceptanceStateException : ServicesClientException
    {
        private ConversationAcceptanceState acceptanceState;

        /// <summary>
        /// Gets the AcceptanceState of the Conversation that caused the exception.
        /// </summary>
        public ConversationAcceptanceState AcceptanceState
        {
            get { return acceptanceState; }
            private set { acceptanceState = value; }
        }

        /// <summary>
        /// The offending state is kept in AcceptanceState, so callers can branch on it without
        /// parsing the message.
        /// </summary>
        internal ConversationAcceptanceStateException(ConversationAcceptanceState acceptanceState) :
            base("This method may not be invoked while the conversations acceptance state is " + acceptanceState)
        {
            this.acceptanceState = acceptanceState;
        }
    }

    /// <summary>
    /// The exception that is thrown when a method is insuccessfully accessed because the current MediaType of the conversation is incorrect.
    /// </summary>
    [Serializable]
    public class ConversationMediaTypeException : ServicesClientException
    {
        private MediaType mediaType;

        /// <summary>
        /// Gets the MediaType of the Conversation that this method could be invoked on.
        /// </summary>
        public MediaType MediaType
        {
            get { return mediaType; }
            private set { mediaType = value; }
        }

        /// <summary>
        /// MediaType here is the media type the method needs, not the one the conversation
        /// currently has.
        /// </summary>
        internal ConversationMediaTypeException(MediaType mediaType) :
            base("This method may not be invoked unless the conversation contains a media type of " + mediaType)
        {
            this.mediaType = mediaType;
        }
    }

    /// <summary>
    /// The exception that is thrown when a method is insuccessfully accessed because the current state of the conversation is incorrect.
    /// </summary>
    [Serializable]
    public class ConversationStateException : ServicesClientException
    {
        private ConversationState state;

        /// <summary>
        /// Gets the ConversationState of the Conversation that caused the exception.
        /// </summary>
        public ConversationState State
        {
            get { return state; }
            private set { state = value; }
        }

        /// <summary>
        /// The state recorded is the one the conversation was in when the call was rejected.
        /// </summary>
        internal ConversationStateException(ConversationState state) :
            base("This method may not be invoked while the conversations state is " + state)
        {
            this.state = state;
        }
    }

    /// <summary>
    /// [Deprecated - No longer in use]
    /// </summary>
    [Serializable]
    public class ServicesClientInconsistentCredentialsException : ServicesClientException
    {
        internal ServicesClientInconsistentCredentialsException() : base("Inconsistent Credentials received.") { }
        internal ServicesClientInconsistentCredentialsException(string message) : base(message) { }
        internal ServicesClientInconsistentCredentialsException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// The exception that is thrown when an invalid Transfer operation is invoked
    /// </summary>
    [Serializable]
    public class InvalidTransferOperationException : ServicesClientException
    {
        /// <summary>
        /// The message passed in is appended to a fixed prefix, so it should describe only the
        /// specific transfer condition.
        /// </summary>
        internal InvalidTransferOperationException(string message) :
            base("The conversation is not in a suitable state for this transfer operation to be invoked: " + message)
        {
        }
    }

    /// <summary>
    /// The exception that is thrown when a method is insuccessfully accessed because the current MediaType of the participant is incorrect.
    /// </summary>
    [Serializable]
    public class ParticipantMediaTypeException : ServicesClientException
    {
        private MediaType mediaType;

        /// <summary>
        /// Gets the MediaType of the Participant that this method could be invoked on.
        /// </summary>
        public MediaType MediaType
        {
            get { return mediaType; }
            private set { mediaType = value; }
        }

        /// <summary>
        /// MediaType here is the media type the participant needs, unlike
        /// ConversationStateException, which records the current state.
        /// </summary>
        internal ParticipantMediaTypeException(MediaType mediaType) :
            base("This method may not be invoked unless the participant contains a media type of " + mediaType)
        {
            this.mediaType = mediaType;
        }
    }

    /// <summary>
    /// Type used to report that the Jabber interface is not started for a specific function requested
    /// </summary>
    [Serializable]
    public class ServicesClientNotStartedException : ServicesClientException
    {
        /// <summary>
        /// Initializes a new instance of the ServicesClientNotStartedException class
        /// </summary>
        /// <param name="message">Message with details about the exception</param>
        public ServicesClientNotStartedException(string message) : base(message) { }
    }
}
