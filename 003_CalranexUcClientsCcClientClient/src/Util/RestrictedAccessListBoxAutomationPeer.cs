using System.Collections.Generic;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace Calranex.Uc.Clients.CcClient.Client.Util
{
    /// <summary>
    /// Automation peer of a list box that exposes the list itself but not its items: automation
    /// clients get no peers for the items and so do not walk their content.
    /// </summary>
    public class RestrictedAccessListBoxAutomationPeer : ListBoxAutomationPeer
    {
        public RestrictedAccessListBoxAutomationPeer(ListBox owner)
            : base(owner)
        {
        }

        protected override List<AutomationPeer> GetChildrenCore()
        {
            return new List<AutomationPeer>();
        }
    }
}
