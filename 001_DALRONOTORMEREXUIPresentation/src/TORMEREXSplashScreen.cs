/*
 * Shows loading progress through a progress bar whose value or indeterminate state callers set.
 * Once loaded, it makes its hosting window borderless, fixed-size, shown in the taskbar, not
 * activated and not topmost. A button minimizes that window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;

namespace DALRONO.TORMEREX.UIPresentation;

public partial class TORMEREXSplashScreen : UserControl, ISplashScreen
{
    private Window win;
    public TORMEREXSplashScreen()
    {
        InitializeComponent();
    }

    public void CloseSplashScreen()
    {

    }
    public void Progress(double value)
    {
        progressBar.Value = value;
    }

    public void SetProgressState(bool isIndeterminate)
    {
        progressBar.IsIndeterminate = isIndeterminate;
    }

    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
        // Parent is a Window only when this control is the window's direct content; otherwise win
        // stays null and the styling is skipped.
        this.win = ((UserControl)sender).Parent as Window;
        if (this.win != null)
        {
            this.win.WindowStyle = WindowStyle.None;
            this.win.ResizeMode = ResizeMode.NoResize;
            this.win.ShowInTaskbar = true;
            this.win.ShowActivated = false;
            this.win.Topmost = false;
        }

    }


    private void Button_Click(object sender, RoutedEventArgs e)
    {
        // Uses the window captured during Loaded.
        win.WindowState = WindowState.Minimized;
    }
}
