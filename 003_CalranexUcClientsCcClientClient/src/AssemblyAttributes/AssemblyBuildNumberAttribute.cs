using System;

namespace Calranex.Uc.Clients.CcClient.Client.AssemblyAttributes
{
    /// <summary>
    /// Define an AssemblyVersionNumber attribute for soft clients
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class AssemblyBuildNumberAttribute : System.Attribute
    {
        /// <summary>
        /// This holds whatever string the attribute was given; it is not parsed or checked.
        /// </summary>
        private string buildNumber;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="buildNumber">buildNumber</param>
        public AssemblyBuildNumberAttribute(string buildNumber)
        {
            this.buildNumber = buildNumber;
        }

        /// <summary>
        /// buildNumber string
        /// </summary>
        public string BuildNumber
        {
            get
            {
                return buildNumber;
            }
        }
    }
}
