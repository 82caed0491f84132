// Stand-in for DevExpress.Xpf.Bars, Ribbon, Office and RichEdit: bar items, links, galleries and the ribbon are
// kept as plain objects and are not drawn; the rich-text editor only remembers the document it was given.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

namespace DevExpress.Xpf.Bars
{
    public class BarItem : FrameworkContentElement
    {
        public object Content { get; set; }

        /// <summary>Never raised: bar items are not drawn, so none is clicked.</summary>
        public event ItemClickEventHandler ItemClick
        {
            add { }
            remove { }
        }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : RoutedEventArgs
    {
    }

    public class BarButtonItem : BarItem
    {
    }

    public class BarCheckItem : BarItem
    {
        public bool? IsChecked { get; set; }
    }

    public class BarEditItem : BarItem
    {
        public double EditWidth { get; set; }
    }

    public class BarItemLink : FrameworkContentElement
    {
        /// <summary>
        /// The name is kept as text and never resolved to a bar item, so a misspelt name goes
        /// unnoticed in this stub, whereas DevExpress looks the item up by that name.
        /// </summary>
        public string BarItemName { get; set; }
    }

    [ContentProperty(nameof(ItemLinks))]
    public class BarSubItem : BarItem
    {
        public ObservableCollection<BarItemLink> ItemLinks { get; } = new ObservableCollection<BarItemLink>();
    }

    public class BarManager : ContentControl
    {
        public ObservableCollection<BarItem> Items { get; } = new ObservableCollection<BarItem>();
    }

    [ContentProperty(nameof(Items))]
    public class ToolBarControl : Control
    {
        public ObservableCollection<BarItem> Items { get; } = new ObservableCollection<BarItem>();
    }

    public class GalleryItem : FrameworkContentElement
    {
        public static readonly DependencyProperty CaptionProperty = DependencyProperty.Register(
            nameof(Caption), typeof(object), typeof(GalleryItem));

        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register(
            nameof(Description), typeof(object), typeof(GalleryItem));

        public static readonly DependencyProperty GlyphProperty = DependencyProperty.Register(
            nameof(Glyph), typeof(ImageSource), typeof(GalleryItem));

        public static readonly DependencyProperty HintProperty = DependencyProperty.Register(
            nameof(Hint), typeof(object), typeof(GalleryItem));

        public object Caption
        {
            get => GetValue(CaptionProperty);
            set => SetValue(CaptionProperty, value);
        }

        public object Description
        {
            get => GetValue(DescriptionProperty);
            set => SetValue(DescriptionProperty, value);
        }

        public ImageSource Glyph
        {
            get => (ImageSource)GetValue(GlyphProperty);
            set => SetValue(GlyphProperty, value);
        }

        public object Hint
        {
            get => GetValue(HintProperty);
            set => SetValue(HintProperty, value);
        }

        public bool IsVisible { get; set; } = true;
    }

    [ContentProperty(nameof(Items))]
    public class GalleryItemGroup : FrameworkContentElement
    {
        public static readonly DependencyProperty CaptionProperty = DependencyProperty.Register(
            nameof(Caption), typeof(object), typeof(GalleryItemGroup));

        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            nameof(ItemsSource), typeof(System.Collections.IEnumerable), typeof(GalleryItemGroup));

        public object Caption
        {
            get => GetValue(CaptionProperty);
            set => SetValue(CaptionProperty, value);
        }

