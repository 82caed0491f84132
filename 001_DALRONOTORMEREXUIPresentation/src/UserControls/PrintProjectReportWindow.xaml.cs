/*
 * Shows a borderless dialog that sizes to its content, cannot be resized and is centred on the
 * screen. It is owned by the application's main window and takes its title from localized text.
 * Disposal releases the hosted PrintProjectReportControl once, and the disposedValue flag turns
 * any later call into a no-op.
 */
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DALRONO.TORMEREX.UIPresentation.UserControls;

/// <summary>
/// Interaction logic for PrintProjectReportWindow.xaml
/// </summary>
public partial class PrintProjectReportWindow : Window, IDisposable
{
    private bool disposedValue;

    public PrintProjectReportWindow()
    {
        InitializeComponent();
        Title = LocalizedText.LabelHeader;
        // UriKind.RelativeOrAbsolute accepts the path whether or not the application folder string
        // forms an absolute URI.
        Icon = new BitmapImage(new Uri($"{Utilities.GetApplicationFolder()}/Images/braterio-icon_fav.png", UriKind.RelativeOrAbsolute)) as ImageSource;
        WindowStartupLocation = WindowStartupLocation.CenterScreen;
        WindowStyle = WindowStyle.None;
        SizeToContent = SizeToContent.WidthAndHeight;
        ResizeMode = ResizeMode.NoResize;
        // An owned window stays above its owner and minimizes with it.
        Owner = Application.Current.MainWindow;
    }

    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                PrintProjectReportControl.Dispose();
                // Clearing the field drops this window's reference to the disposed control.
                PrintProjectReportControl = null;
            }

            disposedValue = true;
        }
    }

    public void Dispose()
    {
        Dispose(true);
    }
}
