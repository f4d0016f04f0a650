/*
 * Wraps a single value of any type TError for event handlers, exposing it read-only through the
 * Error property.
 */
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class GenericEventArgs<TError> : EventArgs
    {
        private TError error;

        public GenericEventArgs(TError tError)
        {
            error = tError;
        }

        public TError Error
        {
            get { return error; }
        }

    }
}
