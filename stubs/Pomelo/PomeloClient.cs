// Replacement for Pomelo.DotNetClient (outside network library): PomeloClient over TCP with JSON bodies, callbacks on the main thread.
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Frankfort.Threading;
using Frankfort.Threading.Internal;
using SimpleJson;
using P = Pomelo.DotNetClient.PomeloProtocol;

namespace Pomelo.DotNetClient
{
    public enum NetWorkState
    {
        CLOSED,
        CONNECTING,
        CONNECTED,
        DISCONNECTED,
        TIMEOUT,
        ERROR
    }

    // initClient opens the socket on a worker thread (CONNECTING, then CONNECTED and the callback; ERROR
    // or TIMEOUT when it cannot); connect sends the handshake, and the server's answer {"code":200,
    // "sys":{"heartbeat":s}} is acknowledged, starts heartbeats every s seconds and goes to the handshake
    // callback. Responses go to their request's callback by id, pushes to the `on` callbacks of their
    // route. A connection closed by the server or a kick gives DISCONNECTED, no data for two heartbeat
    // intervals TIMEOUT. Every callback and state event is delivered through MainThreadDispatcher.
    public class PomeloClient : IDisposable
    {
        const int ConnectTimeoutMs = 8000;

        public Action<NetWorkState> NetWorkStateChangedEvent;

        readonly object sync = new object();
        readonly object sendLock = new object();
        TcpClient tcp;
        NetworkStream stream;
        Timer heartbeatTimer;
        int heartbeatMs;
        long lastReceived;
        uint reqId;
        Action<JsonObject> handshakeCallback;
        readonly Dictionary<uint, Action<JsonObject>> callbacks = new Dictionary<uint, Action<JsonObject>>();
        readonly Dictionary<string, List<Action<JsonObject>>> events = new Dictionary<string, List<Action<JsonObject>>>();

        public void initClient(string host, int port, ThreadDispatchDelegate callback)
        {
            MainThreadDispatcher.Init();
            disconnect();
            var client = new TcpClient();
            lock (sync) tcp = client;
            SetState(NetWorkState.CONNECTING);
            var thread = new Thread(() => Run(client, host, port, callback));
            thread.IsBackground = true;
            thread.Name = "PomeloClient";
            thread.Start();
        }

        public void connect() { connect(null, null); }
        public void connect(Action<JsonObject> handshakeCallback) { connect(null, handshakeCallback); }
        public void connect(JsonObject user) { connect(user, null); }

        // False when there is no open connection to send the handshake on.
        public bool connect(JsonObject user, Action<JsonObject> handshakeCallback)
        {
            this.handshakeCallback = handshakeCallback;
            var msg = new JsonObject { ["sys"] = new JsonObject { ["type"] = "dotnet", ["version"] = "0.3.0" }, ["user"] = user ?? new JsonObject() };
            return Send(P.Package(P.Handshake, Encoding.UTF8.GetBytes(SimpleJson.SimpleJson.SerializeObject(msg))));
        }

        public void request(string route, Action<JsonObject> action) { request(route, new JsonObject(), action); }

        public void request(string route, JsonObject msg, Action<JsonObject> action)
        {
            uint id;
            lock (sync)
            {
                id = ++reqId;
                if (action != null) callbacks[id] = action;
            }
            string body = SimpleJson.SimpleJson.SerializeObject(msg ?? new JsonObject());
            if (!Send(P.Package(P.Data, P.Message(P.Request, id, route, body))))
                lock (sync) callbacks.Remove(id);
        }

        public void notify(string route, JsonObject msg)
        {
            string body = SimpleJson.SimpleJson.SerializeObject(msg ?? new JsonObject());
            Send(P.Package(P.Data, P.Message(P.Notify, 0, route, body)));
        }

        public void on(string eventName, Action<JsonObject> action)
        {
            lock (events)
            {
                List<Action<JsonObject>> list;
                if (!events.TryGetValue(eventName, out list)) events[eventName] = list = new List<Action<JsonObject>>();
                list.Add(action);
            }
        }

        public void removeEvent(string eventName)
        {
            lock (events) events.Remove(eventName);
        }

        public void disconnect()
        {
            TcpClient client;
            lock (sync) client = tcp;
            Shutdown(client, NetWorkState.DISCONNECTED);
        }

        public void Dispose() { disconnect(); }

