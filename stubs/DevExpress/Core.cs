// Stand-in for DevExpress.Xpf.Core: the splash screen (shows nothing, only tracks whether it is open), themes
// (a name only: nothing is restyled), the splash-screen service, the SVG image extension (a blank image) and the
// dock pin-button presenter the main window looks for.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using DevExpress.Mvvm;

namespace DevExpress.Xpf.Core
{
    public interface ISplashScreen
    {
        void CloseSplashScreen();

        void Progress(double value);

        void SetProgressState(bool isIndeterminate);
    }

    public enum SplashScreenClosingMode
    {
        Default
    }

    public static class DXSplashScreen
    {
        public static bool IsActive { get; private set; }

        public static void Show<T>(WindowStartupLocation startupLocation = WindowStartupLocation.CenterScreen,
            Window owner = null, SplashScreenClosingMode closingMode = SplashScreenClosingMode.Default)
        {
            IsActive = true;
        }

        public static void Close()
        {
            IsActive = false;
        }
    }

    public class DXSplashScreenService : System.Windows.Interactivity.Behavior<DependencyObject>, ISplashScreenService
    {
        public void ShowSplashScreen(string documentType)
        {
        }

        public void HideSplashScreen()
        {
        }
    }

    /// <summary>A theme is a name only: registering and applying one restyles nothing.</summary>
    public class Theme
    {
        public Theme(string name, string fullName, string category, Uri smallGlyph, Uri largeGlyph, Uri svgGlyph)
        {
            Name = name;
        }

        public string Name { get; }

        public string AssemblyName { get; set; }

        public static void RegisterTheme(Theme theme)
        {
        }
    }

    public static class ThemeManager
    {
        public static void SetTheme(DependencyObject obj, Theme theme)
        {
        }
    }

    public static class ApplicationThemeHelper
    {
        public static string ApplicationThemeName { get; set; }
    }

    public class SvgImageSourceExtension : MarkupExtension
    {
        public Uri Uri { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return null;
        }
    }

    public class ControlBoxButtonPresenter : ContentControl
    {
    }
}
