namespace Calranex.Uc.CoreStandIn
{
    using System;
    using System.Reflection;
    using System.ServiceModel;
    using System.Threading;

    internal static class Reply
    {
        /// <summary>
        /// The reply message of an operation that returns nothing: the message with its empty
        /// body set (for example setPresenceResponse1 holding a setPresenceResponse).
        /// </summary>
        internal static T Empty<T>() where T : new()
        {
            T reply = new T();
            foreach (FieldInfo field in typeof(T).GetFields())
            {
                field.SetValue(reply, Activator.CreateInstance(field.FieldType));
            }
            return reply;
        }

        /// <summary>
        /// The fault for an operation of the contract that this stand-in does not serve.
        /// </summary>
        internal static FaultException NotServed(string operation)
        {
            return new FaultException(operation + " is not served by the core stand-in.");
        }

        /// <summary>
        /// Sends a callback shortly after the reply of the operation under way, for a client that
        /// takes the callback only once that call has returned (Mono raises no OperationCompleted
        /// to send it on).
        /// </summary>
        internal static void After(Action send)
        {
            ThreadPool.QueueUserWorkItem(state =>
            {
                Thread.Sleep(250);
                send();
            });
        }
    }
}
