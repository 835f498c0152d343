// Stand-in for the game's Pomelo server (not part of this repository): an in-process echo server, on 127.0.0.1 unless given another address.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using P = Pomelo.DotNetClient.PomeloProtocol;

namespace Pomelo.DotNetClient
{
    // Answers the handshake with {"code":200,"sys":{"heartbeat":10}}, each heartbeat with
    // a heartbeat, each request with {"route": route, "body": request body}, and pushes each notify's
    // body back on its route. It listens on the address and port given (127.0.0.1 and a free port
    // by default); Port tells which after Start.
    public class PomeloStandInServer : IDisposable
    {
        readonly List<TcpClient> clients = new List<TcpClient>();
        TcpListener listener;

        public int Port { get; private set; }

        public void Start(int port = 0, IPAddress address = null)
        {
            listener = new TcpListener(address ?? IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var l = listener;
            var thread = new Thread(() => Accept(l));
            thread.IsBackground = true;
            thread.Name = "PomeloStandInServer";
            thread.Start();
        }

        // Stops listening and closes every open connection.
        public void Stop()
        {
            if (listener != null) listener.Stop();
            listener = null;
            lock (clients)
            {
                foreach (var c in clients) c.Close();
                clients.Clear();
            }
        }

        public void Dispose() { Stop(); }

        void Accept(TcpListener l)
        {
            while (true)
            {
                TcpClient client;
                try { client = l.AcceptTcpClient(); }
                catch (Exception) { return; }
                lock (clients) clients.Add(client);
                var thread = new Thread(() => Serve(client));
                thread.IsBackground = true;
                thread.Start();
            }
        }

        void Serve(TcpClient client)
        {
            try
            {
                var s = client.GetStream();
                int type;
                byte[] body;
                while (P.ReadPackage(s, out type, out body))
                {
                    byte[] reply = null;
                    if (type == P.Handshake)
                        reply = P.Package(P.Handshake, Encoding.UTF8.GetBytes("{\"code\":200,\"sys\":{\"heartbeat\":10}}"));
                    else if (type == P.Heartbeat)
                        reply = P.Package(P.Heartbeat);
                    else if (type == P.Data)
                    {
                        int mtype;
                        uint id;
                        string route, text;
                        P.ReadMessage(body, out mtype, out id, out route, out text);
                        if (mtype == P.Request)
                        {
                            string echo = "{\"route\":" + JsonSerializer.Serialize(route) + ",\"body\":" + AsJson(text) + "}";
                            reply = P.Package(P.Data, P.Message(P.Response, id, null, echo));
                        }
                        else if (mtype == P.Notify)
                            reply = P.Package(P.Data, P.Message(P.Push, 0, route, text));
                    }
                    if (reply != null) s.Write(reply, 0, reply.Length);
                }
            }
            catch (Exception)
            {
                // connection closed
            }
            lock (clients) clients.Remove(client);
            client.Close();
        }

        // The request body as JSON: itself when it parses, else as a JSON string.
        static string AsJson(string text)
        {
            if (string.IsNullOrEmpty(text)) return "{}";
            try
            {
                using (JsonDocument.Parse(text)) return text;
            }
            catch (JsonException)
            {
                return JsonSerializer.Serialize(text);
            }
        }
    }
}
