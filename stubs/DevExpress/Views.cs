// Stand-in for DevExpress.Xpf NavBar, LayoutControl, PdfViewer, DocumentViewer and WindowsUI: a nav bar that lists
// its headed groups, a layout control that shows its one child, a PDF viewer that only remembers the document it was
// given (it draws nothing), and a flip view that is a list box of pages.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

namespace DevExpress.Xpf.NavBar
{
    public class NavBarGroup : HeaderedItemsControl
    {
        public event EventHandler Click;

        public bool IsExpanded { get; set; } = true;

        public new bool IsVisible
        {
            get => Visibility == Visibility.Visible;
            set => Visibility = value ? Visibility.Visible : Visibility.Collapsed;
        }

        public ImageSource ImageSource { get; set; }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            Click?.Invoke(this, EventArgs.Empty);
        }
    }

    public class NavBarViewBase
    {
        public bool AnimateGroupExpansion { get; set; }
    }

    [ContentProperty(nameof(Groups))]
    public class NavBarControl : ItemsControl
    {
        public NavBarControl()
        {
            ItemsSource = Groups;
        }

        public ObservableCollection<NavBarGroup> Groups { get; } = new ObservableCollection<NavBarGroup>();

        public NavBarViewBase View { get; set; } = new NavBarViewBase();

        public NavBarGroup ActiveGroup { get; set; }
    }
}

namespace DevExpress.Xpf.LayoutControl
{
    public class LayoutControl : ContentControl
    {
    }

    public class LayoutControlItem : ContentControl
    {
    }
}

namespace DevExpress.Mvvm.UI
{
    public static class LayoutTreeHelper
    {
        public static IEnumerable<DependencyObject> GetVisualChildren(DependencyObject parent)
        {
            if (parent == null)
            {
                yield break;
            }
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                yield return child;
                foreach (DependencyObject descendant in GetVisualChildren(child))
                {
                    yield return descendant;
                }
            }
        }
    }
}

namespace DevExpress.Xpf.DocumentViewer
{
    public enum CommandBarStyle
    {
        None,
        Bars,
        Ribbon
    }

    public class DXScrollViewer : ScrollViewer
    {
    }

    /// <summary>The viewer's toolbar actions, by name (the toolbar is not drawn).</summary>
    public class CommandProvider
    {
        public List<object> Actions { get; } = new List<object> { "Open", "Print", "Save As", "Save", "Find", "Zoom" };
    }
}

namespace DevExpress.Xpf.PdfViewer
{
    using DevExpress.Xpf.DocumentViewer;

    public enum PdfOutlinesViewerState
    {
        Collapsed,
        Expanded
    }

    public class PdfOutlinesViewerSettings
    {
        public PdfOutlinesViewerState OutlinesViewerInitialState { get; set; }
    }

    public class PdfViewerControl : Control
    {
        private object _documentSource;

        /// <summary>A path or a stream; a stream is closed at once when DetachStreamOnLoadComplete is set.</summary>
        public object DocumentSource
        {
            get => _documentSource;
            set
            {
                _documentSource = value;
                if (value is Stream stream && DetachStreamOnLoadComplete)
                {
                    stream.Dispose();
                }
            }
        }

        public bool DetachStreamOnLoadComplete { get; set; }

        public CommandBarStyle CommandBarStyle { get; set; }

        public CommandProvider CommandProvider { get; } = new CommandProvider();

        public PdfOutlinesViewerSettings OutlinesViewerSettings { get; } = new PdfOutlinesViewerSettings();

        public ICommand SaveAsCommand { get; } = new DevExpress.Mvvm.DelegateCommand<object>(_ => { });

        public double VerticalOffset { get; private set; }

        public double HorizontalOffset { get; private set; }

        public void OpenDocument(string path)
        {
            DocumentSource = path;
        }

        public void OpenDocument(Stream stream)
        {
            DocumentSource = stream;
        }

        public void ScrollToVerticalOffset(double offset)
        {
            VerticalOffset = offset;
        }

        public void ScrollToHorizontalOffset(double offset)
        {
            HorizontalOffset = offset;
        }
    }
}

namespace DevExpress.Xpf.WindowsUI
{
    public class FlipView : ListBox
    {
    }

    public class FlipViewItem : ListBoxItem
    {
    }
}
