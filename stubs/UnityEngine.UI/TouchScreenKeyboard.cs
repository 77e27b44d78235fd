// Stand-in for UnityEngine.TouchScreenKeyboard (Unity engine), written from the caller in
// src/mediator/InputMediator.cs. Open returns a keyboard that stays Visible until the host plays the
// user: it sets `text`, then `status = TouchScreenKeyboard.Status.Done` (pressing Done).
namespace UnityEngine
{
    public enum TouchScreenKeyboardType
    {
        Default
    }

    public class TouchScreenKeyboard
    {
        public enum Status
        {
            Visible,
            Done
        }

        // NOT Unity API: the host's hook to reach the keyboard the game opened last.
        public static TouchScreenKeyboard HostLastOpened { get; private set; }

        public string text { get; set; }

        // Read-only in Unity; settable here so the host can press Done.
        public Status status { get; set; }

        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline)
        {
            TouchScreenKeyboard keyboard = new TouchScreenKeyboard();
            keyboard.text = text;
            keyboard.status = Status.Visible;
            HostLastOpened = keyboard;
            return keyboard;
        }
    }
}
