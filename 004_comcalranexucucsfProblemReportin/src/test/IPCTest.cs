/*
 * NUnit tests for the pipe messaging. One PipeServer serves the whole fixture through a delegate
 * that forwards each message to the mutable handler field. Each test therefore picks its assertion
 * by assigning handler before sending through one of three PipeClient instances. The assertions
 * run on the server's read thread, not in the test method.
 */
using System;
using com.calranex.uc.ucsf.ProblemReportingTool.controller;
using com.calranex.uc.ucsf.ProblemReportingTool.IPC;
using NUnit.Framework;

namespace com.calranex.uc.ucsf.ProblemReportingTool.test
{
    [TestFixture]
    public class IPCTest
    {
        private String testMsg1;
        private String testMsg2;
        private String[] arrayArgs;

        private PipeClient Client1;
        private PipeClient Client2;
        private PipeClient Client3;
        private PipeServer Server;

        private PipeServer.MessageReceivedHandler handler;

        [TestFixtureSetUp]
        public void Setup()
        {
            // Both strings contain ';' but are compared whole. Both are far below the 4096-byte
            // read buffer, so each should arrive as one chunk.
            testMsg1 = ";adoaro;ga;rogaso;ga;skdfkghsIRGHILWRGHAKSDGNVAKLFJHGIARGASDAJHSDGFAKDGH;AS";
            testMsg2 = "dfasdiawgl;arfghiarhgaeoguaisdgho;aIUIrighIURAHGIARHGWHRGUIWHRHIGHERIGHWEIA";
            arrayArgs = new String[] {"one", "two", "three", "four", "five"};

            Server = new PipeServer(delegate(String msg) { if (handler != null) handler(msg); });

            Client1 = new PipeClient();
            Client2 = new PipeClient();
            Client3 = new PipeClient();
        }

        [Test]
        public void sendNullInputTest()
        {
            // Passes as long as SendMessage(null) does not throw.
            Client1.SendMessage(null);
        }

        [Test]
        public void sendNullInputToSingleInstanceManager_PipeServer_MessageReceived()
        {
            // With Controller.Context unset this only logs a warning. With it set, splitting the
            // null message throws.
            SingleInstanceManager.pipeServer_MessageReceived(null);
        }

        [Test, Platform("Win")]
        public void sendBasicMessageTest()
        {
            handler = serverReceiveMsg1;
            Client1.SendMessage(testMsg1);
        }

        [Test, Platform("Win")]
        public void sendEmptyMessageTest()
        {
            handler = serverReceiveEmptyString;
            Client1.SendMessage("");
        }

        [Test, Platform("Win")]
        public void sendMultipleMessageTest()
        {
            handler = serverReceiveMsg1;
            Client1.SendMessage(testMsg1);
            Client2.SendMessage(testMsg1);
            Client3.SendMessage(testMsg1);

            handler = serverReceiveMsg2;
            Client1.SendMessage(testMsg2);
            Client2.SendMessage(testMsg2);
            Client3.SendMessage(testMsg2);
        }

        [Test, Platform("Win")]
        public void sendArrayArgumentsTest()
        {
            handler = serverReceiveArrayArguments;
            // The arguments are joined to "one;two;three;four;five". The handler splits them back,
            // and NUnit compares the two arrays element by element.
            Client1.SendMessage(PipeServer.makeIPCString(arrayArgs));
        }

        private void serverReceiveArrayArguments(String msg)
        {
            Assert.AreEqual(arrayArgs, PipeServer.makeIPCArray(msg));
        }

        private void serverReceiveEmptyString(String msg)
        {
            Assert.AreEqual("", msg);
        }

        private void serverReceiveMsg1(String msg)
        {
            Assert.AreEqual(testMsg1, msg);
        }

        private void serverReceiveMsg2(String msg) 
        {
            Assert.AreEqual(testMsg2, msg);
        }
    }
}
