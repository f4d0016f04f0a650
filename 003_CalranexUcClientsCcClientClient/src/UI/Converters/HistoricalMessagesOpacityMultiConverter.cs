/*
 * Styles a chat message by whether it is historical. values[0] is expected to be the message and
 * values[1] the conversation view model. The parameter "DropShadow" asks for an effect; any other
 * parameter asks for an opacity.
 */
using System;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.CcClient.Client.UI.Controls;
using System.Windows.Data;
using System.Windows.Media.Effects;

namespace Calranex.Uc.Clients.CcClient.Client.UI.Converters
{
    /// <summary>
    /// Multi-Converter to determine the opacity of the historical messages.
    /// </summary>
    public class HistoricalMessagesOpacityMultiConverter : IMultiValueConverter
    {
        #region IValueMultiConverter Members

        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            GroupedInstantMessage groupedInstantMessage = values[0] as GroupedInstantMessage;
            ConversationControlViewModel viewModel = values[1] as ConversationControlViewModel;

            bool messageIsHistorical = MessageIsHistorical(groupedInstantMessage, viewModel);

            DropShadowEffect dropshadowEffect = null;
            // For the effect, a non-historical message gets a shadow and a historical one gets
            // null, so no shadow is drawn.
            if (parameter.Equals("DropShadow"))
            {
                if (!messageIsHistorical)
                {
                    // A new effect is built per call: 20% opacity, blur radius 3, depth 1.
                    // Direction 270 places the shadow straight below the element.
                    dropshadowEffect = new DropShadowEffect();
                    dropshadowEffect.Opacity = .20;
                    dropshadowEffect.BlurRadius = 3;
                    dropshadowEffect.Direction = 270;
                    dropshadowEffect.ShadowDepth = 1;
                }

                return dropshadowEffect;
            }

            //Set the message as inactive message if it is historical message
            if (messageIsHistorical)
            {
                // reduce the opacity to 60% if the message is historical
                return .6;
            }

            return 1;
        }

        public virtual object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        private static bool MessageIsHistorical(GroupedInstantMessage groupedInstantMessage, ConversationControlViewModel viewModel)
        {
            // A message counts as historical only if it is a GroupedInstantMessage with
            // IsHistorical set and values[1] is a ConversationControlViewModel; any other type
            // counts as not historical.
            return (groupedInstantMessage != null && groupedInstantMessage.IsHistorical && viewModel != null);
        }

        #endregion
    }
}
