using System;
using Calranex.Uc.Clients.CcClient.Client.Services;

namespace Calranex.Uc.Clients.CcClient.Client.Util
{
    public class SystemTestEventManager
    {
        /// <summary>
        /// A call back event so that whenever a SystemTestEvent occurs the listeners
        /// can be notified. All the receivers should register to this event to listen
        /// to those events.
        /// </summary>
        private static event Action<SystemTestEvent> systemTestEventNotifier;

        public static void NotifyListeners(SystemTestEvent systemTestEvent)
        {
            // Skips the call when no listener is registered, which would otherwise throw on a null
            // delegate.
            if (systemTestEventNotifier != null)
            {
                systemTestEventNotifier(systemTestEvent);
            }
        }

        public static void RegisterListener(Action<SystemTestEvent> listener)
        {
            systemTestEventNotifier += listener;
        }

        public static void ClearListeners()
        {
            if (systemTestEventNotifier != null)
            {
                // The invocation list is a snapshot, so removing handlers while looping over it is
                // allowed.
                foreach (Action<SystemTestEvent> item in systemTestEventNotifier.GetInvocationList())
                {
                    systemTestEventNotifier -= item;
                }
            }
        }

    }
}
