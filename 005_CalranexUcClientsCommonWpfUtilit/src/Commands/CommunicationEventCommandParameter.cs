/*
 * Bundles communication events, arbitrary user data and a source hint string into a WPF dependency
 * object, with every value held in a registered dependency property. The two constructors turn
 * either a single event or an array into the same array-shaped property. A null event, a null
 * array or an empty array all leave the events property null.
 */
using System;
using System.Windows;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Commands
{
	public class CommunicationEventCommandParameter : DependencyObject
	{
        public CommunicationEventCommandParameter(CommunicationEvent theEvent, Object userData, String theCommandSourceHint)
        {
            // A null event leaves the property at its registered default of null rather than
            // storing a one-element array that holds null.
            if (theEvent != null)
            {
                this.CurrentCommunicationEvents = new CommunicationEvent[1];
                if (this.CurrentCommunicationEvents != null)
                {
                    this.CurrentCommunicationEvents[0] = theEvent;
                }
            }

            this.CommandUserData = userData;
            this.CommandSourceHint = theCommandSourceHint;
        }

        public CommunicationEventCommandParameter(CommunicationEvent[] events, Object userData, String theCommandSourceHint)
        {
            // The caller's array is stored by reference, so later changes to its elements show
            // through the property.
            if (events != null && events.Length > 0)
            {
                this.CurrentCommunicationEvents = events;
            }
            else
            {
                // Storing null for an empty array keeps "no events" looking the same as it does
                // from the single-event constructor.
                this.CurrentCommunicationEvents = null;
            }

            this.CommandUserData = userData;
            this.CommandSourceHint = theCommandSourceHint;
        }

        /// <summary>
        /// Callers must handle null, which this returns whenever no events were given.
        /// </summary>
        public CommunicationEvent[] CurrentCommunicationEvents
		{
			get { return (CommunicationEvent[])GetValue(CurrentCommunicationEventsProperty); }
            set { SetValue(CurrentCommunicationEventsProperty, value); }
		}

		public Object CommandUserData
		{
			get { return GetValue(CommandUserDataProperty); }
			set { SetValue(CommandUserDataProperty, value); }
		}

		public string CommandSourceHint
		{
			get { return (string)GetValue(CommandSourceHintProperty); }
			set { SetValue(CommandSourceHintProperty, value); }
		}

		/// <summary>
		/// The null default is what an unset events property reads as.
		/// </summary>
		public static readonly DependencyProperty CurrentCommunicationEventsProperty =
			DependencyProperty.Register("CurrentCommunicationEvents", typeof(CommunicationEvent[]), typeof(CommunicationEventCommandParameter), new UIPropertyMetadata(null));

		public static readonly DependencyProperty CommandUserDataProperty =
			DependencyProperty.Register("CommandUserData", typeof(Object), typeof(CommunicationEventCommandParameter), new UIPropertyMetadata(null));

		public static readonly DependencyProperty CommandSourceHintProperty =
			DependencyProperty.Register("CommandSourceHint", typeof(String), typeof(CommunicationEventCommandParameter), new UIPropertyMetadata(null));

    }
}
