/*
 * Maps a low-bandwidth level, bound as a double, to the matching localized bitrate text from
 * application resources. Levels 0 to 4 select texts Level1 to Level5 and level 5 selects the
 * LevelOff text. Any other level, an unset or null value, or a value that is not a boxed double
 * yields null.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    public class LowBitrateTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string retVal = null;
            if (value != DependencyProperty.UnsetValue && value != null)
            {
                double currentLevel = 0;
                try
                {
                    // Unboxing needs an exact double, so a boxed int such as 3 throws here and the
                    // method returns null instead of a text.
                    currentLevel = (double)value;
                }
                catch (System.InvalidCastException)
                {
                    return null;
                }
                // The cast truncates toward zero: 2.7 becomes 2 and picks Level3, and -0.5 becomes
                // 0 and picks Level1.
                switch ((int)currentLevel)
                {
                    case 0:
                    {
                        // The resource keys are numbered one above the level, so level 0 reads the
                        // Level1 text; the as cast gives null if the resource is not a string.
                        retVal = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.VideoOptionsControl.LowBandwidth.BitrateText.Level1") as string;
                        break;
                    }
                    case 1:
                    {
                        retVal = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.VideoOptionsControl.LowBandwidth.BitrateText.Level2") as string;
                        break;
                    }
                    case 2:
                    {
                        retVal = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.VideoOptionsControl.LowBandwidth.BitrateText.Level3") as string;
                        break;
                    }
                    case 3:
                    {
                        retVal = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.VideoOptionsControl.LowBandwidth.BitrateText.Level4") as string;
                        break;
                    }
                    case 4:
                    {
                        retVal = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.VideoOptionsControl.LowBandwidth.BitrateText.Level5") as string;
                        break;
                    }
                    case 5:
                    {
                        retVal = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.VideoOptionsControl.LowBandwidth.BitrateText.LevelOff") as string;
                        break;
                    }
                    // Levels above 5 or below 0 after truncation leave the result null.
                    default:
                    {
                        break;
                    }
                }
            }
            return retVal;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