        /// <summary>
        /// The value is only stored: no GalleryItem is generated from this source or from
        /// ItemTemplate, so Items holds just what the markup adds, while DevExpress builds the
        /// group's items from the source.
        /// </summary>
        public System.Collections.IEnumerable ItemsSource
        {
            get => (System.Collections.IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate ItemTemplate { get; set; }

        public bool IsVisible { get; set; } = true;

        public ObservableCollection<GalleryItem> Items { get; } = new ObservableCollection<GalleryItem>();
    }

    public enum GalleryItemCheckMode
    {
        None,
        Single,
        Multiple
    }

    public class GalleryItemEventArgs : EventArgs
    {
        public GalleryItem Item { get; set; }
    }

    [ContentProperty(nameof(Groups))]
    public class Gallery : FrameworkContentElement
    {
        public static readonly DependencyProperty GroupsSourceProperty = DependencyProperty.Register(
            nameof(GroupsSource), typeof(System.Collections.IEnumerable), typeof(Gallery));

        /// <summary>Never raised: the gallery is not drawn, so no item is clicked.</summary>
        public event EventHandler<GalleryItemEventArgs> ItemClick
        {
            add { }
            remove { }
        }

        /// <summary>
        /// The value is only stored: nothing is generated from GroupsSource or GroupTemplate here,
        /// unlike DevExpress, which creates a group for each element of the source.
        /// </summary>
        public System.Collections.IEnumerable GroupsSource
        {
            get => (System.Collections.IEnumerable)GetValue(GroupsSourceProperty);
            set => SetValue(GroupsSourceProperty, value);
        }

        public ObservableCollection<GalleryItemGroup> Groups { get; } = new ObservableCollection<GalleryItemGroup>();

        public DataTemplate GroupTemplate { get; set; }

        public DataTemplate ItemDescriptionTemplate { get; set; }

        public int ColCount { get; set; }

        public bool AllowFilter { get; set; }

        public bool IsGroupCaptionVisible { get; set; }

        public bool IsItemDescriptionVisible { get; set; }

        public GalleryItemCheckMode ItemCheckMode { get; set; }

        public Size ItemGlyphSize { get; set; }
    }

    [ContentProperty(nameof(Gallery))]
    public class GalleryControl : Control
    {
        public Gallery Gallery { get; set; }

        /// <summary>
        /// Empty body, so the call does nothing here, while the DevExpress gallery control scrolls
        /// its view to bring the group at that index into sight.
        /// </summary>
        public void ScrollToGroupByIndex(int index)
        {
        }
    }
}

namespace DevExpress.Xpf.Ribbon
{
    using DevExpress.Xpf.Bars;

    [ContentProperty(nameof(ItemLinks))]
    public class BarButtonGroup : BarItem
    {
        public ObservableCollection<BarItemLink> ItemLinks { get; } = new ObservableCollection<BarItemLink>();
    }

    [ContentProperty(nameof(ItemLinks))]
    public class RibbonPageGroup : FrameworkContentElement
    {
        public string Caption { get; set; }

        public ObservableCollection<BarItemLink> ItemLinks { get; } = new ObservableCollection<BarItemLink>();
    }

    [ContentProperty(nameof(Groups))]
    public class RibbonPage : FrameworkContentElement
    {
        public string Caption { get; set; }

        public ObservableCollection<RibbonPageGroup> Groups { get; } = new ObservableCollection<RibbonPageGroup>();
    }

    [ContentProperty(nameof(Pages))]
    public class RibbonDefaultPageCategory : FrameworkContentElement
    {
        public ObservableCollection<RibbonPage> Pages { get; } = new ObservableCollection<RibbonPage>();
    }

    [ContentProperty(nameof(Categories))]
    public class RibbonControl : Control
    {
        public ObservableCollection<RibbonDefaultPageCategory> Categories { get; } = new ObservableCollection<RibbonDefaultPageCategory>();
    }
}

namespace DevExpress.Xpf.Office.UI
{
    using DevExpress.Xpf.Bars;

    public class BarSplitButtonColorEditItem : BarItem
    {
    }

    public class BarButtonColorEditItem : BarItem
    {
    }
}

namespace DevExpress.Xpf.RichEdit
{
    using DevExpress.Xpf.Bars;
    using DevExpress.XtraRichEdit;

    public class InsertMergeFieldsBarSubItem : BarSubItem
    {
    }

    public class ReviewersBarSubItem : BarSubItem
    {
    }

    public class PaperKindBarListItem : BarItem
    {
    }

    public class RichEditControl : Control
    {
        public RichEditOptions Options { get; } = new RichEditOptions();

        public bool ReadOnly { get; set; }

        public string DocumentSource { get; private set; }

        /// <summary>
        /// Only stores the path: the file is never opened or read, so a missing or unreadable file
        /// raises no error here, whereas DevExpress loads the file's contents into the editor.
        /// </summary>
        public void LoadDocument(string fileName)
        {
            DocumentSource = fileName;
        }
    }

    public class RichEditOptions
    {
        public RulerOptions HorizontalRuler { get; } = new RulerOptions();

        public RulerOptions VerticalRuler { get; } = new RulerOptions();
    }

    public class RulerOptions
    {
        public RichEditRulerVisibility Visibility { get; set; }
    }
}

namespace DevExpress.XtraRichEdit
{
    public enum RichEditRulerVisibility
    {
        Auto,
        Visible,
        Hidden
    }
}
