namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
    using Utilities = Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

    /// <summary>
    /// Converts the conversation state of a tab into the visibility of an element
    /// </summary>
    public class ConversationStateToVisibilityConverter : IMultiValueConverter
    {
        /// <summary>
        /// Converts a value
        /// </summary>
        /// <param name="values">The values produced by the binding source</param>
        /// <param name="targetType">The type of the binding target property</param>
        /// <param name="parameter">The converter parameter to use</param>
        /// <param name="culture">The culture to use in the converter </param>
        /// <returns>
        /// A converted value
        /// </returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Two values drive the plain mouse-over rule; four add priority and typing state and
            // allow the "Reverse" parameter.
            Utilities.Assertion.Assert(values != null && (values.Length == 4 || values.Length == 2), "Converter requires 2 or 4 parameters");

            if (values.Length == 2)
            {
                Utilities.Assertion.Assert(
                    values[0] != null && values[0].GetType().Equals(typeof(bool)), 
                    "First parameter should be a boolean indicating whether there are no unread messages");
                bool isAllRead = (bool)values[0];

                Utilities.Assertion.Assert(
                    values[1] != null && values[1].GetType().Equals(typeof(bool)), 
                    "Seconde parameter should be a boolean indicating whether the mouse is over the tab header");
                // An unset mouse-over value counts as not hovering.
                bool isHeaderMouseOver = values[1] != DependencyProperty.UnsetValue && (bool)values[1];

                // With two values, the element shows only while hovering over a tab whose messages
                // are all read.
                return isHeaderMouseOver && (isAllRead != false) ? Visibility.Visible : Visibility.Hidden;
            }

            bool isInverted = false;
            // Only "Reverse" or no parameter is accepted; "Reverse" swaps Visible and Hidden in
            // the result.
            if (parameter != null && parameter.Equals("Reverse"))
            {
                isInverted = true;
            }
            else if (parameter != null)
            {
                Utilities.Assertion.Assert(false, "Invalid parameter supplied ot ConversationStateToVisibilityConverter");
            }

            Utilities.Assertion.Assert(
                values[0] != null && values[0].GetType().Equals(typeof(bool)),
                "First parameter should be a boolean indicating whether there are unread priority messages");
            bool isContainPriority = (bool)values[0];

            bool isTyping;
            // An unset typing value counts as not typing, so an unbound typing state never hides
            // the element.
            if (values[1] == DependencyProperty.UnsetValue)
            {
                isTyping = false;
            }
            else
            {
                Utilities.Assertion.Assert(
                    values[1] != null && values[1].GetType().Equals(typeof(bool)),
                    "Second parameter should be a boolean indicating isTyping state");
                isTyping = (bool)values[1];
            }

            Utilities.Assertion.Assert(
                values[2] != null && values[2].GetType().Equals(typeof(bool)),
                "Third parameter should be a boolean indicating whether there are no unread messages");
            bool isAllMessageRead = (bool)values[2];

            Utilities.Assertion.Assert(
                values[3] != null && values[3].GetType().Equals(typeof(bool)),
                "Fourth parameter should be a boolean indicating whether the mouse is over the tab header");
            bool isTabHeaderMouseOver = values[3] != DependencyProperty.UnsetValue && (bool)values[3];

            // The element shows only when nothing is unread, no priority message waits, nobody is
            // typing and the mouse is over the header.
            if (!isContainPriority
                && isAllMessageRead && (!isTyping))
            {
                if (isTabHeaderMouseOver)
                {
                    return isInverted ? Visibility.Hidden : Visibility.Visible; 
                }
            }

            return isInverted ? Visibility.Visible : Visibility.Hidden; 
        }

        /// <summary>
        /// Not currently used.
        /// </summary>
        /// <param name="value">The value to return as binding.</param>
        /// <param name="targetTypes">The type of the source property</param>
        /// <param name="parameter">The converter parameter to use</param>
        /// <param name="culture">The culture to use in the converter </param>
        /// <exception cref="T:System.NotSupportedException">ConvertBack is not supported.</exception>
        /// <returns>
        /// A converted value
        /// </returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
