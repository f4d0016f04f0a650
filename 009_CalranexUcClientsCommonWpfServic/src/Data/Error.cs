/*
 * Represents one reported error for WPF binding: its type, numeric code, key/value details,
 * creation time, cause and read flag. Constructors build it from a type alone, from an exception,
 * or from adaptor error event args. With an exception, the code and details are read by reflection
 * from the Detail XML of the first FaultException in the inner-exception chain. The
 * exception-first constructor derives Type from the exception chain when no code was found.
 * Changing Read asks the owning client to recount unread errors, and Delete removes the error from
 * the client's list. Helper predicates classify the cause for communication handling.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Windows;
using log4net;
using System.Windows.Threading;
using AdaptorEvents = Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
using AdaptorExceptions = Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;
using ServicesExceptions = Calranex.Uc.Clients.Common.WpfServicesClient.Exceptions;
using System.Xml;
using System.ServiceModel;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    public class Error : DependencyObject
    {
        #region Public properties

        #region Type

        /// <summary>
        /// Read-only to outside code. The exception-first constructor may overwrite it after the
        /// chained constructors have set it.
        /// </summary>
        private static readonly DependencyPropertyKey TypePropertyKey =
            DependencyProperty.RegisterReadOnly("Type", typeof(ErrorType), typeof(Error),
                                                new UIPropertyMetadata(ErrorType.Unknown));

        public static readonly DependencyProperty TypeProperty = TypePropertyKey.DependencyProperty;

        public ErrorType Type
        {
            get { return (ErrorType)GetValue(TypeProperty); }
            private set { SetValue(TypePropertyKey, value); }
        }

        #endregion

        #region Code

        /// <summary>
        /// Stays Unknown when no ns2:code node is found or its text cannot be parsed.
        /// </summary>
        private static readonly DependencyPropertyKey CodePropertyKey =
            DependencyProperty.RegisterReadOnly("Code", typeof(ErrorCode), typeof(Error),
                                                new UIPropertyMetadata(ErrorCode.Unknown));

        public static readonly DependencyProperty CodeProperty = CodePropertyKey.DependencyProperty;

        public ErrorCode Code
        {
            get { return (ErrorCode)GetValue(CodeProperty); }
            private set { SetValue(CodePropertyKey, value); }
        }

        #endregion

        #region Cause

        private static readonly DependencyPropertyKey CausePropertyKey =
            DependencyProperty.RegisterReadOnly("Cause", typeof(Exception), typeof(Error),
                                                new UIPropertyMetadata(null));

        public static readonly DependencyProperty CauseProperty = CausePropertyKey.DependencyProperty;

        public Exception Cause
        {
            get { return (Exception)GetValue(CauseProperty); }
            private set { SetValue(CausePropertyKey, value); }
        }

        #endregion

        #region Details
        
        /// <summary>
        /// The public field and the Details getter expose the same dictionary. Dictionary.Add
        /// throws on a duplicate key.
        /// </summary>
        public Dictionary<string,string> details = new Dictionary<string,string>();

        public Dictionary<string, string> Details
        {
            get { return this.details; }
        }      

        #endregion

        #region Error.Time

        /// <summary>
        /// Holds default(DateTime) only until the base constructor stamps it.
        /// </summary>
        private static readonly DependencyPropertyKey TimePropertyKey =
            DependencyProperty.RegisterReadOnly("Time", typeof(DateTime), typeof(Error),
                                                new UIPropertyMetadata(default(DateTime)));

        public static readonly DependencyProperty TimeProperty = TimePropertyKey.DependencyProperty;

        public DateTime Time
        {
            get { return (DateTime)GetValue(TimeProperty); }
            private set { SetValue(TimePropertyKey, value); }
        }

        #endregion

        #region Read

        /// <summary>
        /// Registered with a read-only key, yet Read has a public setter. Each change runs
        /// OnReadChanged.
        /// </summary>
        private static readonly DependencyPropertyKey ReadPropertyKey =
            DependencyProperty.RegisterReadOnly("Read", typeof(bool), typeof(Error),
                                                new UIPropertyMetadata(false, OnReadChanged));

        public static readonly DependencyProperty ReadProperty = ReadPropertyKey.DependencyProperty;

        public bool Read
        {
            get { return (bool)GetValue(ReadProperty); }
            // Read prop can be read/write from outside so set is not private
            set { SetValue(ReadPropertyKey, value); }
        }

        #endregion
        #endregion

        #region Internal properties

        /// <summary>
        /// Null until assigned elsewhere. Delete and OnReadChanged do nothing while it is null.
        /// </summary>
        internal ServicesClient client;

        #endregion
        #region Internal constructors
        /// <summary>
        /// Every other constructor chains here. Setting Read to false matches the default, so
        /// OnReadChanged does not fire.
        /// </summary>
        internal Error(ErrorType type)
        {
            Type = type;
            Time = DateTime.Now.ToLocalTime();
            Read = false;
        }

        /// <summary>
        /// The cause must be non-null, because ExtractErrorCode reads its InnerException.
        /// </summary>
        internal Error(ErrorType type, Exception cause)
            : this(type)
        {
            Cause = cause;
            Code = ExtractErrorCode(cause);
            ExtractErrorDetails(cause);
        }

        internal Error(ErrorType type, AdaptorEvents.ErrorEventArgs args)
            : this(type)
        {
            // Casts the raw adaptor code straight to ErrorCode with no range check. A duplicate
            // detail key throws out of this constructor.
            Code = (ErrorCode)args.ErrorCode;
            AddDetails(args.ErrorDetails);
        }

        /// <summary>
        /// The argument order tells this apart from the (type, cause) overload. For example, a
        /// PhoneAdaptorException wrapping a TimeoutException with no fault code gets Type
        /// PhoneAdaptorTimeout.
        /// </summary>
        internal Error(Exception cause, ErrorType fallbackType)
            : this(fallbackType, cause)
        {
            if (Code == ErrorCode.Unknown)
            {
                Type = ExtractErrorType(cause, fallbackType);
            }
        }
        #endregion
        #region Public static methods

        /// <summary>
        /// Searches the inner-exception chain for a TimeoutException. The adaptor-specific type,
        /// and every non-timeout check, use only the outermost exception. Returns fallbackType when
        /// nothing matches.
        /// </summary>
        public static ErrorType ExtractErrorType(Exception ex, ErrorType fallbackType)
        {
            ErrorType type = fallbackType;

             // Don't use recursion as exception type may be lower in tree
            Exception exToCheck = ex;

            // Look for TimeoutException in exception hierarchy
            while (!(exToCheck is TimeoutException) && exToCheck.InnerException != null)
            {
                exToCheck = exToCheck.InnerException;
            }

            // After the loop, exToCheck is the first TimeoutException in the chain, or the
            // innermost exception if there is none.
            if (exToCheck is TimeoutException)
            {
                // The first matching class in this chain wins. A bare TimeoutException, or one
                // wrapped in a non-adaptor exception, gives UnknownTimeout.
                if (ex is AdaptorExceptions.AudioAdaptorException)
                {
                    type = ErrorType.AudioAdaptorTimeout;
                }
                else if (ex is AdaptorExceptions.ConfigAdaptorException)
                {
                    type = ErrorType.ConfigAdaptorTimeout;
                }
                else if (ex is AdaptorExceptions.CommunicationHistoryAdaptorException)
                {
                    type = ErrorType.CommunicationHistoryAdaptorTimeout;
                }
                else if (ex is AdaptorExceptions.ContactAdaptorException)
                {
                    type = ErrorType.ContactAdaptorTimeout;
                }
                else if (ex is AdaptorExceptions.ConversationAdaptorException)
                {
                    type = ErrorType.ConversationAdaptorTimeout;
                }
                else if (ex is AdaptorExceptions.DeviceAdaptorException)
                {
                    type = ErrorType.DeviceAdaptorTimeout;
                }
                else if (ex is AdaptorExceptions.PhoneAdaptorException)
                {
                    type = ErrorType.PhoneAdaptorTimeout;
                }
                else if (ex is AdaptorExceptions.VoiceMailAdaptorException)
                {
                    type = ErrorType.VoiceMailAdaptorTimeout;
                }
                else if (ex is AdaptorExceptions.VideoAdaptorException)
                {
                    type = ErrorType.VideoAdaptorTimeout;
                }
                else if (ex is AdaptorExceptions.SystemAdaptorException)
                {
                    type = ErrorType.SystemAdaptorTimeout;
                }
                else
                {
                    type = ErrorType.UnknownTimeout;
                }
            }
            else if (ex is AdaptorExceptions.AdaptorsSetupTimeout)
            {
                // These branches run only when the chain holds no TimeoutException.
                type = ErrorType.AdaptorsSetupTimeout;
            }
            else if (ex is AdaptorExceptions.SystemAdaptorStartException)
            {
                type = ErrorType.SystemAdaptorStartFailed;
            }
            else if (ex is AdaptorExceptions.SystemAdaptorStopException)
            {
                type = ErrorType.SystemAdaptorStopFailed;
            }
            else if (ex is AdaptorExceptions.BELVIFENProtocolHandlerException)
            {
                type = ErrorType.BELVIFENProtocolHandlerFailed;
            }
            else if (ex is AdaptorExceptions.GetCallbackInterfacePortException)
            {
                type = ErrorType.GetCallbackInterfacePortFailed;
            }
            else if (ex is AdaptorExceptions.ReadSecurityKeyException)
            {
                type = ErrorType.ReadSecurityKeyFailed;
            }
            else if (ex is AdaptorExceptions.StartupTimeoutException)
            {
                type = ErrorType.StartupTimeout;
            }

            return type;
        }

        /// <summary>
        /// A null array adds nothing. A repeated key throws ArgumentException to the caller.
        /// </summary>
        private void AddDetails(AdaptorEvents.TranslatedErrorDetail[] errorDetails)
        {
            if (errorDetails != null)
            {
                foreach (AdaptorEvents.TranslatedErrorDetail errorDetail in errorDetails)
                {
                    this.details.Add(errorDetail.Key, errorDetail.Value);
                }
            }
        }

        #endregion
        #region Public methods

        /// <summary>
        /// Removes the error from the client's errors collection. It does nothing for an error with
        /// no client.
        /// </summary>
        public void Delete()
        {
            if (client != null)
            {
                client.errors.Remove(this);
            }
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // For example, Type X, Code Y and details {a:1} give "Type:X Code:Y Details:(a-1,)",
            // followed by " Cause:" and the cause when one is present.
            StringBuilder retVal = new StringBuilder();

            retVal.Append("Type:" + Type + " Code:" + Code + " Details:(");
            foreach(string detailsKey in Details.Keys)
            {
                retVal.Append(detailsKey +"-" + this.details[detailsKey] + ",");
            }
            retVal.Append(")");
            if (Cause != null)
            {
                retVal.Append(" Cause:" + Cause);
            }

            return retVal.ToString();
        }
        #endregion
        #region Private methods


        /// <summary>
        /// Fires only when Read actually changes value, not on every set.
        /// </summary>
        private static void OnReadChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            Error error = obj as Error;
            if (error.client != null)
            {
                error.client.UpdateUnreadErrorsCount();
            }
        }

        // Returns ErrorCode.Unknown if not found
        public static ErrorCode ExtractErrorCode(Exception ex)
        {
            // Walks to the first FaultException, or to the innermost exception, then reads Detail
            // and its Nodes as XmlNode[]. Only the first node named exactly "ns2:code" is used.
            ErrorCode code = ErrorCode.Unknown;

            // Look for FaultException in exception hierarchy
            while (!(ex is FaultException) && ex.InnerException != null)
            {
                ex = ex.InnerException;
            }

            // use reflection because compiling directly against the command adaptor dlls
            // gives conflicting assembly errors at compile time
            PropertyInfo prop = ex.GetType().GetProperty("Detail");
            if (prop != null)
            {
                object detail = prop.GetValue(ex, null);
                if (detail != null)
                {
                    PropertyInfo prop2 = detail.GetType().GetProperty("Nodes");
                    if (prop2 != null)
                    {
                        XmlNode[] nodes = prop2.GetValue(detail, null) as XmlNode[];
                        foreach (XmlNode node in nodes)
                        {
                            if ("ns2:code".Equals(node.Name))
                            {
                                try
                                {
                                    // For example, inner text "42" gives (ErrorCode)42. Text that
                                    // is not numeric or falls outside the short range is logged,
                                    // and the code stays Unknown. The break stops the search after
                                    // the first ns2:code node either way.
                                    code = (ErrorCode)(short.Parse(node.InnerText));
                                }
                                catch
                                {
                                    log.Warn("Could not parse ErrorCode for " + ex.Message);
                                }
                                break;
                            }
                        }
                    }
                }
            }
            return code;
        }

        /// <summary>
        /// Uses the same chain walk and reflection as ExtractErrorCode. Each "ns2:details" node can
        /// add one key/value pair.
        /// </summary>
        private void ExtractErrorDetails(Exception ex)
        {
            // Look for FaultException in exception hierarchy
            while (!(ex is FaultException) && ex.InnerException != null)
            {
                ex = ex.InnerException;
            }

            // use reflection because compiling directly against the command adaptor dlls
            // gives conflicting assembly errors at compile time
            PropertyInfo prop = ex.GetType().GetProperty("Detail");
            if (prop != null)
            {
                object detail = prop.GetValue(ex, null);
                if (detail != null)
                {
                    PropertyInfo prop2 = detail.GetType().GetProperty("Nodes");
                    if (prop2 != null)
                    {
                        XmlNode[] nodes = prop2.GetValue(detail, null) as XmlNode[];
                        foreach (XmlNode node in nodes)
                        {
                            if (node.Name.Equals("ns2:details"))
                            {
                                // Key and value are reset for each details node. If a node has
                                // several ns2:key or ns2:value children, the last one wins.
                                string key = string.Empty;
                                string value = string.Empty;
                                try
                                {
                                    XmlNodeList detailsChilds = node.ChildNodes;
                                    foreach (XmlNode detailsChild in detailsChilds)
                                    {
                                        if (detailsChild.Name.Equals("ns2:key"))
                                        {
                                            key = detailsChild.InnerText;
                                        }
                                        if (detailsChild.Name.Equals("ns2:value"))
                                        {
                                            value = detailsChild.InnerText;
                                        }
                                    }

                                    // A pair is added only when both the key and the value are
                                    // non-empty.
                                    if (key != string.Empty && value != string.Empty)
                                    {
                                        // A key repeated across nodes throws here. The catch logs
                                        // it and the loop moves on to the remaining nodes.
                                        this.details.Add(key, value);
                                    }
                                }
                                catch
                                {
                                    log.Warn("Could not parse error details " + ex.Message);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks Cause itself and every inner exception. A null Cause returns false.
        /// </summary>
        internal bool IsFatalCucsfCommsError()
        {
            Exception exToCheck = Cause;

            // Look for EndpointNotFoundException in exception hierarchy
            while (exToCheck != null)
            {
                if (exToCheck is EndpointNotFoundException)
                {
                    return true;
                }
                exToCheck = exToCheck.InnerException;
            }
            return false;
        }

        /// <summary>
        /// Returns true when Cause is null or is one of the listed types, subclasses included. It
        /// returns false only for other exception types.
        /// </summary>
        internal bool IsExpectedCommsError()
        {
            bool retVal = true;
            if ((Cause != null) &&
                !(Cause is ServicesExceptions.ServicesClientException
                        || Cause is AdaptorExceptions.AdaptorException
                        || Cause is EndpointNotFoundException
                        || Cause is CommunicationException
                        || Cause is TimeoutException
                        || Cause is FaultException)) // Can log 25522 with NoAuthenticationAdaptorException as faultexception
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Queues a throw of Cause on the error's own dispatcher. The exception therefore surfaces
        /// in that dispatcher's unhandled-exception handling, not in the caller.
        /// </summary>
        internal void ThrowCauseOnDispatcher()
        {
            if (Cause != null)
            {
                Dispatcher.BeginInvoke(DispatcherPriority.Normal, 
                                       new System.Threading.ThreadStart(delegate { throw Cause; }));
            }
        }

        #endregion

        #region Private members
        /// <summary>
        /// Used for the parse warnings in ExtractErrorCode and ExtractErrorDetails.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion
    }
}