        void Run(TcpClient client, string host, int port, ThreadDispatchDelegate callback)
        {
            try
            {
                if (!client.ConnectAsync(host, port).Wait(ConnectTimeoutMs))
                {
                    Shutdown(client, NetWorkState.TIMEOUT);
                    return;
                }
            }
            catch (Exception e)
            {
                if (Shutdown(client, NetWorkState.ERROR)) UnityEngine.Debug.LogError("Pomelo connect failed: " + e.GetBaseException().Message);
                return;
            }
            NetworkStream s;
            lock (sync)
            {
                if (tcp != client) return;
                stream = s = client.GetStream();
                Interlocked.Exchange(ref lastReceived, Environment.TickCount64);
            }
            SetState(NetWorkState.CONNECTED);
            Dispatch(callback);
            try
            {
                int type;
                byte[] body;
                while (P.ReadPackage(s, out type, out body))
                {
                    Interlocked.Exchange(ref lastReceived, Environment.TickCount64);
                    if (!Receive(client, type, body)) return;
                }
            }
            catch (Exception)
            {
                // the socket was closed under the read
            }
            Shutdown(client, NetWorkState.DISCONNECTED);
        }

        // False when the package ended the connection.
        bool Receive(TcpClient client, int type, byte[] body)
        {
            switch (type)
            {
                case P.Handshake:
                    var answer = Parse(Encoding.UTF8.GetString(body));
                    object code, sys, beat;
                    if (!answer.TryGetValue("code", out code) || !Equals(code, 200L))
                    {
                        UnityEngine.Debug.LogError("Pomelo handshake refused: " + answer);
                        Shutdown(client, NetWorkState.ERROR);
                        return false;
                    }
                    Send(P.Package(P.HandshakeAck));
                    // Only the heartbeat is read from sys, and a route dictionary or protos sent
                    // there go unused, unlike the Pomelo .NET client, which uses them to name
                    // compressed routes and to encode and decode protobuf bodies.
                    if (answer.TryGetValue("sys", out sys) && sys is JsonObject js && js.TryGetValue("heartbeat", out beat) && beat != null)
                    {
                        heartbeatMs = (int)(Convert.ToDouble(beat) * 1000);
                        if (heartbeatMs > 0)
                            lock (sync)
                                if (tcp == client) heartbeatTimer = new Timer(_ => Beat(client), null, heartbeatMs, heartbeatMs);
                    }
                    var hs = handshakeCallback;
                    if (hs != null) Dispatch(() => hs(answer));
                    return true;
                case P.Data:
                    int mtype;
                    uint id;
                    string route, text;
                    P.ReadMessage(body, out mtype, out id, out route, out text);
                    var msg = Parse(text);
                    if (mtype == P.Response)
                    {
                        Action<JsonObject> cb;
                        lock (sync) callbacks.Remove(id, out cb);
                        if (cb != null) Dispatch(() => cb(msg));
                    }
                    else if (mtype == P.Push)
                    {
                        Dispatch(() =>
                        {
                            List<Action<JsonObject>> l;
                            Action<JsonObject>[] list;
                            // A push with a compressed route is looked up by the code's digits, so
                            // handlers registered through on under the route's name do not get it.
                            lock (events) list = events.TryGetValue(route, out l) ? l.ToArray() : null;
                            if (list != null) foreach (var cb in list) cb(msg);
                        });
                    }
                    return true;
                case P.Kick:
                    Shutdown(client, NetWorkState.DISCONNECTED);
                    return false;
                default:
                    return true;
            }
        }

        void Beat(TcpClient client)
        {
            if (Environment.TickCount64 - Interlocked.Read(ref lastReceived) > 2L * heartbeatMs)
            {
                Shutdown(client, NetWorkState.TIMEOUT);
                return;
            }
            Send(P.Package(P.Heartbeat));
        }

        bool Send(byte[] package)
        {
            NetworkStream s;
            lock (sync) s = stream;
            if (s == null) return false;
            try
            {
                lock (sendLock) s.Write(package, 0, package.Length);
                return true;
            }
            catch (Exception)
            {
                return false; // the reading thread reports the closed connection
            }
        }

        // Closes the connection when `client` is still the current one and reports the new state;
        // false when it was not current (already closed or replaced).
        bool Shutdown(TcpClient client, NetWorkState newState)
        {
            lock (sync)
            {
                if (client == null || tcp != client) return false;
                tcp = null;
                stream = null;
                if (heartbeatTimer != null) heartbeatTimer.Dispose();
                heartbeatTimer = null;
                callbacks.Clear();
            }
            client.Close();
            SetState(newState);
            return true;
        }

        void SetState(NetWorkState newState)
        {
            Dispatch(() =>
            {
                var handler = NetWorkStateChangedEvent;
                if (handler != null) handler(newState);
            });
        }

        static JsonObject Parse(string json)
        {
            object obj;
            SimpleJson.SimpleJson.TryDeserializeObject(json, out obj);
            return obj as JsonObject ?? new JsonObject();
        }

        static void Dispatch(ThreadDispatchDelegate work) { MainThreadDispatcher.DispatchToMainThread(work); }
    }
}
