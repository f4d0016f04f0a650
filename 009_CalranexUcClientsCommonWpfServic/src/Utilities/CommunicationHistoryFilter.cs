/*
 * Exposes the current communication history filter type as a WPF dependency property, so that UI
 * bindings can observe it. CommunicationHistoryViewObservableCollection sets Type on its
 * CurrentFilter whenever the filter changes. The value defaults to All, and Type reads and writes
 * the value registered under the name CurrentFilter.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using System.Windows.Controls.Primitives;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using System.Windows.Media.Animation;

using log4net;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
    public class CommunicationHistoryFilter<T> : DependencyObject where T : CommunicationEvent
    {
        public static readonly DependencyProperty CurrentFilterProperty =
                DependencyProperty.Register("CurrentFilter", typeof(CommunicationHistoryViewObservableCollection<T>.FilterType),
                typeof(CommunicationHistoryFilter<T>),
                new UIPropertyMetadata(CommunicationHistoryViewObservableCollection<T>.FilterType.All));

        public CommunicationHistoryViewObservableCollection<T>.FilterType Type
        {
            get
            {
                // The cast holds because the property is registered with the FilterType type and a
                // FilterType default.
                return (CommunicationHistoryViewObservableCollection<T>.FilterType)GetValue(CurrentFilterProperty);
            }
            set
            {
                SetValue(CurrentFilterProperty, value);
            }
        }
    }
}
