/*
 * Handles a received close message: if this client had already started closing, it treats the
 * message as the reply, reports any non-normal code or text as an error and closes without a
 * handshake; otherwise it answers through session.Close.
 */
using System;

namespace WebSocket4Net.Command
{
    public class Close : WebSocketCommandBase
    {
        public Close()
        {

        }

        public override void ExecuteCommand(WebSocket session, WebSocketCommandInfo commandInfo)
        {
            if (session.State == WebSocketState.Closing)
            {
                if(commandInfo.CloseStatusCode != session.ProtocolProcessor.CloseStatusCode.NormalClosure)
                {
                    if(commandInfo.CloseStatusCode > 0 || !string.IsNullOrEmpty(commandInfo.Text))
                    {
                        session.FireError(new Exception(string.Format("{0}: {1}", commandInfo.CloseStatusCode, commandInfo.Text)));
                    }
                }

                session.CloseWithoutHandshake();
                return;
            }

            // A non-positive code is replaced by NoStatusCode, so a message with code 0 is
            // answered with NoStatusCode and its text.
            var statusCode = commandInfo.CloseStatusCode;

            if (statusCode <= 0)
                statusCode = session.ProtocolProcessor.CloseStatusCode.NoStatusCode;

            session.Close(statusCode, commandInfo.Text);
        }

        public override string Name
        {
            get { return OpCode.Close.ToString(); }
        }
    }
}
