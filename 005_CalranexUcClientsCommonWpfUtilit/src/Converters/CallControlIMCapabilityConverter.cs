/*
 * Decides whether the chat control in a call is enabled. With one bound value it checks a Contact
 * for a non-empty Uri. With two or more it needs a non-zero start-conversation value and a
 * Conversation with at least one remote participant whose contact has a non-empty Uri. A "true"
 * parameter enables it outright, and a wrong-typed first value also enables it through the catch.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    using System.Reflection;

    using log4net;

    class CallControlIMCapabilityConverter : IMultiValueConverter
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (parameter != null && parameter.Equals("true"))
            {
                return true;
            }
            // this call object would be null when it comes from call manager page.
            int startconversationenabled = 0;
            Conversation conv = null;

            // The single-value form runs before the try, so it never reaches the cast handler; a
            // null or non-Contact value returns false.
            if (values.Length == 1)
            {
                if (values[0] != null && values[0] != DependencyProperty.UnsetValue && values[0] is Contact)
                {
                    Contact contact = values[0] as Contact;
                    if (contact != null && contact.Uri != null && contact.Uri.Length > 0)
                    {
                        return true;
                    }
                    return false;
                    }
                return false;
            }
            try
            {
                // An unset first value leaves the count at 0, which disables the control.
                if (values[0] != DependencyProperty.UnsetValue)
                {
                    startconversationenabled = (int)values[0];
                }

                if (startconversationenabled == 0)
                {
                    return false;
                }
                //Condition to check no of participant connected in call
                //Conference call already have a conversation in progress, disbaling Chat button for 

                bool local = false;
                
                if (values[1] != DependencyProperty.UnsetValue && values[1] != null && values[1] is Conversation)
                {
                    conv = (Conversation)values[1];
                    // The loop does not stop at the first match; any one participant with a
                    // non-empty contact Uri sets local.
                    foreach (Participant participant in conv.RemoteParticipants)
                    {
                        if (participant != null && participant.Contact != null && participant.Contact.Uri != null && participant.Contact.Uri.Length > 0)
                        {
                            local = true;
                        }
                    }
                }
                else
                {
                    // A null, unset or non-Conversation second value disables the control.
                    return false;
                    }
                if (!local)
                {
                    return false;
                }
                
                return true;
            }
            catch (InvalidCastException e)
            {
                log.Debug("CallControlAudioCapabilityConverter - Unable to Convert to Boolean", e);
                // Returns true so the control stays enabled when the first value is not an int.
                return true;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
