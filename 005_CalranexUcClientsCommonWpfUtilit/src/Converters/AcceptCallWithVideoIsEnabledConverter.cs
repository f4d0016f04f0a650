using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using log4net;
using System.Windows.Threading;

using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    /// <summary>
    /// Defines the AcceptCallWithVideoIsEnabledConverter class
    /// </summary>
    public class AcceptCallWithVideoIsEnabledConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        /// <summary>
        /// Converter the value for the "Accept call with video" menu item is enabled or not
        /// </summary>
        /// <param name="values">A value</param>
        /// <param name="targetType">(agr 1)The type of the binding target property</param>
        /// <param name="parameter">(agr 2)The converter parameter to use</param>
        /// <param name="culture">(agr 3)The culture to use in the converter</param>
        /// <returns>return whether the "Accept call with video" menu item is enabled</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The indexes are fixed positions in the MultiBinding: 0 video channel started, 1
            // phone mode, 2 desk-phone-mode flag, 3 video function state, 4 the gate flag checked
            // first. A missing or unset value at 4, 0 or 1 gives false.
            if (values[4] != null && values[4] != DependencyProperty.UnsetValue)
            {
                bool isFileToReceive = (bool)values[4];
                if (!isFileToReceive)
                {
                    return false;
                }
                else
                {

                    // With the gate flag true, the video channel with the remote side must also
                    // have started.
                    if (values[0] != null && values[0] != DependencyProperty.UnsetValue)
                    {
                        bool isVideoChannelStartedWithRemote = (bool)values[0];
                        if (!isVideoChannelStartedWithRemote)
                        {
                            return false;
                        }

                        //Get the default value which indicates the phone is in desk phone (common) mode or soft phone (video) mode
                        PhoneMode phoneMode = PhoneMode.PhoneControl;
                        // Unless a phone mode is supplied the result stays false; the PhoneControl
                        // default set above is never used on its own.
                        if (values[1] != null && values[1] != DependencyProperty.UnsetValue)
                        {
                            phoneMode = (PhoneMode)values[1];
                            bool flag = false;
                            // In desk phone mode the answer is the boolean at index 2 taken as is.
                            if (phoneMode == PhoneMode.PhoneControl)
                            {
                                if (values[2] != null && values[2] != DependencyProperty.UnsetValue)
                                {
                                    flag = (bool)values[2];
                                }

                            }

                            else if (phoneMode == PhoneMode.SoftPhone)
                            {
                                // In soft phone mode only the Started state enables the item; any
                                // other state or a missing value gives false.
                                if (values[3] != null && values[3] != DependencyProperty.UnsetValue)
                                {
                                    ServicesClientFunctionState isVideoFunctionEnabled = (ServicesClientFunctionState)values[3];
                                    if (isVideoFunctionEnabled == ServicesClientFunctionState.Started)
                                    {
                                        flag = true;
                                    }
                                }
                            }
                            // Any phone mode other than the two handled here leaves the flag
                            // false.
                            return flag;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Convert the data back
        /// </summary>
        /// <param name="value">A value</param>
        /// <param name="targetTypes">The array of types to convert to</param>
        /// <param name="parameter">The converter parameter to use</param>
        /// <param name="culture">The culture to use in the converter</param>
        /// <returns>return an array of values that have been converted from the target value back to the source values</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // The binding is one way only; converting back is never supported.
            throw new NotImplementedException();
        }

        #endregion
    }

}
