using System.Windows;

namespace DALRONO.TORMEREX.UIPresentation
{
    /// <summary>
    /// The program's message window as the calculate-all analytics step names it (its optional
    /// owner); the messages themselves are shown through WPFMessageBox.
    /// </summary>
    public class TORMEREXMessageBox : Window
    {
    }
}
