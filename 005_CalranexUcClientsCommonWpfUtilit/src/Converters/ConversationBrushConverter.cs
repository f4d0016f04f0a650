using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    /// <summary>
    /// This Converter is not intended for general use.
    /// It only deals with two values (index 0 = Is Not Active 
    /// index 1 = Conversation State).
    /// Converts active state of a conversation to brushes 
    /// for the Conversation Window for active conversations
    /// </summary>
    public class ConversationBrushConverter : IMultiValueConverter
    {
        /// <summary>
        /// Converts a two argument tuple of Is Not Active and ConversationState.
        /// to a brush.
        /// </summary>
        /// <param name="values">
        /// index 0 = the is Not Active property defined within operation time nad the conversation time
        /// index 1 = the conversation state.
        /// </param>
        /// <param name="targetType">not used.</param>
        /// <param name="parameter">Specified converter parameter.</param>
        /// <param name="culture">not used.</param>
        /// <returns>returns a brush specific to the conversation state</returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // For every parameter, values[0] is the is-not-active flag and is checked first. An
            // inactive conversation always gets the inactive resource regardless of state. Every
            // state other than Started shares the inactive resource.
            try
            {
                if (parameter != null)
                {
                    ////brush converter for conversationcontrol
                    #region Conversation Control brush converter
                    if (parameter.Equals("ConversationControlStyle"))
                    {
                        bool isNotActive = (bool)(values[0]);
                        ////inactive conversation
                        if (isNotActive)
                        {
                            return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.MELLATRA.Styles.Borders.InactiveConversation");
                        }

                        // The state in values[1] is only read, and only needs to be valid, for an
                        // active conversation.
                        ConversationState conversationState = (ConversationState)values[1];

                        switch (conversationState)
                        {
                            case ConversationState.Started:

                                //// Active Conversation and for Individuals active
                                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.MELLATRA.Styles.Borders.ActiveConversation");
                            default:

                                //// Conference Conversation or for Individuals on Hold
                                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.MELLATRA.Styles.Borders.InactiveConversation");
                        }
                    }
                    #endregion
                            #region TextBlock Foreground for Conversation Control
                    if (parameter.Equals("ConversationTextForeground"))
                    {
                        bool isNotActive = (bool)(values[0]);
                        ////inactive conversation , return the ForegroundBrush used by inactive conversations
                        if (isNotActive)
                        {
                            return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Brushes.ConversationWindow.InactiveConversation.Foreground");
                        }

                        ConversationState conversationState = (ConversationState)values[1];

                        switch (conversationState)
                        {
                            case ConversationState.Started:

                                ////Foreground Brush used by active conversation
                                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Brushes.ConversationWindow.ActiveConversation.Foreground");
                            ////Conference Conversation or Individuals on Hold : Foreground brush used by inactive conversations
                            default:

                                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Brushes.ConversationWindow.InactiveConversation.Foreground");
                        }
                    }
                    #endregion
                    #region BrushConverter when Conversation Window is Active/InActive
                    //// Converts the Brushes of the conversation
                    //// window when its active
                    if (parameter.Equals("ConferenceBorder"))
                    {
                        bool isNotActive = (bool)(values[0]);
                        ////inactive conversation
                        if (isNotActive)
                        {
                            return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.MELLATRA.Styles.Brushes.InactiveBackgroundBrush");
                        }

                        ConversationState conversationState = (ConversationState)values[1];

                        switch (conversationState)
                        {
                            case ConversationState.Started:

                                //// Active Conversation and for Individuals active
                               return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Brushes.ActiveBackgroundBrush");
                            
                            default:

                                //// Conference Conversation or for Individuals on Hold
                                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.MELLATRA.Styles.Brushes.InactiveBackgroundBrush");
                        }
                    }

                    // The parameter is matched exactly as spelled here, so the XAML must use the
                    // same spelling.
                    if (parameter.Equals("CallContolBorder"))
                    {
                        bool isNotActive = (bool)(values[0]);
                        ////inactive conversation
                        if (isNotActive)
                        {
                            return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.MELLATRA.Styles.Brushes.InactiveConferenceCallControlBrush");
                        }

                        ConversationState conversationState = (ConversationState)values[1];

                        switch (conversationState)
                        {
                            case ConversationState.Started:

                                //// Active Conversation and for Individuals active
                                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.MELLATRA.Styles.Brushes.ActiveConferenceCallControlBrush");
                            default:

                                //// Conference Conversation or for Individuals on Hold
                                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.MELLATRA.Styles.Brushes.InactiveConferenceRosterBrush");
                        }
                    }
                    #endregion

                    #region RosterBorder
                    //// Converts the Brushes of the conversation
                    //// window when its active
                    if (parameter.Equals("ExpanderBorder"))
                    {
                        bool isNotActive = (bool)(values[0]);
                        ////inactive conversation
                        if (isNotActive)
                        {
                            return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.MELLATRA.Styles.Brushes.InactiveRosterBorderBrush");
                        }

                        ConversationState conversationState = (ConversationState)values[1];

                        switch (conversationState)
                        {
                            case ConversationState.Started:

                                //// Active Conversation and for Individuals active
                                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.MELLATRA.Styles.Brushes.ActiveRosterBorderBrush");
                            default:

                                //// Conference Conversation or for Individuals on Hold
                                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.MELLATRA.Styles.Brushes.InactiveConferenceRosterBrush");
                        }
                    }
                    #endregion
                    #region Expander
                    if (parameter.Equals("Expander"))
                    {
                        bool isNotActive = (bool)(values[0]);
                        ////inactive conversation
                        if (isNotActive)
                        {
                            return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.MELLATRA.Styles.Brushes.InactiveConferenceRosterBrush");
                        }

                        ConversationState conversationState = (ConversationState)values[1];

                        switch (conversationState)
                        {
                            case ConversationState.Started:

                                //// Active Conversation and for Individuals active
                                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.MELLATRA.Styles.Brushes.ActiveConferenceRosterBrush");
                            default:

                                //// Conference Conversation or for Individuals on Hold
                                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.MELLATRA.Styles.Brushes.InactiveConferenceRosterBrush");
                        }
                    }
                    #endregion
                }
            }
            catch (InvalidCastException)
            {
                return Brushes.Black;
            }

            return Brushes.Black;
        }

        /// <summary>
        /// Converts back the value. corresponding to the binding
        /// the convert function sets with a need to convert back to the source
        /// Not needed for conversation Text conversion.
        /// </summary>
        /// <param name="value">value tobe converted back</param>
        /// <param name="targetTypes">target type</param>
        /// <param name="parameter">optional parameter</param>
        /// <param name="culture">CultureInfo for formating</param>
        /// <returns>back converted value</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
