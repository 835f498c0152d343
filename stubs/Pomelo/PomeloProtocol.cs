// Replacement for Pomelo.DotNetClient's protocol layer (outside library): Pomelo packages and messages with JSON bodies.
using System;
using System.IO;
using System.Text;

namespace Pomelo.DotNetClient
{
    // Package: type byte, 3-byte big-endian body length, body. Message (in a data package): flag byte
    // (type << 1 | route-compressed bit), base-128 id for requests and responses, route as one length
    // byte and UTF-8 text for requests, notifies and pushes, then the JSON body.
    internal static class PomeloProtocol
    {
        public const int Handshake = 1, HandshakeAck = 2, Heartbeat = 3, Data = 4, Kick = 5;
        public const int Request = 0, Notify = 1, Response = 2, Push = 3;

        public static byte[] Package(int type, byte[] bytes = null)
        {
            bytes = bytes ?? new byte[0];
            int n = bytes.Length;
            if (n > 0xFFFFFF) throw new ArgumentException("Pomelo package body too long: " + n);
            var package = new byte[4 + n];
            package[0] = (byte)type;
            package[1] = (byte)(n >> 16);
            package[2] = (byte)(n >> 8);
            package[3] = (byte)n;
            bytes.CopyTo(package, 4);
            return package;
        }

        // Reads one whole package however the stream splits or joins it; false at the end of the stream.
        public static bool ReadPackage(Stream stream, out int type, out byte[] body)
        {
            var head = new byte[4];
            type = 0;
            body = null;
            if (!ReadAll(stream, head)) return false;
            type = head[0];
            body = new byte[head[1] << 16 | head[2] << 8 | head[3]];
            return ReadAll(stream, body);
        }

        static bool ReadAll(Stream stream, byte[] buffer)
        {
            for (int off = 0; off < buffer.Length;)
            {
                int n = stream.Read(buffer, off, buffer.Length - off);
                if (n <= 0) return false;
                off += n;
            }
            return true;
        }

        public static byte[] Message(int type, uint id, string route, string body)
        {
            var ms = new MemoryStream();
            ms.WriteByte((byte)(type << 1));
            if (type == Request || type == Response)
            {
                do
                {
                    byte b = (byte)(id & 0x7F);
                    id >>= 7;
                    if (id != 0) b |= 0x80;
                    ms.WriteByte(b);
                } while (id != 0);
            }
            if (type != Response)
            {
                byte[] r = Encoding.UTF8.GetBytes(route ?? "");
                if (r.Length > 255) throw new ArgumentException("Pomelo route too long: " + route);
                ms.WriteByte((byte)r.Length);
                ms.Write(r, 0, r.Length);
            }
            byte[] b2 = Encoding.UTF8.GetBytes(body ?? "");
            ms.Write(b2, 0, b2.Length);
            return ms.ToArray();
        }

        // A compressed route (a 2-byte code from a route dictionary) is given as the code's digits.
        public static void ReadMessage(byte[] data, out int type, out uint id, out string route, out string body)
        {
            int i = 0;
            int flag = data[i++];
            type = (flag >> 1) & 0x7;
            id = 0;
            route = null;
            if (type == Request || type == Response)
            {
                int shift = 0;
                byte b;
                do
                {
                    b = data[i++];
                    id |= (uint)(b & 0x7F) << shift;
                    shift += 7;
                } while (b >= 0x80);
            }
            if (type != Response)
            {
                if ((flag & 1) != 0)
                {
                    route = (data[i] << 8 | data[i + 1]).ToString();
                    i += 2;
                }
                else
                {
                    int n = data[i++];
                    route = Encoding.UTF8.GetString(data, i, n);
                    i += n;
                }
            }
            body = Encoding.UTF8.GetString(data, i, data.Length - i);
        }
    }
}
