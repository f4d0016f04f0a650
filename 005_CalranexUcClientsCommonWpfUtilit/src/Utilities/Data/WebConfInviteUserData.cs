/*
 * Defines the caller data carried with a web conference invite request. The base class holds
 * nothing, and its Clone returns null, so a cloned request loses base-type data. The conversation
 * subclass holds a conversation and a parent window. It clones by building a new instance that
 * refers to the same two objects.
 */
using System.Windows;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data
{
    public class WebConfInviteUserData : DependencyObject
    {
        public WebConfInviteUserData()
            :base()
        {
        }

        /// <summary>
        /// Returns null rather than a copy; only subclasses that override this keep their data
        /// through WebConfInviteRequest.Clone.
        /// </summary>
        public virtual WebConfInviteUserData Clone()
        {
            return null;
        }
    }

    public class ConversationWebConfInviteUserData : WebConfInviteUserData
    {
        private Calranex.Uc.Clients.Common.WpfServicesClient.Data.Conversation convAssociatedWithWebConfInvite;
        private Window parentWindow = null;

        public Calranex.Uc.Clients.Common.WpfServicesClient.Data.Conversation ConvAssociatedWithWebConfInvite
        {
            get
            {
                return convAssociatedWithWebConfInvite;
            }
            set
            {
                convAssociatedWithWebConfInvite = value;
            }
        }

        public Window ParentWindow
        {
            get
            {
                return parentWindow;
            }
            set
            {
                parentWindow = value;
            }
        }

        public ConversationWebConfInviteUserData(Calranex.Uc.Clients.Common.WpfServicesClient.Data.Conversation theConversation, Window window)
            :base()
        {
            convAssociatedWithWebConfInvite = theConversation;
            parentWindow = window;
        }

        public override WebConfInviteUserData Clone()
        {
            return new ConversationWebConfInviteUserData(convAssociatedWithWebConfInvite, parentWindow);
        }
    }
}
