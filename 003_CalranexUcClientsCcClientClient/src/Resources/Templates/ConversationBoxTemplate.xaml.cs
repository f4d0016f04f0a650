/*
 * Code-behind for a XAML resource dictionary that adds no behaviour of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace Calranex.Uc.Clients.CcClient.Client.Resources.Templates
{
    /// <summary>
    /// Interaction logic for ConversationBoxTemplate.xaml
    /// </summary>
    public partial class ConversationBoxTemplate : ResourceDictionary
    {
        /// <summary>
        /// The constructor is empty, so no initialization runs here.
        /// </summary>
        public ConversationBoxTemplate()
        {
        }
    }
}
