/*
 * Holds a conversation id and window handle behind the IConversation interface. Hwnd is the only
 * member that returns data, and every other member throws NotSupportedException, so callers must
 * expect that exception for any action on a conversation.
 */
namespace Calranex.Uc.CUCExtensionProvider.LocalServer.Data
{
    using System;
    using ICUCExtensionProviderLib;

    public class ConversationImpl : ICUCExtensionProviderLib.IConversation
    { 
        private String conversationId;
        private int hwnd;

        public ConversationImpl(String conversationId, int hwnd){
            this.conversationId = conversationId;
            this.hwnd = hwnd;
        }        

        public void AddContact(int conversationHwnd, object pDispContact)
        {
            throw new NotSupportedException();
        }

        public void AddContactByAddress(int conversationHwnd, string contactAddress)
        {
            throw new NotSupportedException();
        }

        public void End(int conversationHwnd)
        {
            throw new NotSupportedException();
        }

        public object GetConversationByHwnd(int conversationHwnd)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns the handle passed to the constructor.
        /// </summary>
        public int Hwnd
        {
            get { return hwnd; }
        }

        public object contacts
        {
            get { throw new NotSupportedException(); }
        }
    }
}
