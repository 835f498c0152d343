/*
 * Tests PomeloClient from Lua against a local server, and from C# against a TcpListener that plays
 * the server by hand. Each package is a four-byte header, a type byte and a three-byte big-endian
 * body length, followed by the body. Msg and Pkg build packages and Read takes one off the stream.
 * Handshake (1), handshake ack (2), data (4) and kick (5) are the types used.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using LuaMgr;
using Pomelo.DotNetClient;
using SLua;
using Xunit;

public class NetworkTests
{
	/// <summary>
	/// S is the Lua log string that each callback appends to.
	/// </summary>
	static string S => (string)LuaManager.getInstance().luaState["S"];
	static void Call(string f, params object[] args) => ((LuaFunction)LuaManager.getInstance().luaState[f]).call(args);

	[Fact]
	public void PomeloFromLua()
	{
		using var server = new PomeloStandInServer();
		server.Start();
		SdkTests.Lua(@"S = ''
local function log(s) S = S .. s .. ';' end
local c = Pomelo.DotNetClient.PomeloClient()
c.NetWorkStateChangedEvent = function(st) log('state ' .. st) end
function Go(port)
 c:initClient('127.0.0.1', port, function()
  log('init')
  c:connect(function(hs)
   log('hs ' .. hs.code)
   c:on('chat.push', function(m) log('push ' .. tostring(m)) end)
   c:request('echo.a', function(m) log(tostring(m)) end)
   local b = SimpleJson.JsonObject()
   b.x = 1
   c:request('echo.b', b, function(m) log(tostring(m)) end)
   c:notify('chat.push', b)
  end)
 end)
end
function Off()
 c:removeEvent('chat.push')
 c:notify('chat.push', SimpleJson.JsonObject())
 c:request('echo.c', function(m) log('c') c:disconnect() end)
end");
		Call("Go", server.Port);
		TestScene.FramesUntil(() => S.Contains("push"));
		Call("Off");
		// After Off the second notify logs nothing, because its push handler was removed.
		TestScene.FramesUntil(() => S.EndsWith("state 3;"));
		// states: 1 CONNECTING, 2 CONNECTED, 3 DISCONNECTED, 5 ERROR
		Assert.Equal("state 1;state 2;init;hs 200;{\"route\":\"echo.a\",\"body\":{}};{\"route\":\"echo.b\",\"body\":{\"x\":1}};push {\"x\":1};c;state 3;", S);
		server.Stop();
		Call("Go", server.Port);
		// With the server stopped, a new Go goes from connecting straight to error.
		TestScene.FramesUntil(() => S.EndsWith("state 5;"));
		Assert.EndsWith("state 3;state 1;state 5;", S);
	}

	/// <summary>
	/// Strings become UTF-8, byte arrays go in whole and ints become one byte, so Msg("p", 1) is
	/// the byte for p followed by 1.
	/// </summary>
	static byte[] Msg(params object[] parts) => parts.SelectMany(p => p is string t ? Encoding.UTF8.GetBytes(t) : p as byte[] ?? new[] { (byte)(int)p }).ToArray();
	/// <summary>
	/// For a 9-byte body the header is type, 0, 0, 9.
	/// </summary>
	static byte[] Pkg(int type, params object[] body) { byte[] b = Msg(body); return Msg(type, b.Length >> 16, (b.Length >> 8) & 255, b.Length & 255, b); }
	static (int, byte[]) Read(NetworkStream s)
	{
		var h = new byte[4];
		s.ReadExactly(h);
		var b = new byte[h[1] << 16 | h[2] << 8 | h[3]];
		s.ReadExactly(b);
		return (h[0], b);
	}

	[Fact]
	public void PomeloClientReadsSplitJoinedAndKick()
	{
		TestScene.Start();
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		var states = new List<NetWorkState>();
		var got = new List<string>();
		var client = new PomeloClient();
		client.NetWorkStateChangedEvent = states.Add;
		try
		{
			// The first round answers the handshake with code 500 and must end in ERROR; the
			// second answers 200 and carries on.
			foreach (int code in new[] { 500, 200 })
			{
				client.initClient("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, () => client.connect(hs => got.Add("hs")));
				using var peer = listener.AcceptTcpClient();
				peer.ReceiveTimeout = 5000;
				var s = peer.GetStream();
				TestScene.FramesUntil(() => peer.Available > 0);
				Assert.Equal(1, Read(s).Item1);
				foreach (byte b in Pkg(1, "{\"code\":" + code + ",\"sys\":{\"heartbeat\":0}}")) s.WriteByte(b);
				if (code == 500)
				{
					TestScene.FramesUntil(() => states.Contains(NetWorkState.ERROR));
					continue;
				}
				// After a 200 handshake the client sends the ack package.
				Assert.Equal(2, Read(s).Item1);
				TestScene.FramesUntil(() => got.Count == 1);
				client.on("p", m => got.Add("push " + m));
				client.request("r", m => got.Add("re " + m));
				// a request: flag 0, id 1, the route with its length, then the JSON body
				Assert.Equal(Pkg(4, 0, 1, 1, "r{}"), Pkg(4, Read(s).Item2));
				byte[] two = Msg(Pkg(4, 4, 1, "{\"ok\":1}"), Pkg(4, 6, 1, "p", "{\"n\":2}"));
				// The two data packages are written split after six bytes, inside the first
				// package, so the client must rebuild one package across reads and then separate
				// the second from its tail.
				s.Write(two, 0, 6);
				s.Write(two, 6, two.Length - 6);
				TestScene.FramesUntil(() => got.Count == 3);
				// An empty kick package ends in DISCONNECTED.
				s.Write(Pkg(5));
				TestScene.FramesUntil(() => states.Contains(NetWorkState.DISCONNECTED));
			}
			Assert.Equal(new[] { "hs", "re {\"ok\":1}", "push {\"n\":2}" }, got);
			Assert.Equal(new[] { NetWorkState.CONNECTING, NetWorkState.CONNECTED, NetWorkState.ERROR, NetWorkState.CONNECTING, NetWorkState.CONNECTED, NetWorkState.DISCONNECTED }, states);
		}
		finally { client.disconnect(); listener.Stop(); }
	}
}
