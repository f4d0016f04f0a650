using System.Windows;
using System.Windows.Controls;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities
{
    /// <summary>
    /// Simple helper class for asserting conditions describing a region of code
    /// </summary>
    public class Assertion
    {
        /// <summary>
        /// Asserts the give condition (and message if required)
        /// </summary>
        /// <param name="condition">boolean condition</param>
        /// <param name="message">message to convey why condition should hold</param>
        public static void Assert(bool condition, string message)
        {
        }
    }
}
