/*
 * Turns one received WebSocket frame into a command record keyed by its opcode, holding a close
 * status code with an optional UTF-8 reason, a byte array for binary frames, or UTF-8 text for
 * every other opcode. The frame constructor finds the payload at the end of InnerData, unmasks it
 * when needed, then reads it by opcode, while the other constructors set Key and Text directly.
 */
using System.Text;
using SuperSocket.ClientEngine.Protocol;
using WebSocket4Net.Protocol;

namespace WebSocket4Net
{
    public class WebSocketCommandInfo : ICommandInfo
    {
        public WebSocketCommandInfo()
        {
        }

        public WebSocketCommandInfo(string key)
        {
            Key = key;
        }

        public WebSocketCommandInfo(string key, string text)
        {
            Key = key;
            Text = text;
        }

        public WebSocketCommandInfo(WebSocketDataFrame frame)
        {
            Key = frame.OpCode.ToString();

            int payloadLen = (int)frame.ActualPayloadLength;
            // The payload is taken as the last ActualPayloadLength bytes of InnerData, so any
            // header bytes ahead of it are skipped.
            int innerDataStart = frame.InnerData.Count - payloadLen;

            if (frame.HasMask && payloadLen > 0)
            {
                // Runs before the reads below, which take their bytes from the same InnerData
                // range.
                frame.InnerData.DecodeMask(frame.MaskKey, innerDataStart, payloadLen);
            }

            // A close frame with fewer than two payload bytes takes the text branch and leaves
            // CloseStatusCode at 0.
            if (frame.OpCode == OpCode.Close && payloadLen >= 2)
            {
                byte[] closeData = frame.InnerData.ToArrayData(innerDataStart, 2);
                // Big-endian code from the first two payload bytes: bytes 3 and 232 give 3*256+232
                // = 1000.
                CloseStatusCode = closeData[0] * 256 + closeData[1];
                if (payloadLen > 2)
                {
                    Text = frame.InnerData.Decode(Encoding.UTF8, innerDataStart + 2, payloadLen - 2);
                }
                else
                {
                    Text = string.Empty;
                }
            }
            else if (frame.OpCode == OpCode.Binary)
            {
                if (payloadLen > 0)
                {
                    Data = frame.InnerData.ToArrayData(innerDataStart, payloadLen);
                }
                else
                {
                    Data = new byte[0];
                }
            }
            else
            {
                if (payloadLen > 0)
                {
                    Text = frame.InnerData.Decode(Encoding.UTF8, innerDataStart, payloadLen);
                }
                else
                {
                    Text = string.Empty;
                }
            }
        }

        public string Key { get; set; }

        public byte[] Data { get; set; }

        public string Text { get; set; }


        /// <summary>
        /// Gets the close status code.
        /// </summary>
        /// <value>The close status code.</value>
        public int CloseStatusCode { get; private set; }
    }
}
