/*
 * Checks the server's handshake response through the protocol processor; on failure it closes the
 * session with ProtocolError and the verifier's message, otherwise it marks the session as
 * handshaked through OnHandshaked.
 */
using SuperSocket.ClientEngine;

namespace WebSocket4Net.Command
{
    public class Handshake : WebSocketCommandBase
    {
        public Handshake()
        {

        }

        public override void ExecuteCommand(WebSocket session, WebSocketCommandInfo commandInfo)
        {
            string error;

            if (!session.ProtocolProcessor.VerifyHandshake(session, commandInfo, out error))
            {
                session.Close(session.ProtocolProcessor.CloseStatusCode.ProtocolError, error);
                return;
            }

            session.OnHandshaked();
        }

        public override string Name
        {
            get { return (-1).ToString(); }
        }
    }
}
