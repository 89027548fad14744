// Stand-in for the WebSocket4Net client session and SuperSocket's command interfaces: the
// session state and members that the project's own commands in src/WebSocket4Net
// work on, frame parsing, and handshake verification against the server's accept key. No socket.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using WebSocket4Net.Protocol;

namespace SuperSocket.ClientEngine
{
    public class ErrorEventArgs : EventArgs
    {
        public ErrorEventArgs(Exception exception) { Exception = exception; }
        public Exception Exception { get; }
    }
}

namespace SuperSocket.ClientEngine.Protocol
{
    public interface ICommand
    {
        string Name { get; }
    }

    public interface ICommand<TSession, TCommandInfo> : ICommand
    {
        void ExecuteCommand(TSession session, TCommandInfo commandInfo);
    }

    public interface ICommandInfo
    {
        string Key { get; }
    }

    public class ArraySegmentList : List<byte>
    {
        public void DecodeMask(byte[] mask, int offset, int length)
        {
            for (int i = 0; i < length; i++) this[offset + i] ^= mask[i % 4];
        }

        public byte[] ToArrayData(int startIndex, int length) { return GetRange(startIndex, length).ToArray(); }
        public string Decode(Encoding encoding, int offset, int length) { return encoding.GetString(ToArrayData(offset, length)); }
    }
}

namespace WebSocket4Net
{
    public enum WebSocketState { None = -1, Connecting = 0, Open = 1, Closing = 2, Closed = 3 }

    public static class OpCode
    {
        public const int Text = 1;
        public const int Binary = 2;
        public const int Close = 8;
        public const int Ping = 9;
        public const int Pong = 10;
    }

    public class WebSocket
    {
        /// <summary>
        /// A new session starts in Connecting and has no Open method; in WebSocket4Net a new
        /// WebSocket stays in None until Open is called.
        /// </summary>
        public WebSocket(string uri)
        {
            Uri = uri;
            HandshakeKey = Convert.ToBase64String(Guid.NewGuid().ToByteArray());
            ProtocolProcessor = new ProtocolProcessor();
            State = WebSocketState.Connecting;
        }

        public string Uri { get; }
        /// <summary>The Sec-WebSocket-Key sent in the opening handshake.</summary>
        public string HandshakeKey { get; }
        public WebSocketState State { get; private set; }
        public IProtocolProcessor ProtocolProcessor { get; }
        public DateTime LastActiveTime { get; set; }
        public string LastPongResponse { get; set; }

        public event EventHandler Opened;
        public event EventHandler Closed;
        public event EventHandler<SuperSocket.ClientEngine.ErrorEventArgs> Error;

        public void OnHandshaked()
        {
            State = WebSocketState.Open;
            Opened?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Begins the closing handshake: a close frame goes out and the session waits for the reply.</summary>
        public void Close(int statusCode, string reason)
        {
            if (State == WebSocketState.Closed || State == WebSocketState.Closing) return;
            if (State != WebSocketState.Open) { CloseWithoutHandshake(); return; }
            // No close frame is sent and nothing waits for a reply: the state only becomes
            // Closing, unlike WebSocket4Net, which sends the close handshake through its protocol
            // processor.
            State = WebSocketState.Closing;
        }

        public void CloseWithoutHandshake()
        {
            if (State == WebSocketState.Closed) return;
            State = WebSocketState.Closed;
            Closed?.Invoke(this, EventArgs.Empty);
        }

        public void FireError(Exception e) { Error?.Invoke(this, new SuperSocket.ClientEngine.ErrorEventArgs(e)); }
    }
}

namespace WebSocket4Net.Protocol
{
    public interface ICloseStatusCode
    {
        int NormalClosure { get; }
        int NoStatusCode { get; }
        int ProtocolError { get; }
    }

    public interface IProtocolProcessor
    {
        ICloseStatusCode CloseStatusCode { get; }
        bool VerifyHandshake(WebSocket websocket, SuperSocket.ClientEngine.Protocol.ICommandInfo handshakeInfo, out string description);
    }

    class CloseStatusCodes : ICloseStatusCode
    {
        public int NormalClosure { get { return 1000; } }
        public int NoStatusCode { get { return 1005; } }
        public int ProtocolError { get { return 1002; } }
    }

    class ProtocolProcessor : IProtocolProcessor
    {
        const string Magic = "258EAFA5-E914-47DA-95CA-C5AB0DC85B11";
        public ICloseStatusCode CloseStatusCode { get; } = new CloseStatusCodes();

        public bool VerifyHandshake(WebSocket websocket, SuperSocket.ClientEngine.Protocol.ICommandInfo handshakeInfo, out string description)
        {
            // The command info is the program's own WebSocketCommandInfo; its Text holds the reply's header block.
            string text = ((dynamic)handshakeInfo).Text;
            var lines = (text ?? "").Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
            var status = lines[0].Split(' ');
            if (status.Length < 2 || status[1] != "101")
            {
                description = "the server did not switch protocols: " + lines[0];
                return false;
            }
            var accept = lines.Skip(1).Select(l => l.Split(new[] { ':' }, 2)).Where(p => p.Length == 2)
                .Where(p => p[0].Trim().Equals("Sec-WebSocket-Accept", StringComparison.OrdinalIgnoreCase)).Select(p => p[1].Trim()).FirstOrDefault();
            var expected = Convert.ToBase64String(SHA1.HashData(Encoding.ASCII.GetBytes(websocket.HandshakeKey + Magic)));
            if (accept != expected)
            {
                description = "invalid Sec-WebSocket-Accept";
                return false;
            }
            description = string.Empty;
            return true;
        }
    }

    /// <summary>One received frame: header fields read from the bytes in InnerData.</summary>
    public class WebSocketDataFrame
    {
        public WebSocketDataFrame(SuperSocket.ClientEngine.Protocol.ArraySegmentList data) { InnerData = data; }

        public SuperSocket.ClientEngine.Protocol.ArraySegmentList InnerData { get; }
        public int OpCode { get { return InnerData[0] & 0x0F; } }
        public bool HasMask { get { return (InnerData[1] & 0x80) != 0; } }
        int PayloadLength { get { return InnerData[1] & 0x7F; } }
        int LengthBytes { get { return PayloadLength == 126 ? 2 : PayloadLength == 127 ? 8 : 0; } }

        public long ActualPayloadLength
        {
            get
            {
                if (LengthBytes == 0) return PayloadLength;
                long n = 0;
                for (int i = 0; i < LengthBytes; i++) n = n << 8 | InnerData[2 + i];
                return n;
            }
        }

        public byte[] MaskKey { get { return HasMask ? InnerData.ToArrayData(2 + LengthBytes, 4) : null; } }
    }
}
