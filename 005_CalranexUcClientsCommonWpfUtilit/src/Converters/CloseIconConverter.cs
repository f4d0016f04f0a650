namespace Calranex.Uc.Clients.Common.WpfUtilities.Converters
{
    // <summary>
    // Converter to set close icon
    // </summary>
    public class CloseIconConverter : System.Windows.Data.IMultiValueConverter
    {
        /// <summary>
        /// Sets a black X or a white X based on wheter the menu is open or not
        /// and on the state of the conversation. Default is the Black X.
        /// </summary>
        /// <param name="values">Values being converted</param>
        /// <param name="targetType">Target type for the conversion</param>
        /// <param name="parameter">Object passed to the converter when being invoked</param>
        /// <param name="culture">Culture used in the conversion</param>
        /// <returns>Either a black X or white X</returns>
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // values[0] must be a boxed bool; any other type, including unset, is caught and
                // gives the black X.
                bool isMenuOpen = (bool)values[0];

                if (isMenuOpen)
                {
                    // An open menu always shows the white X, whatever the conversation state.
                    return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.MELLATRA.Images.Image.WhiteX");
                }
                else
                {
                    // The state is only read when the menu is closed, so values[1] may be unset
                    // while the menu is open.
                    Calranex.Uc.Clients.Common.WpfServicesClient.Data.ConversationState state = (Calranex.Uc.Clients.Common.WpfServicesClient.Data.ConversationState)values[1];

                    // Any state other than Active, such as a closed or pending conversation, uses
                    // the white X; only Active keeps the black X.
                    if (state != Calranex.Uc.Clients.Common.WpfServicesClient.Data.ConversationState.Started)
                    {
                        return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.MELLATRA.Images.Image.WhiteX");
                    }
                }
            }
            catch (System.InvalidCastException)
            {                
            }

            return System.Windows.Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.MELLATRA.Images.Image.BlackX");
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        /// <param name="value">Value being converted</param>
        /// <param name="targetTypes">Target type for the conversion</param>
        /// <param name="parameter">Object passed to the converter when being invoked</param>
        /// <param name="culture">Culture used in the conversion</param>
        /// <returns>Never returns; always throws</returns>
        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
