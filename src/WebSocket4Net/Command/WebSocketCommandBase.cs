/*
 * Base for WebSocket commands: each subclass supplies a Name and an ExecuteCommand that runs
 * against a session.
 */
using SuperSocket.ClientEngine.Protocol;

namespace WebSocket4Net.Command
{
    public abstract class WebSocketCommandBase : ICommand<WebSocket, WebSocketCommandInfo>, ICommand
    {
        public abstract void ExecuteCommand(WebSocket session, WebSocketCommandInfo commandInfo);

        public abstract string Name { get; }
    }
}
