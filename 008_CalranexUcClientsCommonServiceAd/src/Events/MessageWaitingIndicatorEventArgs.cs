/*
 * Reports whether a message is waiting, as one boolean fixed at construction and read back through
 * MessageWaiting.
 */
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class MessageWaitingIndicatorEventArgs : EventArgs
    {
        private bool messageWaiting; 

		public MessageWaitingIndicatorEventArgs(bool messageWaiting)

        {

            this.messageWaiting = messageWaiting;

        }

		

		public bool MessageWaiting

		{

		    get { return messageWaiting; }

		}
    }
}
