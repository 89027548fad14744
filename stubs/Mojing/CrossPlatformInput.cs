// Stand-in for the Mojing VR SDK: headset buttons, pressed by the player's "key" command, and the
// SDK's callback component.
using UnityEngine;

namespace MojingSample.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        public static bool GetButtonDown(string name) { return Input.IsDown(name); }
        public static bool GetButton(string name) { return Input.IsHeld(name); }
        public static bool GetButtonUp(string name) { return Input.IsUp(name); }
    }

    public class Callback : MonoBehaviour { }
}
