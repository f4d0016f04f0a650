/*
 * Runs a named-pipe listener that other processes write text to. The constructor subscribes the
 * given handler and starts a background thread that repeatedly creates one inbound pipe instance,
 * waits for a client and hands the connected handle to a new background read thread. Each read
 * thread decodes what it reads as ASCII and raises MessageReceived, so handlers run off the
 * caller's thread and may run at the same time. makeIPCString and makeIPCArray join and split
 * argument lists with ';' for sending over this pipe.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using log4net;

using Microsoft.Win32.SafeHandles;

namespace com.calranex.uc.ucsf.ProblemReportingTool.IPC
{
    class PipeServer
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof (PipeServer));

        public static String PipeName = @"\\.\pipe\com.calranex.uc.belvifen.prt.ipc";

        private const UInt32 INBOUND = 0x00000001;
        private const UInt32 FILE_FLAG_OVERLAPPED = 0x40000000;
        private const int ERROR_PIPE_CONNECTED = 535;

        private static char IPCDelimit = ';';

        private const int BUFFER_SIZE = 4096;

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern SafeFileHandle CreateNamedPipe(String pipeName, uint dwOpenMode,
                                                     uint dwPipeMode, uint nMaxInstances, uint nOutBufferSize,
                                                     uint nInBufferSize, uint nDefaultTimeOut,
                                                     IntPtr lpSecurityAttributes);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern int ConnectNamedPipe(SafeFileHandle hNamedPipe, IntPtr lpOverlapped);

        public delegate void MessageReceivedHandler(String message);
        public event MessageReceivedHandler MessageReceived;
        private Thread listenThread;
        private String _pipeName;

        public PipeServer(MessageReceivedHandler handler)
        {
            MessageReceived += handler;
            start();
        }

        private void start()
        {
            logger.Debug("Starting Pipe Server");
            _pipeName = PipeName;
            listenThread = new Thread(listenForClients);
            listenThread.IsBackground = true;
            listenThread.Start();
        }

        private void listenForClients()
        {
            while (true)
            {
                SafeFileHandle clientHandle = null;
                try
                {
                    // This is a byte-mode pipe (mode 0), inbound only, allowing up to 255
                    // instances (the Win32 unlimited value) with 4096-byte buffers. The overlapped
                    // flag matches the asynchronous FileStream that Read opens on the handle.
                    clientHandle =
                        CreateNamedPipe(_pipeName, INBOUND | FILE_FLAG_OVERLAPPED,
                                        0, 255, BUFFER_SIZE, BUFFER_SIZE,
                                        0, IntPtr.Zero);
                }
                catch (TypeLoadException e)
                {
                    // kernel32 named pipes are missing (not Windows): same as a failed create
                    logger.Error("Named pipes are not available", e);
                }

                // Any failure to create an instance ends the listener thread, and no further
                // clients are accepted after that.
                if (clientHandle == null || clientHandle.IsInvalid)
                {
                    logger.Error("Unable to create named pipe");
                    return;
                }

                int clientConnected = ConnectNamedPipe(clientHandle, IntPtr.Zero);
                // ERROR_PIPE_CONNECTED means a client opened the pipe between the create and
                // connect calls, which still counts as connected.
                if (clientConnected == 0 && Marshal.GetLastWin32Error() != ERROR_PIPE_CONNECTED)
                {
                    logger.Error("Unable to connect to client");
                    clientHandle.Close();
                    continue;
                }
                logger.Debug("Receiving message from client...");
                // Reading on its own thread lets the loop create the next instance at once, so
                // several clients can be served.
                Thread readThread = new Thread(Read);
                readThread.IsBackground = true;
                readThread.Start(clientHandle);
            }
        }

        private void Read(Object clientHandle)
        {
            SafeFileHandle handle = (SafeFileHandle)clientHandle;

            FileStream stream = new FileStream(handle, FileAccess.ReadWrite,
                                               BUFFER_SIZE, true);
            byte[] buffer = new byte[BUFFER_SIZE];
            ASCIIEncoding encoder = new ASCIIEncoding();
            
            while (true)
            {
                int bytesRead = 0;

                try
                {
                    // Each Read returns at most 4096 bytes and the event fires once per chunk, so
                    // a longer write can arrive as several messages. Bytes outside ASCII decode as
                    // '?'.
                    bytesRead = stream.Read(buffer, 0, BUFFER_SIZE);
                }
                catch (Exception e)
                {
                    logger.Error("A read error has occurred", e);
                    break;
                }

                if (bytesRead == 0)
                {
                    logger.Debug("Client has disconnected");
                    break;
                }
                if (MessageReceived != null)
                {
                    String message = encoder.GetString(buffer, 0, bytesRead);
                    logger.Info("Message decoded: " + message);
                    MessageReceived(message);
                }
            }
            

            stream.Close();
            handle.Close();
        }

        /// <summary>
        /// Joins with ';' and adds no trailing delimiter: {"a","b","c"} gives "a;b;c", and an empty
        /// array gives an empty string. Arguments are not escaped, so one that contains ';' splits
        /// into two on the receiving side.
        /// </summary>
        public static String makeIPCString(String[] args)
        {
            string rtn = String.Empty;
            for(int i = 0; i < args.Length; i++) {
                rtn += args[i];
                if (i < args.Length - 1)
                    rtn += IPCDelimit;
                
            }

            return rtn;       
        }

        /// <summary>
        /// This is the inverse of makeIPCString, and a null input throws.
        /// </summary>
        public static String[] makeIPCArray(String input)
        {
            return input.Split(IPCDelimit);
        }
    }
}
