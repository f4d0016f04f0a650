/*
 * Sends one text message over a named pipe to a server that is already listening. SendMessage
 * opens the pipe named by PipeServer.PipeName for writing, writes the message as ASCII bytes,
 * flushes and closes. No reply is read, and a null message or a failed connection is only logged,
 * not thrown.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using log4net;

using Microsoft.Win32.SafeHandles;

namespace com.calranex.uc.ucsf.ProblemReportingTool.IPC
{
    /// <summary>
    /// Writes one message to the PipeServer of the first instance and disconnects.
    /// </summary>
    class PipeClient
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof (PipeClient));

        private const UInt32 GENERIC_WRITE = 0x40000000;
        private const UInt32 OPEN_EXISTING = 3;

        private const int BUFFER_SIZE = 4096;

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern SafeFileHandle CreateFile(String pipeName, uint dwDesiredAccess,
                                                uint dwShareMode, IntPtr lpSecurityAttributes,
                                                uint dwCreationDisposition, uint dwFlagsAndAttributes,
                                                IntPtr hTemplate);

        public void SendMessage(String message)
        {
            if (message == null)
            {
                logger.Warn("null is not a valid message, nothing sent");
                return;
            }

            // OPEN_EXISTING only connects to a pipe the server has already created; if there is
            // none, the handle comes back invalid.
            SafeFileHandle pipeHandle = CreateFile(PipeServer.PipeName, GENERIC_WRITE, 0, IntPtr.Zero,
                                                   OPEN_EXISTING, 0, IntPtr.Zero);
            if (pipeHandle.IsInvalid)
            {
                logger.Error("Unable to connect to named pipe");
                return;
            }

            logger.Debug("Sending message to server...");
            FileStream stream = new FileStream(pipeHandle, FileAccess.Write, BUFFER_SIZE, false);
            // ASCIIEncoding turns each character outside 7-bit ASCII into '?', so the server
            // receives one byte per character.
            byte[] buffer = new ASCIIEncoding().GetBytes(message);
            stream.Write(buffer, 0, buffer.Length);
            stream.Flush();

            stream.Close();
            pipeHandle.Close();
        }
    }
}
