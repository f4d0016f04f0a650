/*
 * Chooses the call menu text for adding or removing video from four bound values: the call's media
 * list, two values read only as binding triggers, and a closed-captions flag. The remove text is
 * shown when closed captions are on or the media list contains Video; every other case, including
 * unset values, gets the add text.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Data;
using System.Globalization;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    public class AddRemoveCallVideoMenuTextConverter : IMultiValueConverter
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            ReadOnlyObservableCollection<MediaType> videoMedias = null;
            bool closedCaptionsEnabled = false;
            try
            {
                if (values[0] != System.Windows.DependencyProperty.UnsetValue)
                {
                    videoMedias = (ReadOnlyObservableCollection<MediaType>)values[0];
                }

                //Just to get the binding
                if (values[1] != System.Windows.DependencyProperty.UnsetValue)
                {
                    // The cast still runs, so a non-int value here throws InvalidCastException and
                    // ends in the add-text fallback below.
                    int uiconvID = (int)values[1];
                }

                //Just to get the binding
                if (values[2] != System.Windows.DependencyProperty.UnsetValue)
                {
                    bool videoEXPressway = (bool)values[2];
                }

                if (values[3] != System.Windows.DependencyProperty.UnsetValue)
                {
                    closedCaptionsEnabled = (bool)values[3];
                }
            }
            catch (InvalidCastException e)
            {
                // A wrong-typed value in any slot falls back to the add text, the same text an
                // inactive call gets.
                log.Error("Invalid cast exception encountered.", e);
                return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.Conversation.MenuHeader.AddVideoToCall") as string;
            }

            // Closed captions win: with the flag true, the remove text is returned even when the
            // media list is null or lacks Video.
            if (closedCaptionsEnabled || (videoMedias != null && videoMedias.Contains(MediaType.Video)))
            {
                return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.Conversation.MenuHeader.RemoveVideoFromCall") as string;
            }

            return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.Conversation.MenuHeader.AddVideoToCall") as string;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
