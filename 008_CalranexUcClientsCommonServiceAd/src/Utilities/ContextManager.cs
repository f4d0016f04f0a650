using log4net;
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities
{
    /// <summary>
    /// Selecting the instance for storing the ClientID.
    /// </summary>
    /// <seealso name="ConfigurationHelper" />
    internal sealed class ContextManager
    {
        #region Internal Properties
        /// <summary>
        /// The instance.
        /// </summary>
        private static ContextManager instance;

        /// <summary>
        /// The client id.
        /// </summary>
        private string clientId = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="ContextManager" /> class.
        /// </summary>
        private ContextManager()
        {
            // A null id is what IsRegistered treats as not registered, so the singleton starts out
            // unregistered.
            this.clientId = null;
        }

        /// <summary>
        /// This lock guards only creation of the singleton. Reads and writes of ClientId are not
        /// synchronized.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Gets the client context so that so that we can attach it to outgoing service requests.
        /// </summary>
        internal static ContextManager Instance
        {
            get
            {
                // The double-checked test avoids taking the lock after creation, while the inner
                // check stops a second thread that was waiting on the lock from replacing the
                // instance.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
			                instance = new ContextManager();
		                }
	                }
                }
                return instance;
            }
        }

        /// <summary>
		/// Gets or sets the client id.
		/// </summary>
		/// <value>The client id.</value>
		internal string ClientId
        {
            get
            {
		        return this.clientId;
            }
            set
            {
                this.clientId = value;
            }
        }

        internal bool IsRegistered
        {
            get
            {
                // Only null counts as unregistered, so an empty string is reported as registered.
                return ( this.clientId == null ) ? false : true;
            }
        }
        #endregion Internal Properties
    }
}
