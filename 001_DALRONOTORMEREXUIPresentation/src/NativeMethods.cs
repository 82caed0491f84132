using System.Runtime.InteropServices;

namespace DALRONO.TORMEREX.UIPresentation
{
    /// <summary>
    /// Win32 calls the layout windows make.
    /// </summary>
    internal static class NativeMethods
    {
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool SetCursorPos(int x, int y);
    }
}
