// Stand-in for DevExpress.Xpf.Core: the splash screen (shows nothing, only tracks whether it is open), themes
// (a name only: nothing is restyled), the splash-screen service, the SVG image extension (a blank image) and the
// dock pin-button presenter the main window looks for.
using System;
using System.Collections.Generic;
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
        Default,
        OnParentClosed,
        ManualOnly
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

    public class Theme
    {
        private static readonly Dictionary<string, Theme> Registered = new Dictionary<string, Theme>();

        public Theme(string name, string fullName, string category, Uri smallGlyph, Uri largeGlyph, Uri svgGlyph)
        {
            Name = name;
            FullName = fullName;
            Category = category;
        }

        public string Name { get; }

        public string FullName { get; }

        public string Category { get; }

        public string AssemblyName { get; set; }

        public static void RegisterTheme(Theme theme)
        {
            Registered[theme.Name] = theme;
        }
    }

    public static class ThemeManager
    {
        public static readonly DependencyProperty ThemeNameProperty = DependencyProperty.RegisterAttached(
            "ThemeName", typeof(string), typeof(ThemeManager), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        public static void SetTheme(DependencyObject obj, Theme theme)
        {
            obj.SetValue(ThemeNameProperty, theme?.Name);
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
