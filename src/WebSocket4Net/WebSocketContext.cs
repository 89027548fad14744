/*
 * Holds no state, and its only constructor does nothing.
 */
namespace WebSocket4Net
{
    public class WebSocketContext
    {
        public WebSocketContext()
        {

        }
    }
}
