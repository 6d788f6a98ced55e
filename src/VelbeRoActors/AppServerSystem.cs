/*
 * Accepts TCP clients on the loopback address and raises every text line they send through
 * OnRawOutput. Start opens the listener and hands accepting to a background task, which starts one
 * reading task per client. Stop closes the listener, and the accept loop ends quietly on the
 * SocketException that follows.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace VelbeRoActors.System
{
    public class AppServerSystem
    {
        public const int Port = 9500;

        private TcpListener _listener;

        /// <summary>
        /// Raised on pool threads, one per client, so handlers may run concurrently.
        /// </summary>
        public event Action<string> OnRawOutput;

        public void Start()
        {
            _listener = new TcpListener(IPAddress.Loopback, Port);
            _listener.Start();
            // Start returns at once, with the blocking accept loop running elsewhere.
            Task.Run(() => AcceptClients());
        }

        public void Stop()
        {
            _listener?.Stop();
        }

        private void AcceptClients()
        {
            try
            {
                while (true)
                {
                    var client = _listener.AcceptTcpClient();
                    // Each client gets its own task, so accepting continues while it reads.
                    Task.Run(() => ReadLines(client));
                }
            }
            catch (SocketException)
            {
            }
        }

        private void ReadLines(TcpClient client)
        {
            using (var reader = new StreamReader(client.GetStream()))
            {
                string line;
                // ReadLine strips the line breaks and returns null once the client closes its
                // side: "first\nsecond\n" yields "first", then "second".
                while ((line = reader.ReadLine()) != null)
                {
                    OnRawOutput?.Invoke(line);
                }
            }
        }
    }
}
