/*
 * Carries a user-data object and a source-hint string as the parameter of application-wide
 * commands. Both are stored as WPF dependency properties with a null default, so they can be set,
 * read or bound like any other dependency property.
 */
using System.Windows;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Commands
{
    public class GlobalAppCommandParameter : DependencyObject
    {
        public static readonly DependencyProperty CommandUserDataProperty =
           DependencyProperty.Register("CommandUserData",
                                        typeof(object),
                                        typeof(GlobalAppCommandParameter),
                                        new UIPropertyMetadata(null));

        public static readonly DependencyProperty CommandSourceHintProperty =
                DependencyProperty.Register("CommandSourceHint",
                                        typeof(string),
                                        typeof(GlobalAppCommandParameter),
                                        new UIPropertyMetadata(null));

        /// <summary>
        /// Nothing here checks the arguments, so a null user data or hint simply keeps the
        /// registered null value.
        /// </summary>
        public GlobalAppCommandParameter(Conversation theConversation, object userData, string theCommandSourceHint)
        {
            CommandUserData = userData;
            CommandSourceHint = theCommandSourceHint;
        }

        public object CommandUserData
        {
            get { return GetValue(CommandUserDataProperty); }
            set { SetValue(CommandUserDataProperty, value); }
        }

        public string CommandSourceHint
        {
            // A null stored value casts to a null string without throwing.
            get { return (string)GetValue(CommandSourceHintProperty); }
            set { SetValue(CommandSourceHintProperty, value); }
        }
    }
}
