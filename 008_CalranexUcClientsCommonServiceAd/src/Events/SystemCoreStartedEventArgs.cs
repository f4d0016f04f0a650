/*
 * Tells handlers that the system core started, giving the port number and the security key file
 * string passed to the constructor, both stored unchanged and read-only.
 */
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class SystemCoreStartedEventArgs : EventArgs
    {
        private int portNumber;
        private string securityKeyFile;

        public SystemCoreStartedEventArgs(int portNumber, string securityKeyFile)
        {
            this.portNumber = portNumber;
            this.securityKeyFile = securityKeyFile;
        }

        public int PortNumber
        {
            get { return portNumber; }
        }

        public string SecurityKeyFile
        {
            get { return securityKeyFile; }
        }
    }
}
