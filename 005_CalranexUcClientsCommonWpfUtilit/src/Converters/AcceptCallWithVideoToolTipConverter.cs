/*
 * Picks the answer tool tip text by looking up one of two localized string resources, chosen by a
 * boolean binding value. A true value selects the virtualized tool tip. False, null or an unset
 * binding selects the plain audio answer tool tip. The result is whatever TryFindResource returns,
 * cast with as string, so a missing or non-string resource yields null.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    /// <summary>
    /// Converter that returns a string corresponding to which tool tip to display on the ReceiveAudioVideoToggleButton
    /// </summary>
    /// <remarks>
    /// Bound to : ContactLargeViewModel, will be passed in a bool for the ShowAudioVideoWithVideoPanels
    /// </remarks>
    public class AcceptCallWithVideoToolTipConverter : IValueConverter
    {
        #region IValueConverter methods implementation

        public object Convert( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
        {
            bool showVideoWithVideoPanels = false;

            // DependencyProperty.UnsetValue arrives when the binding has no value yet; it is
            // treated the same as null and gets the plain tool tip.
            if( value != null && value != DependencyProperty.UnsetValue )
            {
                showVideoWithVideoPanels = (bool)value;

                if( !showVideoWithVideoPanels )
                    return Application.Current.TryFindResource( "Calranex.Uc.Clients.Common.WpfUtilities.IncomingCallWindow.AudioAnswerToolTip" ) as string;

                else
                    return Application.Current.TryFindResource( "Calranex.Uc.Clients.Common.WpfUtilities.IncomingCallWindow.Virtualized.AudioAnswerToolTip" ) as string;
            }
            else
            {
                return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.IncomingCallWindow.AudioAnswerToolTip") as string;
            }
        }

        /// <summary>
        /// Only one-way binding is supported; converting back throws.
        /// </summary>
        public object ConvertBack( object value, Type targetTypes, object parameter, System.Globalization.CultureInfo culture )
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
