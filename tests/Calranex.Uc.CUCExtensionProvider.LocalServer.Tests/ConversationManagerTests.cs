/*
 * Checks ConversationManager.Instance, a shared singleton that hands out a nonzero integer handle
 * per conversation id, finds the id again by handle, returns the handle on removal (0 once already
 * removed) and gives a later id a larger handle.
 */
using System;
using NUnit.Framework;

namespace Calranex.Uc.CUCExtensionProvider.LocalServer.Tests
{
    [TestFixture]
    public class ConversationManagerTests
    {
        [Test]
        public void ConversationIdAndHandleMapBothWaysUntilRemoved()
        {
            // Each test uses fresh GUID ids and removes them again, because the singleton's state
            // outlives a single test.
            ConversationManager manager = ConversationManager.Instance;
            string id = Guid.NewGuid().ToString();

            int hwnd = manager.AddConversation(id);

            Assert.AreNotEqual(0, hwnd);
            Assert.AreEqual(id, manager.getConversationId(hwnd));
            Assert.AreEqual(hwnd, manager.RemoveConversation(id));
            Assert.IsNull(manager.getConversationId(hwnd));
        }

        [Test]
        public void KnownIdKeepsItsHandleAndHandlesAreNotReused()
        {
            ConversationManager manager = ConversationManager.Instance;
            string first = Guid.NewGuid().ToString();
            string second = Guid.NewGuid().ToString();

            int hwnd = manager.AddConversation(first);
            Assert.AreEqual(hwnd, manager.AddConversation(first));

            manager.RemoveConversation(first);
            // 0 means "not found" to the conversation-removed path.
            Assert.AreEqual(0, manager.RemoveConversation(first));
            // A new id must get a handle larger than the removed one, so handles are not recycled.
            Assert.Greater(manager.AddConversation(second), hwnd);
            manager.RemoveConversation(second);
        }
    }
}
