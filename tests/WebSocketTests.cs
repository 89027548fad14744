/*
 * Exercises the WebSocket client's command handlers without a network. Frames are built in memory
 * and handed to the Pong, Close and Handshake commands against a client already marked open. The
 * tests then check the client's state, its error event and the parsed frame fields.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using SuperSocket.ClientEngine.Protocol;
using WebSocket4Net;
using WebSocket4Net.Command;
using WebSocket4Net.Protocol;
using Xunit;

public class WebSocketTests
{
    /// <summary>
    /// Builds one final frame: the first byte sets FIN plus the opcode, and the second holds the
    /// mask bit and a seven-bit length, so payloads must stay under 126 bytes. With mask {1,2,3,4},
    /// payload byte 9 at index 0 is sent as 9 XOR 1 = 8.
    /// </summary>
    static WebSocketCommandInfo Frame(int opCode, byte[] payload, byte[] mask = null)
    {
        var data = new ArraySegmentList();
        data.Add((byte)(0x80 | opCode));
        data.Add((byte)((mask != null ? 0x80 : 0) | payload.Length));
        if (mask != null) data.AddRange(mask);
        data.AddRange(mask == null ? payload : payload.Select((b, i) => (byte)(b ^ mask[i % 4])));
        return new WebSocketCommandInfo(new WebSocketDataFrame(data));
    }

    static byte[] CloseBody(int code, string reason)
    {
        // The status code goes big-endian in two bytes ahead of the UTF-8 reason, so 1000 becomes
        // 0x03, 0xE8.
        return new[] { (byte)(code >> 8), (byte)code }.Concat(Encoding.UTF8.GetBytes(reason)).ToArray();
    }

    static WebSocket OpenSession()
    {
        var ws = new WebSocket("ws://127.0.0.1/");
        ws.OnHandshaked();
        return ws;
    }

    [Fact]
    public void PongSetsLastActiveTimeAndText()
    {
        var ws = OpenSession();
        var before = DateTime.Now;
        new Pong().ExecuteCommand(ws, Frame(OpCode.Pong, Encoding.UTF8.GetBytes("alive")));
        Assert.Equal("alive", ws.LastPongResponse);
        Assert.True(ws.LastActiveTime >= before);
    }

    [Fact]
    public void CloseIsAnsweredOrEndsTheClosingHandshake()
    {
        var ws = OpenSession();
        // A close the client did not start leaves it Closing rather than Closed.
        new Close().ExecuteCommand(ws, Frame(OpCode.Close, CloseBody(1000, "bye")));
        Assert.Equal(WebSocketState.Closing, ws.State);

        ws = OpenSession();
        Exception error = null;
        ws.Error += (s, e) => error = e.Exception;
        // Once the client has sent its own close, the reply ends the handshake, and a reply code
        // other than 1000 surfaces through Error as code and reason.
        ws.Close(1000, "done");
        new Close().ExecuteCommand(ws, Frame(OpCode.Close, CloseBody(1011, "crash")));
        Assert.Equal("1011: crash", error?.Message);
        Assert.Equal(WebSocketState.Closed, ws.State);

        ws = OpenSession();
        error = null;
        ws.Close(1000, "done");
        new Close().ExecuteCommand(ws, Frame(OpCode.Close, CloseBody(1000, "")));
        Assert.Null(error);
        Assert.Equal(WebSocketState.Closed, ws.State);
    }

    [Fact]
    public void HandshakeIsVerifiedAgainstTheAcceptKey()
    {
        var ws = new WebSocket("ws://127.0.0.1/");
        // The expected accept value is base64 of the SHA-1 of the key joined with the fixed
        // handshake GUID.
        var accept = Convert.ToBase64String(SHA1.HashData(Encoding.ASCII.GetBytes(ws.HandshakeKey + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
        new Handshake().ExecuteCommand(ws, new WebSocketCommandInfo("-1", "HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nSec-WebSocket-Accept: " + accept));
        Assert.Equal(WebSocketState.Open, ws.State);

        ws = new WebSocket("ws://127.0.0.1/");
        // Without an Upgrade header, the same valid accept key is refused and the client ends
        // Closed.
        new Handshake().ExecuteCommand(ws, new WebSocketCommandInfo("-1", "HTTP/1.1 101 Switching Protocols\r\nSec-WebSocket-Accept: " + accept));
        Assert.Equal(WebSocketState.Closed, ws.State);
    }

    [Fact]
    public void CommandInfoReadsCloseMaskedBinaryAndTextFrames()
    {
        var mask = new byte[] { 1, 2, 3, 4 };
        var close = Frame(OpCode.Close, CloseBody(1000, "bye"), mask);
        Assert.Equal("8", close.Key);
        Assert.Equal(1000, close.CloseStatusCode);
        Assert.Equal("bye", close.Text);

        // A one-byte close body is too short to hold a status code, which then reads as 0.
        var shortClose = Frame(OpCode.Close, new byte[] { 3 });
        Assert.Equal(0, shortClose.CloseStatusCode);

        var binary = Frame(OpCode.Binary, new byte[] { 9, 8, 7 }, mask);
        Assert.Equal(new byte[] { 9, 8, 7 }, binary.Data);
        Assert.Null(binary.Text);

        var text = Frame(OpCode.Text, Encoding.UTF8.GetBytes("héllo"), mask);
        Assert.Equal("héllo", text.Text);
        Assert.Null(text.Data);
    }
}
