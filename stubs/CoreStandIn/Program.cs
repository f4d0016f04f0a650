// Stand-in for the core: the local service process that part 008's adaptors talk to. The real
// core is not part of this program (it commands call servers); this plain console program lets
// the project's client code run against something on this machine. It hosts, on 127.0.0.1, the
// service contracts that 008's ServiceClients declare (the same interfaces and message classes,
// referenced from 008), keeps what it is sent in memory, and calls the client back through 008's
// *CallbackListenerClient classes with one sequence counter per registered client, from 0.
//
// Started the way the client launches the core: with the URI argument
//   calranex.cucsf:client.startup.callback=<client callback base address>
// It writes a fresh security key to a file, answers onStarted(port, keyFile) on the client's
// system callback listener, and serves until its last client has gone (unregistered, or no longer
// answering the heartbeat callback), or until no client has registered for two minutes.
namespace Calranex.Uc.CoreStandIn
{
    using System;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.ServiceModel;
    using System.Threading;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.SystemService;

    internal static class Program
    {
        private const string Scheme = "calranex.cucsf:";
        private const string CallbackArgument = "client.startup.callback=";

        /// <summary>Seconds the stand-in waits for a first client before it stops.</summary>
        private const int FirstClientTimeout = 120;

        /// <summary>Seconds between two heartbeat callbacks to each client.</summary>
        private const int HeartbeatInterval = 5;

        private static int Main(string[] args)
        {
            string callbackBase = ReadCallbackBase(args);
            if (callbackBase == null)
            {
                Console.Error.WriteLine("usage: CoreStandIn.exe " + Scheme + CallbackArgument + "<callback base address>");
                return 2;
            }

            // Mono's WCF keeps one thread-pool thread waiting in each listening channel; more
            // threads at hand keep the requests and callbacks from queuing behind them.
            ThreadPool.SetMinThreads(64, 64);
            // Mono's HTTP listener closes a kept-alive connection after 15 s idle; the stand-in lets
            // its own idle connections go sooner, so no callback is sent on one the client closed.
            ServicePointManager.MaxServicePointIdleTime = 5000;

            int port = FreeLoopbackPort();
            string keyFile = Path.Combine(Path.GetTempPath(), "cucsf-standin-" + System.Diagnostics.Process.GetCurrentProcess().Id + ".key");
            Core.SecurityKey = Guid.NewGuid().ToString("N");
            File.WriteAllText(keyFile, Core.SecurityKey + Environment.NewLine);

            try
            {
                Core.Open(port);
                Log("serving on http://127.0.0.1:" + port + "/v2/");

                SystemCallbackListenerClient started = Core.CreateClient<SystemCallbackListenerClient>(callbackBase + "SystemCallbackListener");
                started.onStarted(port, keyFile);
                started.Close();
                Log("onStarted sent to " + callbackBase);

                RunUntilClientsGone();
                return 0;
            }
            catch (Exception e)
            {
                Log("stopping on error: " + e.Message);
                return 1;
            }
            finally
            {
                Core.Close();
                File.Delete(keyFile);
                Log("stopped");
            }
        }

        /// <summary>
        /// Takes the callback base address out of the launch URI (or the bare argument).
        /// </summary>
        private static string ReadCallbackBase(string[] args)
        {
            if (args.Length != 1)
            {
                return null;
            }
            string argument = args[0];
            if (argument.StartsWith(Scheme, StringComparison.OrdinalIgnoreCase))
            {
                argument = argument.Substring(Scheme.Length);
            }
            if (!argument.StartsWith(CallbackArgument, StringComparison.Ordinal))
            {
                return null;
            }
            string callbackBase = argument.Substring(CallbackArgument.Length);
            return callbackBase.EndsWith("/") ? callbackBase : callbackBase + "/";
        }

        private static int FreeLoopbackPort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>
        /// Calls each client's heartbeat every few seconds and drops the clients that fail it; ends
        /// once every client that registered has gone, or when none came in time.
        /// </summary>
        private static void RunUntilClientsGone()
        {
            DateTime start = DateTime.UtcNow;
            int tick = 0;
            while (true)
            {
                Thread.Sleep(1000);
                tick++;
                if (tick % HeartbeatInterval == 0)
                {
                    foreach (Session session in Core.Sessions())
                    {
                        if (!session.HeartbeatCallback())
                        {
                            Log("client " + session.ClientId + " failed the heartbeat; dropped");
                            Core.Remove(session.ClientId);
                        }
                    }
                }
                if (Core.Sessions().Length == 0)
                {
                    if (Core.HadClient || (DateTime.UtcNow - start).TotalSeconds > FirstClientTimeout)
                    {
                        return;
                    }
                }
            }
        }

        internal static void Log(string message)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " core stand-in: " + message);
        }
    }
}
