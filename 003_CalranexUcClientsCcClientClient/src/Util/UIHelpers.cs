using System.Windows.Input;

namespace Calranex.Uc.Clients.CcClient.Client.Util
{
    /// <summary>
    /// Small helpers for user input.
    /// </summary>
    public static class UIHelpers
    {
        /// <summary>
        /// Checks whether either Shift key is held down.
        /// </summary>
        public static bool IsShiftPressed()
        {
            return Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
        }
    }
}
