// Stand-in for DevExpress.Xpf.Docking: layout groups stack their items, a document group shows its items as
// tabs, and a panel is a ContentControl with a caption. Nothing floats, docks or auto-hides.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

namespace DevExpress.Xpf.Docking
{
    public class BaseLayoutItem : ContentControl
    {
        public static readonly DependencyProperty CaptionProperty = DependencyProperty.Register(
            nameof(Caption), typeof(object), typeof(BaseLayoutItem), new FrameworkPropertyMetadata(null));

        public object Caption
        {
            get => GetValue(CaptionProperty);
            set => SetValue(CaptionProperty, value);
        }

        /// <summary>
        /// TabCaption is an alias of Caption in this stub, so setting it overwrites the panel
        /// caption, whereas in DevExpress TabCaption is a separate property that falls back to
        /// Caption only while it is unset.
        /// </summary>
        public object TabCaption
        {
            get => Caption;
            set => Caption = value;
        }

        public string ActualCaption => Caption?.ToString();

        public string ActualTabCaption => TabCaption?.ToString();

        public bool IsActive { get; set; }

        /// <summary>
        /// Closed, AutoHidden and the Allow and Show flags below are plain stored values here, so
        /// changing them hides, closes or moves nothing and no buttons appear, unlike DevExpress,
        /// where setting Closed or AutoHidden removes the panel from its place in the layout.
        /// </summary>
        public bool Closed { get; set; }

        public bool AutoHidden { get; set; }

        public bool IsAutoHidden => AutoHidden;

        public bool AllowClose { get; set; } = true;

        public bool AllowFloat { get; set; } = true;

        public bool AllowHide { get; set; } = true;

        public bool FloatOnDoubleClick { get; set; } = true;

        public bool ShowCloseButton { get; set; } = true;

        public bool ShowHideButton { get; set; } = true;

        public bool FocusContentOnActivating { get; set; } = true;

        public ICommand CloseCommand { get; set; }

        public ScrollBarVisibility HorizontalScrollBarVisibility { get; set; }

        public ScrollBarVisibility VerticalScrollBarVisibility { get; set; }

        public Appearance Appearance { get; } = new Appearance();
    }

    public class Appearance
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();

        public AppearanceObject Active { get; } = new AppearanceObject();
    }

    public class AppearanceObject
    {
        public Color TabBackgroundColor { get; set; }

        public Brush Foreground { get; set; }
    }

    public class LayoutPanel : BaseLayoutItem
    {
    }

    public class DocumentPanel : LayoutPanel
    {
    }

    /// <summary>Holds its items in a stack panel laid out along Orientation.</summary>
    [ContentProperty(nameof(Items))]
    public class LayoutGroup : BaseLayoutItem
    {
        public LayoutGroup()
        {
            ItemsControl host = CreateHost();
            host.ItemsSource = Items;
            Content = host;
        }

        public ObservableCollection<BaseLayoutItem> Items { get; } = new ObservableCollection<BaseLayoutItem>();

        /// <summary>
        /// Orientation is read only once, when the group is initialized, to build the stack panel,
        /// so a later change does not re-lay the items, unlike the DevExpress dependency property,
        /// which updates the layout when it changes.
        /// </summary>
        public Orientation Orientation { get; set; } = Orientation.Horizontal;

        public void Add(BaseLayoutItem item) => Items.Add(item);

        public bool Remove(BaseLayoutItem item) => Items.Remove(item);

        protected virtual ItemsControl CreateHost() => new ItemsControl();

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            if (Content is ItemsControl host && host is not TabControl)
            {
                var panel = new FrameworkElementFactory(typeof(StackPanel));
                panel.SetValue(StackPanel.OrientationProperty, Orientation);
                host.ItemsPanel = new ItemsPanelTemplate(panel);
            }
        }
    }

    /// <summary>Shows its panels as tabs, with each panel's caption as the tab header.</summary>
    public class DocumentGroup : LayoutGroup
    {
        protected override ItemsControl CreateHost()
        {
            var tabStyle = new Style(typeof(TabItem));
            tabStyle.Setters.Add(new Setter(HeaderedContentControl.HeaderProperty,
                new Binding("Content.Caption") { RelativeSource = RelativeSource.Self }));
            return new TabControl { ItemContainerStyle = tabStyle };
        }
    }

    [ContentProperty(nameof(LayoutRoot))]
    public class DockLayoutManager : ContentControl
    {
        /// <summary>Never raised: nothing is dragged or docked.</summary>
        public event EventHandler<Base.ShowingDockHintsEventArgs> ShowingDockHints
        {
            add { }
            remove { }
        }

        /// <summary>Never raised: nothing is dragged or docked.</summary>
        public event Base.DockItemDockingEventHandler DockItemEndDocking
        {
            add { }
            remove { }
        }

        public LayoutGroup LayoutRoot
        {
            get => Content as LayoutGroup;
            set => Content = value;
        }

        public DockController DockController { get; } = new DockController();

        public static BaseLayoutItem GetLayoutItem(DependencyObject obj)
        {
            for (DependencyObject current = obj; current != null; current = current is Visual ? VisualTreeHelper.GetParent(current) : LogicalTreeHelper.GetParent(current))
            {
                if (current is BaseLayoutItem item)
                {
                    return item;
                }
            }
            return null;
        }
    }

    /// <summary>Docks an auto-hidden panel back in place: it shows again.</summary>
    public class DockController
    {
        public bool Dock(BaseLayoutItem item)
        {
            item.AutoHidden = false;
            return true;
        }
    }

    public static class LayoutItemsHelper
    {
        /// <summary>The manager the item stands in, or null.</summary>
        public static DockLayoutManager GetDockLayoutManager(BaseLayoutItem item)
        {
            for (DependencyObject current = item; current != null; current = current is Visual ? VisualTreeHelper.GetParent(current) : LogicalTreeHelper.GetParent(current))
            {
                if (current is DockLayoutManager manager)
                {
                    return manager;
                }
            }
            return null;
        }
    }
}

namespace DevExpress.Xpf.Docking.Base
{
    public class ShowingDockHintsEventArgs : EventArgs
    {
        public BaseLayoutItem DraggingTarget { get; set; }

        public void Hide(DockGuide guide)
        {
        }
    }

    public enum DockGuide
    {
        Left,
        Top,
        Right,
        Bottom,
        Center
    }

    public class DockItemDockingEventArgs : EventArgs
    {
        public BaseLayoutItem Item { get; set; }
    }

    public delegate void DockItemDockingEventHandler(object sender, DockItemDockingEventArgs e);
}
