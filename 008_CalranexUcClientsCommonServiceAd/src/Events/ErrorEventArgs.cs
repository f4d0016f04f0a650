/*
 * Turns the error objects reported by each callback service into one event argument type with a
 * numeric code and an array of key-value details. Each service has its own Error type, so there is
 * one constructor per service that reads that type's code and copies every detail pair into a new
 * TranslatedErrorDetail, giving handlers a service-neutral view. A null error or a null detail
 * list yields an empty details array. The parameterless and integer constructors instead leave the
 * details array null, so handlers must allow for both.
 */
using CallbackError_CommunicationHistory = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.CommunicationHistoryService.Error;
using CallbackError_Config = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConfigService.Error;
using CallbackError_Device = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.DeviceService.Error;
using CallbackError_Audio = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.Error;
using CallbackError_Contact = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ContactService.Error;
using CallbackError_Phone = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService.Error;
using CallbackError_Conversation = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService.Error;
using CallbackError_System = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService.Error;
using CallbackError_Video = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService.Error;
using CallbackError_VoiceMail = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VoiceMailService.Error;
using CallbackError_Presence = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PresenceService.Error;
using CallbackError_InstantMessage = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.InstantMessageService.Error;
using CallbackError_WebConference = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.WebConfService.Error;
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    /// <summary>
    /// Holds one key-value pair taken from a service error detail, detached from the
    /// service-specific detail type so that handlers see the same shape for every service.
    /// </summary>
    public class TranslatedErrorDetail
    {
        string key;
        string value;


        public string Key 
        { 
            get { return key; }
            set {key = value; }
        }
		
		public string Value 
        { 
            get { return value; }
            // Inside a setter the bare name value means the incoming argument, so the field must
            // be reached through this; the getter above has no such argument and reads the field
            // directly.
            set {this.value = value; }
        }		
		
		/// <summary>
		/// Defaults both parts to empty strings instead of null, so a detail built this way can be
		/// read without null checks.
		/// </summary>
		public TranslatedErrorDetail()
        {
            key = "";
            value = "";
        }

        /// <summary>
        /// Stores the key and value as given; null is accepted and passed through to readers.
        /// </summary>
        public TranslatedErrorDetail(string key, string value)
       {
           this.key = key;
           this.value = value;
       }
    }

    /// <summary>
    /// Event data for an error from any service: an integer code plus translated detail pairs, set
    /// once by one of the constructors and read through the two properties.
    /// </summary>
    public class ErrorEventArgs : EventArgs
    {
        int errorCode;
        /// <summary>
        /// Null after the parameterless or integer constructors; otherwise a non-null array,
        /// possibly empty.
        /// </summary>
        TranslatedErrorDetail[] errorDetails;

        /// <summary>
        /// Yields code 0 and a null ErrorDetails, unlike the service constructors, which leave an
        /// empty array.
        /// </summary>
        public ErrorEventArgs()
        {
            errorCode = 0;
            errorDetails = null;
        }

        /// <summary>
        /// Carries only a code; ErrorDetails stays null, so callers reading details must check for
        /// null in this case.
        /// </summary>
        public ErrorEventArgs(int errorCode)
        {
            this.errorCode = errorCode;
            errorDetails = null;
        }

        /// <summary>
        /// Translates a configuration service error; the same three-step pattern repeats in every
        /// constructor below.
        /// </summary>
        public ErrorEventArgs(CallbackError_Config error)
        {
            // With no error object, errorCode keeps its default of 0 and the details become an
            // empty array, so a null error reads the same as code 0 with no details.
            if (error == null)
            {
                errorDetails = new TranslatedErrorDetail[0];
                return;
            }
            errorCode = error.code;

            // The code is already recorded at this point, so a null detail list still reports the
            // service's code, just with no pairs.
            if (error.details == null)
            {
                errorDetails = new TranslatedErrorDetail[0];
                return;
            }

            // Builds a new array of the same length and copies each pair in order; for example,
            // two source details with keys a and b give ErrorDetails[0].Key a and
            // ErrorDetails[1].Key b. Each source entry must be non-null, because its key and value
            // are read directly.
            int length = error.details.Length;
            errorDetails = new TranslatedErrorDetail[error.details.Length]; 
            for (int loop = 0; loop < length;loop++)
            {
                errorDetails[loop] = new TranslatedErrorDetail(error.details[loop].key, error.details[loop].value); 
            }
        }

        /// <summary>
        /// Applies the same translation to a device service error: a null error gives code 0 and no
        /// details, and a null detail list keeps the code.
        /// </summary>
        public ErrorEventArgs(CallbackError_Device error)
        {
            if (error == null)
            {
                errorDetails = new TranslatedErrorDetail[0];
                return;
            }
            errorCode = error.code;

            if (error.details == null)
            {
                errorDetails = new TranslatedErrorDetail[0];
                return;
            }

            int length = error.details.Length;
            errorDetails = new TranslatedErrorDetail[error.details.Length];
            for (int loop = 0; loop < length; loop++)
            {
                errorDetails[loop] = new TranslatedErrorDetail(error.details[loop].key, error.details[loop].value);
            }
        }

        /// <summary>
        /// Communication history service error, translated by the same rules as the configuration
        /// case.
        /// </summary>
        public ErrorEventArgs(CallbackError_CommunicationHistory error)
        {
            if (error == null)
            {
                errorDetails = new TranslatedErrorDetail[0];
                return;
            }
            errorCode = error.code;

            if (error.details == null)
            {
                errorDetails = new TranslatedErrorDetail[0];
                return;
            }

            int length = error.details.Length;
            errorDetails = new TranslatedErrorDetail[error.details.Length];
            for (int loop = 0; loop < length; loop++)
            {
                errorDetails[loop] = new TranslatedErrorDetail(error.details[loop].key, error.details[loop].value);
            }
        }

        /// <summary>
        /// Audio service error; the code and detail pairs are copied as in the configuration
        /// constructor.
        /// </summary>
        public ErrorEventArgs(CallbackError_Audio error)
        {
            if (error == null)
            {
                errorDetails = new TranslatedErrorDetail[0];
                return;
            }
            errorCode = error.code;

            if (error.details == null)
            {
                errorDetails = new TranslatedErrorDetail[0];
                return;
            }

            int length = error.details.Length;
            errorDetails = new TranslatedErrorDetail[error.details.Length];
            for (int loop = 0; loop < length; loop++)
            {
                errorDetails[loop] = new TranslatedErrorDetail(error.details[loop].key, error.details[loop].value);
            }
        }

        /// <summary>
        /// Contact service error, handled with the same null rules and pair-by-pair copy.
        /// </summary>
        public ErrorEventArgs(CallbackError_Contact error)
        {
            if (error == null)
            {
                errorDetails = new TranslatedErrorDetail[0];
                return;
            }
            errorCode = error.code;

            if (error.details == null)
            {
                errorDetails = new TranslatedErrorDetail[0];
                return;
            }

            int length = error.details.Length;
            errorDetails = new TranslatedErrorDetail[error.details.Length];
            for (int loop = 0; loop < length; loop++)
            {
                errorDetails[loop] = new TranslatedErrorDetail(error.details[loop].key, error.details[loop].value);
            }
        }

        /// <summary>
        /// Phone service error; a null error or a null detail list ends with an empty details
        /// array.
        /// </summary>
        public ErrorEventArgs(CallbackError_Phone error)
        {
            if (error == null)
            {
                errorDetails = new TranslatedErrorDetail[0];
                return;
            }
            errorCode = error.code;

            if (error.details == null)
            {
                errorDetails = new TranslatedErrorDetail[0];
                return;
            }

            int length = error.details.Length;
            errorDetails = new TranslatedErrorDetail[error.details.Length];
            for (int loop = 0; loop < length; loop++)
            {
                errorDetails[loop] = new TranslatedErrorDetail(error.details[loop].key, error.details[loop].value);
            }
        }

        /// <summary>
        /// Conversation service error, translated in the same way as the others.
        /// </summary>
        public ErrorEventArgs(CallbackError_Conversation error)
        {
            if (error == null)
            {
                errorDetails = new TranslatedErrorDetail[0];
                return;
            }
            errorCode = error.code;

            if (error.details == null)
            {
                errorDetails = new TranslatedErrorDetail[0];
                return;
            }

            int length = error.details.Length;
            errorDetails = new TranslatedErrorDetail[error.details.Length];
            for (int loop = 0; loop < length; loop++)
            {
                errorDetails[loop] = new TranslatedErrorDetail(error.details[loop].key, error.details[loop].value);
            }
        }

        /// <summary>
        /// System service error; its code is taken before the detail list is checked.
        /// </summary>
        public ErrorEventArgs(CallbackError_System error)
        {
            if (error == null)
            {
                errorDetails = new TranslatedErrorDetail[0];
                return;
            }
            errorCode = error.code;

            if (error.details == null)
            {
                errorDetails = new TranslatedErrorDetail[0];
                return;
            }

            int length = error.details.Length;
            errorDetails = new TranslatedErrorDetail[error.details.Length];
            for (int loop = 0; loop < length; loop++)
            {
                errorDetails[loop] = new TranslatedErrorDetail(error.details[loop].key, error.details[loop].value);
            }
        }

        /// <summary>
        /// Video service error, using the same copy of each key and value into a fresh
        /// TranslatedErrorDetail.
        /// </summary>
        public ErrorEventArgs(CallbackError_Video error)
        {
            if (error == null)
            {
                errorDetails = new TranslatedErrorDetail[0];
                return;
            }
            errorCode = error.code;

            if (error.details == null)
            {
                errorDetails = new TranslatedErrorDetail[0];
                return;
            }

            int length = error.details.Length;
            errorDetails = new TranslatedErrorDetail[error.details.Length];
            for (int loop = 0; loop < length; loop++)
            {
                errorDetails[loop] = new TranslatedErrorDetail(error.details[loop].key, error.details[loop].value);
            }
        }

        /// <summary>
        /// Voice mail service error; the order of the detail pairs is kept in the resulting array.
        /// </summary>
        public ErrorEventArgs(CallbackError_VoiceMail error)
        {
            if (error == null)
            {
                errorDetails = new TranslatedErrorDetail[0];
                return;
            }
            errorCode = error.code;

            if (error.details == null)
            {
                errorDetails = new TranslatedErrorDetail[0];
                return;
            }

            int length = error.details.Length;
            errorDetails = new TranslatedErrorDetail[error.details.Length];
            for (int loop = 0; loop < length; loop++)
            {
                errorDetails[loop] = new TranslatedErrorDetail(error.details[loop].key, error.details[loop].value);
            }
        }

        /// <summary>
        /// Presence service error, with the same fallback to an empty details array on null input.
        /// </summary>
        public ErrorEventArgs(CallbackError_Presence error)
        {
            if (error == null)
            {
                errorDetails = new TranslatedErrorDetail[0];
                return;
            }
            errorCode = error.code;

            if (error.details == null)
            {
                errorDetails = new TranslatedErrorDetail[0];
                return;
            }

            int length = error.details.Length;
            errorDetails = new TranslatedErrorDetail[error.details.Length];
            for (int loop = 0; loop < length; loop++)
            {
                errorDetails[loop] = new TranslatedErrorDetail(error.details[loop].key, error.details[loop].value);
            }
        }

        /// <summary>
        /// Instant message service error, translated under the same rules.
        /// </summary>
        public ErrorEventArgs(CallbackError_InstantMessage error)
        {
            if (error == null)
            {
                errorDetails = new TranslatedErrorDetail[0];
                return;
            }
            errorCode = error.code;

            if (error.details == null)
            {
                errorDetails = new TranslatedErrorDetail[0];
                return;
            }

            int length = error.details.Length;
            errorDetails = new TranslatedErrorDetail[error.details.Length];
            for (int loop = 0; loop < length; loop++)
            {
                errorDetails[loop] = new TranslatedErrorDetail(error.details[loop].key, error.details[loop].value);
            }
        }

        /// <summary>
        /// Web conference service error; a detail list of length zero also yields an empty array,
        /// because the loop then does nothing.
        /// </summary>
        public ErrorEventArgs(CallbackError_WebConference error)
        {
            if (error == null)
            {
                errorDetails = new TranslatedErrorDetail[0];
                return;
            }
            errorCode = error.code;

            if (error.details == null)
            {
                errorDetails = new TranslatedErrorDetail[0];
                return;
            }

            int length = error.details.Length;
            errorDetails = new TranslatedErrorDetail[error.details.Length];
            for (int loop = 0; loop < length; loop++)
            {
                errorDetails[loop] = new TranslatedErrorDetail(error.details[loop].key, error.details[loop].value);
            }
        }


        /// <summary>
        /// Zero when no code was supplied, including the null-error case of the service
        /// constructors.
        /// </summary>
        public int ErrorCode
        {
            get { return errorCode; }
        }

        /// <summary>
        /// Returns the stored array itself, so every handler shares it and could change its
        /// elements; it may be null or empty depending on the constructor used.
        /// </summary>
        public TranslatedErrorDetail[] ErrorDetails
        {
            get { return errorDetails; }
        }
    }
}
