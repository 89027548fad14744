/*
 * Records a pong reply by setting the session's last activity to the local time and keeping the
 * pong's text as the latest response.
 */
using System;

namespace WebSocket4Net.Command
{
    public class Pong : WebSocketCommandBase
    {
        public Pong()
        {

        }

        public override void ExecuteCommand(WebSocket session, WebSocketCommandInfo commandInfo)
        {
            session.LastActiveTime = DateTime.Now;
            session.LastPongResponse = commandInfo.Text;
        }

        public override string Name
        {
            get { return OpCode.Pong.ToString(); }
        }
    }
}
